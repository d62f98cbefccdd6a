/*
 * Holds one shared, lazily loaded cache of UI access rules, fetched from the security service on
 * first use. The rules are nested by control name and then by item name, each mapping to a
 * CommandFlag. Reset drops the cache so that the next lookup loads it again.
 */
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities;
using System.Collections.Generic;

namespace ProductMatch.Common.UI.Security
{
	public class SecurityManager
	{
		#region Private Fields

		private Dictionary<string, Dictionary<string,Dictionary<string, CommandFlag>>> globalUIAccessList;
		private readonly object syncObj = new object();

		#endregion

		#region Public Methods

		/// <summary>
		/// Uses parentControl as the key at both outer levels, reading
		/// outer[parentControl][parentControl]. If either key is missing, it returns a new empty
		/// dictionary, never null. A match returns the cached dictionary itself.
		/// </summary>
		public Dictionary<string, CommandFlag> GetUIAccess(string parentControl)
		{
			Dictionary<string, CommandFlag> result = null;
			if (GlobalUIAccessList.ContainsKey(parentControl))
			{
				Dictionary<string, Dictionary<string, CommandFlag>> uiAccessList = GlobalUIAccessList[parentControl];
				if (uiAccessList.ContainsKey(parentControl))
					result = uiAccessList[parentControl];
			}
			if (result == null)
				result = new Dictionary<string, CommandFlag>();
			return result;
		}

		public static SecurityManager Current
		{
			get { return current; }
		}
		/// <summary>
		/// Clear security cache. This causes the UIAccessList to be reloaded next time it is needed.
		/// </summary>
		public void Reset()
		{
			// Taking the same lock as the loader keeps a clear from interleaving with a load in
			// progress.
			lock (syncObj)
			{
				globalUIAccessList = null;
			}
		}

		#endregion

		#region

		private Dictionary<string, Dictionary<string, Dictionary<string, CommandFlag>>> GlobalUIAccessList
		{
			get
			{
				// Double-checked: the outer test skips the lock once data is loaded, and the inner
				// test stops a thread that waited from loading a second time. If GetUIAccessList
				// throws, the field stays null and the next access retries.
				if (globalUIAccessList == null)
				{
					lock (syncObj)
					{
						if (globalUIAccessList == null)
						{
							using (ISecurityService svc = ServiceFactory.CreateSecurityService(true))
							{
								globalUIAccessList = svc.GetUIAccessList();
							}
						}
					}
				}
				return globalUIAccessList;
			}
			
		}

		#endregion

		#region Static Stuff

		/// <summary>
		/// Created once by the static initializer, so every caller shares this instance and its
		/// cache.
		/// </summary>
		static SecurityManager current = new SecurityManager();

		#endregion
	}
}
