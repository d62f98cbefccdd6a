/*
 * A named list type for MsSqlStorage.Definition items that adds nothing to List behaviour.
 */
using System.Collections.Generic;

namespace BrivoRia.Storage.Entities
{
    public class DefinitionCollection : List<MsSqlStorage.Definition>
    {
    }
}
