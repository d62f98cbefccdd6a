/*
 * Declares the four dictionary kinds, with Vocabulary as zero and the default.
 */
using BrivoRia.Core;
using BrivoRia.Core.Entities;
using BrivoRia.Storage.MsSqlStorage;

namespace BrivoRia.BusinessLayer.Entities
{
    public enum DictionaryType
    {
        Vocabulary,
        Numeric,
        Regexp,
        Attributes
    }
}
