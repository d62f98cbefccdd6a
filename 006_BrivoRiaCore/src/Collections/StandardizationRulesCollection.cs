using System.Collections.Generic;
using BrivoRia.Core.Entities;

namespace BrivoRia.Core.Collections
{
    /// <summary>
    ///     Collection of <see cref="StandardizationRule"/>
    /// </summary>
    public class StandardizationRulesCollection : List<StandardizationRule>
    {
        #region Constructors

        /// <summary>
        ///     Constructor
        /// </summary>
        public StandardizationRulesCollection()
        {
        }

        #endregion
    }
}
