using System.Collections.Generic;
using BrivoRia.Core.Entities;

namespace BrivoRia.Core.Collections
{
    /// <summary>
    ///     Fields of an imported source
    /// </summary>
    public class ImportFieldCollection : List<ImportField>
    {
    }
}
