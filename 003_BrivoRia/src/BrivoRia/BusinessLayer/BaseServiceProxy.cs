/*
 * Gives service proxies a role check that throws UnauthorizedAccessException with
 * AccessDeniedMessage unless the current session has a user whose role is among those passed.
 */
using System;
using System.Data.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Security.Cryptography;
using System.Transactions;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Security;

namespace BrivoRia.BusinessLayer
{
  public class BaseServiceProxy
  {
    protected string AccessDeniedMessage = "You are not authorized to use this feature";

    protected void CheckAccess(params UserRoles[] roles)
    {
      var user = Session.Current.User;
      // A null user is checked first so its Role is never read, and calling with no roles rejects
      // every user because Contains on an empty array is false.
      if (user == null || !roles.Contains(user.Role))
        throw new UnauthorizedAccessException(AccessDeniedMessage);
    }
  }
}
