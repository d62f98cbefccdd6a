/*
 * Gives read access to matching, project and approval statistics through a proxy that wraps one
 * StatisticService created with it. Each method calls the inherited CheckAccess and, once that
 * returns, passes its arguments unchanged to the service method of the same name. Dispose releases
 * the wrapped service.
 */
using System.Collections.Generic;
using BrivoRia.BusinessLayer;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities.Security;

namespace Records
{
    /// <summary>
    /// Role-checking wrapper over StatisticService. Every read admits Admin, User and
    /// Viewer and delegates only after the check passes.
    /// </summary>
    internal sealed class StatisticServiceProxy : BaseServiceProxy, System.IDisposable, BrivoRia.BusinessLayer.Services.IStatisticService
    {
        /// <summary>
        /// Created by the field initializer, so the empty constructor adds nothing. This proxy owns
        /// the instance.
        /// </summary>
        private readonly BrivoRia.BusinessLayer.Services.StatisticService _instance = new BrivoRia.BusinessLayer.Services.StatisticService();

        public StatisticServiceProxy()
        { }

        public MatchingStatisticInfo GetMatchingStatistic()
        {
            CheckAccess(new UserRoles[] { UserRoles.Admin, UserRoles.User, UserRoles.Viewer });
            return _instance.GetMatchingStatistic();
        }

        public ProjectStatisticInfo GetProjectStatistic()
        {
            CheckAccess(new UserRoles[] { UserRoles.Admin, UserRoles.User, UserRoles.Viewer });
            return _instance.GetProjectStatistic();
        }

        public ApproveStatisticInfo GetApproveStatistic()
        {
            CheckAccess(new UserRoles[] { UserRoles.Admin, UserRoles.User, UserRoles.Viewer });
            return _instance.GetApproveStatistic();
        }

        /// <summary>
        /// The two lists and both flags are forwarded together. Both flags default to false when
        /// the caller omits them.
        /// </summary>
        public PeriodMatchingStatisticInfo GetPeriodMatchingStatistic(List<System.Guid> dataSources, List<System.Guid> definitions, bool getForAllDataSets = false, bool getForAllDefinitions = false)
        {
            CheckAccess(new UserRoles[] { UserRoles.Admin, UserRoles.User, UserRoles.Viewer });
            return _instance.GetPeriodMatchingStatistic(dataSources, definitions, getForAllDataSets, getForAllDefinitions);
        }

        public PeriodApproveStatisticInfo GetPeriodApproveStatistic(bool excludePrevious)
        {
            CheckAccess(new UserRoles[] { UserRoles.Admin, UserRoles.User, UserRoles.Viewer });
            return _instance.GetPeriodApproveStatistic(excludePrevious);
        }

        /// <summary>
        /// Releases the wrapped service. Unlike the other methods, it makes no role check.
        /// </summary>
        public void Dispose()
        {
            _instance.Dispose();
        }
    }
}
