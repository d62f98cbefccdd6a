using System;
using System.Collections.Generic;
using BrivoRia.BusinessLayer;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Storage.MsSqlStorage;

namespace Records
{
    /// <summary>
    /// Gateway to StorageService. Each call checks the caller's role and then delegates with the
    /// same arguments. Export and the existence check admit Viewer, while import, generation and
    /// migration need Admin or User.
    /// </summary>
    internal sealed class StorageService2 : BaseServiceProxy, IDisposable, IStorageService
    {
        private readonly StorageService storageService;
        public StorageService2()
        {
            storageService = new StorageService();
        }

        /// <summary>
        /// isCanceled is passed by ref, so the wrapped service sees the caller's cancel while it
        /// runs.
        /// </summary>
        public void ExportToXML(string fileName, Guid projectId, ref int isCanceled)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            storageService.ExportToXML(fileName, projectId, ref isCanceled);
        }

        public void ExportToXML(string fileName, Guid projectId, List<Guid> definitions, ref int isCanceled)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            storageService.ExportToXML(fileName, projectId, definitions, ref isCanceled);
        }

        public bool IsProjectExists(string name, out Guid projectId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return storageService.IsProjectExists(name, out projectId);
        }

        /// <summary>
        /// Import can overwrite existing data when overwrite is true, so it admits only Admin and
        /// User. The returned Guid comes from the service unchanged.
        /// </summary>
        public Guid ImportFromXML(string fileName, bool overwrite, ref int progress)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return storageService.ImportFromXML(fileName, overwrite, ref progress);
        }

        public void GenerateVocabularyFromProductItems(CalculateAsync calculate, DoProgressStep progressStep, int count)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            storageService.GenerateVocabulary(calculate, progressStep, count);
        }

        public void GenerateVocabularyFromProductItems(Guid projectId, CalculateAsync calculate, DoProgressStep progressStep, int count)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            storageService.GenerateVocabulary(projectId, calculate, progressStep, count);
        }

        /// <summary>
        /// The nodes and names collections and the progress delegates are handed to the service as
        /// given. This proxy does not check them for null or empty values.
        /// </summary>
        public void SaveGeneretedHierarchy(SortedDictionary<string, IHierarchyNode> nodes, List<string> names, CalculateAsync calculate,
                                           DoProgressStep progressStep, InitProgressStepDelegate initProgressStep)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            storageService.SaveGeneretedHierarchy(nodes, names, calculate, progressStep, initProgressStep);
        }

        public void MigrateDataFromPM2_7(MigrationParameters parameters, ProgressChanged progressChanged, CurrentProgressChanged currentProgressChanged)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            storageService.MigrateDataFromPM2_7(parameters, progressChanged, currentProgressChanged);
        }

        /// <summary>
        /// Cancelling requires the same roles as starting the migration, so any caller who can
        /// start it can also stop it.
        /// </summary>
        public void CancelMigrationFromPM2_7()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            storageService.CancelMigrationFromPM2_7();
        }

        /// <summary>
        /// Dispose performs no access check, so cleanup is never blocked by the caller's role.
        /// </summary>
        public void Dispose()
        {
            storageService.Dispose();
        }
    }
}
