/*
 * Declares SearchManager, a static class with no members.
 */
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Storage.MsSqlStorage;

namespace BrivoRia.BusinessLayer.Search
{
    public static class SearchManager
    {
    }
}
