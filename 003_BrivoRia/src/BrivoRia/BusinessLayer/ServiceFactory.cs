/*
 * Hands out business-layer services behind their interfaces, so callers depend only on the
 * interface types while the concrete classes are chosen here. Each method builds a new object on
 * every call and shares nothing between calls. Most methods pass an objectTrackingEnabled flag,
 * defaulting to true, straight to the concrete constructor, while the storage and statistic
 * services are built without one.
 */
using BrivoRia.BusinessLayer.Interfaces;
using Records;

namespace BrivoRia.BusinessLayer.Services
{
    public static class ServiceFactory
    {
        public static IDefinitionService CreateDefinitionService(bool objectTrackingEnabled = true)
        {
            return new DefinitionServiceProxy(objectTrackingEnabled);
        }

        public static IDataSourceService CreateDataSourceService(bool objectTrackingEnabled = true)
        {
            return new SecuredDataSourceProxy(objectTrackingEnabled);
        }

        public static IVocabularyService CreateVocabularyService(bool objectTrackingEnabled = true)
        {
            return new VocabularyServiceProxy(objectTrackingEnabled);
        }

        public static ISecurityService CreateSecurityService(bool objectTrackingEnabled = true)
        {
            return new SecurityServiceProxy(objectTrackingEnabled);
        }

        public static IRulesService CreateRulesService(bool objectTrackingEnabled = true)
        {
            return new RulesServiceProxy(objectTrackingEnabled);
        }

        public static IRegexpService CreateRegexpService(bool objectTrackingEnabled = true)
        {
            // Like the storage service below, this returns a class not named as a proxy, so
            // swapping the concrete type here changes every IRegexpService caller at once.
            return new RegexpService2(objectTrackingEnabled);
        }

        public static IProjectService CreateProjectService(bool objectTrackingEnabled = true)
        {
            return new ProjectServiceProxy(objectTrackingEnabled);
        }
       
        public static IOutputColumnService CreateOutputColumnService(bool objectTrackingEnabled = true)
        {
            return new OutputColumnServiceProxy(objectTrackingEnabled);
        }

        public static IStorageService CreateStorageService()
        {
            return new StorageService2();
        }

        public static IStatisticService CreateStatisticService()
        {
            return new StatisticServiceProxy();
        }

        /// <summary>
        /// The namespace qualification ties the return type to the business-layer interface.
        /// </summary>
        public static Interfaces.IDictionaryService CreateDictionaryService(bool objectTrackingEnabled = true)
        {
            return new DictionaryServiceProxy(objectTrackingEnabled);
        }
    }
}
