using System;
using System.Data.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Security.Cryptography;
using System.Transactions;
using BrivoRia.BusinessLayer.BrivoRiaServices;
using BrivoRia.BusinessLayer.Helpers;
using BrivoRia.Core.BusinessLayer.Entities;
using BrivoRia.Core.Cache;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.KM;
using BrivoRia.Core.Entities.Logging;
using BrivoRia.Core.Entities.Rules;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Entities.Workflow;
using BrivoRia.Core.Helpers.Export;
using BrivoRia.Core.Helpers.Export.Catalog;
using BrivoRia.Core.Helpers.Import;
using BrivoRia.Core.Helpers.Logging;
using BrivoRia.Core.Helpers.MergeAndPurge;
using BrivoRia.Core.Helpers.Rules;
using BrivoRia.Core.Helpers.Scrubbing;
using BrivoRia.Core.Helpers.Security;
using BrivoRia.Core.Helpers.Staging;
using BrivoRia.Storage.Core;

namespace BrivoRia.BusinessLayer
{
  /// <summary>
  /// Base for service proxies whose operations are limited to certain user roles; derived members
  /// call CheckAccess before doing work.
  /// </summary>
  public class BaseServiceProxy
  {
    protected string AccessDeniedMessage = "You are not authorized to use this feature";

    /// <summary>
    /// Grants access only when the current session user's role is one of the listed roles; an empty
    /// list refuses everyone.
    /// </summary>
    protected void CheckAccess(params UserRoles[] roles)
    {
      var user = Session.Current.User;
      // A session without a user is refused before its role is read, so a missing login ends in
      // the same denial as a wrong role.
      if (user == null || !roles.Contains(user.Role))
        throw new UnauthorizedAccessException(AccessDeniedMessage);
    }
  }
}
