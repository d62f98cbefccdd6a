/*
 * Acts as a static hub between the Windows Forms UI and the processing engine, data storage and
 * service layer: it opens connections and logs users in, imports data sources and master data
 * through a chain of dialogs, and hands long work to the lazily created engine. Finished engine
 * tasks are turned back into static events by their task name. It also caches definition metadata
 * (DefinitionsInfo, DefinitionList, the per-parent hierarchy and the analysis rules) and builds
 * tree lists for hierarchy views from those caches. The caches are filled on first read and
 * cleared by the Reset methods, by engine task completions and by the session-changing handler set
 * up in the static constructor. Score recalculation runs on a one-shot timer that restarts on each
 * call and passes the cached rules, regexp tree and definitions to a categorizer, which reports
 * rows back through RowUpdated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using BrivoRia.Analysis;
using BrivoRia.Analysis.Categorization;
using BrivoRia.Analysis.Objects;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Connectors;
using BrivoRia.Core;
using BrivoRia.Core.Async;
using BrivoRia.Core.Collections;
using BrivoRia.Core.Common;
using BrivoRia.Core.DataStorage;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Core.Dictionary;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Licensing;
using BrivoRia.Core.Trees;
using BrivoRia.Core.Utils;
using BrivoRia.Data;
using BrivoRia.Data.Connectors;
using BrivoRia.Data.DataStorage;
using BrivoRia.DbVersion;
using BrivoRia.DbVersion.EventArg;
using BrivoRia.Dialogs;
using BrivoRia.Dictionaries.Entity;
using BrivoRia.Entity;
using BrivoRia.ErrorHandler;
using BrivoRia.Import;
using BrivoRia.Import.Migration;
using BrivoRia.ProcessingEngine;
using BrivoRia.Properties;
using BrivoRia.Storage.MsSqlStorage;
using BrivoRia.Users;
using BrivoRia.FuncExpression;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using cymetix.Data;
using cymetix.Data.Format;
using log4net;
using Format = BrivoRia.Core.Entities.Data.Format;
using Access = BrivoRia.Data.Access;
using Access2007 = BrivoRia.Data.Access2007;
using DBase = BrivoRia.Data.DBase;
using DbHelper = BrivoRia.Data.DbHelper;
using Excel = BrivoRia.Data.Excel;
using Excel2007 = BrivoRia.Data.Excel2007;
using MysqlDbHelper = BrivoRia.Data.MysqlDbHelper;
using OdbcHelper = BrivoRia.Data.OdbcHelper;
using OleUniversal = BrivoRia.Data.OleUniversal;
using SqlDbHelper = BrivoRia.Data.SqlDbHelper;
using Text = BrivoRia.Data.Text;

namespace BrivoRia
{
    /// <summary>
    /// All state is static and shared by every caller in the process. Code run from the
    /// recalculation timer, the delayed vocabulary rebuild and Parallel.ForEach executes on pool
    /// threads, not on the UI thread.
    /// </summary>
    public static class DMController
    {
        #region Constants

        /// <summary>
        /// Shown by TryConnectToDataBase when the chosen database reports the Pm3_0 version, after
        /// which the connection dialog is offered again. It is internal so other classes in the
        /// assembly can show the same text.
        /// </summary>
        internal const string Pm3_0NotSupportedMessage = "Database from Product Match 3.0 doesn't support int Product Match 3.1. Please run Product Match 3.0, export all project to file, run Product Match 3.1 and import projects to it.";

        /// <summary>
        /// Passed as the last argument to Storage.CreateDataSource when ImportDataSource builds its
        /// read-only source from the reader. ImportMasterData uses the overload without it.
        /// </summary>
        private const int PageOfReadData = 1000;

        #endregion

        private static readonly ILog log = LogManager.GetLogger(typeof(DMController));
        /// <summary>
        /// Backing field for Engine. Read the property instead, so that the instance is created and
        /// its TaskFinished handler attached exactly once.
        /// </summary>
        private static BrivoRiaEngine engine;
        private static DataStorage storage;
        private static readonly Analyzer analyzer = new Analyzer();
        /// <summary>
        /// Handle of the categorization currently in flight. The recalculation timer cancels it and
        /// waits on it before it starts the next run.
        /// </summary>
        private static IAsyncOperation asyncOperation;
        /// <summary>
        /// Guards the body of the recalculation timer callback so two callbacks never start a
        /// categorization at the same time. A callback that cannot take it within 10 ms does
        /// nothing.
        /// </summary>
        private static readonly object syncTimerObj = new object();
        /// <summary>
        /// One-shot timer that debounces RecalculateScores: each call disposes the pending timer
        /// and starts a new 50 ms one.
        /// </summary>
        private static System.Threading.Timer definitionCalculatorTimer;

        /// <summary>
        /// The categorizer that started asyncOperation. It is kept so EndAnalyzeAsync can be called
        /// on the same instance after a cancel, and it is replaced with a fresh instance for each
        /// run.
        /// </summary>
        private static BaseCategorizer categorizer;

        /// <summary>
        /// Format cached for one project. CurrentFormat reloads it whenever its ProjectId differs
        /// from the current project.
        /// </summary>
        private static Format currentFormat;
        /// <summary>
        /// Lock used only for the lazy creation of the match project in DMProject.
        /// </summary>
        private static readonly object syncObj = new object();
        /// <summary>
        /// The session-changing handler sets this to null, and SendToDefinitionMatch replaces it
        /// when its DataSetsTable is null.
        /// </summary>
        private static DataMatch.Project dataMatchProject;
        /// <summary>
        /// Data sources sent to matching in this session, added together with DMProject.Add. The
        /// list is cleared both on project change and on session change.
        /// </summary>
        private static readonly List<DMDataSource> matchDefinitionSources = new List<DMDataSource>();

        /// <summary>
        /// Rule sets keyed by name, as grouped by the rules service in ReloadRules. Null means not
        /// loaded, and RecalculateScores loads them again when needed.
        /// </summary>
        public static Dictionary<string, RulesElementForDictionary> AnalyzeRules
        {
            get { return s_analyzeRules; }
            // Assigning a non-null dictionary recomputes the rule hash, which writes the project
            // state through DataContext and updates Session.Current.RuleHash. Assigning null only
            // clears the cache, so the stored hash keeps its last value until the next load.
            private set
            {
                s_analyzeRules = value;
                if (value != null)
                    UpdateHashForRules();
            }
        }

        private static Dictionary<string, RulesElementForDictionary> s_analyzeRules;
        /// <summary>
        /// Definition metadata keyed by definition id, including each definition's attributes. It
        /// stays null until DefinitionsInfo is first read.
        /// </summary>
        private static Dictionary<Guid, CategoryInfo> definitionsInfo;

        /// <summary>
        /// Built by ReloadRules from the regexp rules and passed to the categorizer. It is set to
        /// null on session change and when a regexp is removed from an attribute, and ReloadRules
        /// rebuilds it only while AnalyzeRules is also null.
        /// </summary>
        public static Dictionary<Guid, RegexpTree> regexpTreeForParent;

        /// <summary>
        /// Created with default values by the first RecalculateScores call that finds it null.
        /// After that, every categorizer run receives the same instance.
        /// </summary>
        public static CategorizationSettings projectCategorizationSettings;

        #region Events

        public static event EventHandler FormatChanged;
        public static event EventHandler SourceChanged;
        public static event EventHandler HierarchyChanged;
        public static event EventHandler CurrentDataBaseChanged;
        public static event EventHandler NeedRefreshData;
        public static event EventHandler<ProgressChangedEventArgs> RowUpdated;
        public static event EventHandler OnGenerateDictionaryFinished;
        public static event EventHandler OnImportSourceFinished;
        public static event EventHandler OnAssignProjectChanged;
        public static event EventHandler OnSwitchToDashboard;
        public static event EventHandler OnDictionaryChanged;
        public static event EventHandler OnDictionaryLoad;
        public static event EventHandler<Guid> SessionChanged;
        public static event EventHandler OnRecalculateScores;
        public static event EventHandler OnRecalcScoresCompleted;
        public static event EventHandler OnNewWordAdded;
        public static event EventHandler OnWordRemoved;
        public static event EventHandler OnNewRegexpAdded;
        public static event EventHandler OnRecalcHierarchy;
        public static event EventHandler OnStdDevAnalysis;

        #endregion

        #region Properties

        /// <summary>
        /// Loads the whole dictionary from the definition service on the first read after a reset.
        /// ReloadDefinitionInfoById updates single entries in place without a full reload.
        /// </summary>
        public static Dictionary<Guid, CategoryInfo> DefinitionsInfo
        {
            get
            {
                if (definitionsInfo == null)
                {
                    ReloadDefinitionInfo();
                }
                return definitionsInfo;
            }
            private set
            {
                definitionsInfo = value;
            }
        }

        private static List<HierarchyTreeListItem> _definitionList;
        /// <summary>
        /// Flat list of definitions from the service, sorted by parent and name and loaded on first
        /// read. GetFilteredPropDefHierarchy returns this same instance when no filter is given,
        /// and ReloadDefinitionInfoById appends to it.
        /// </summary>
        public static List<HierarchyTreeListItem> DefinitionList
        {
            get
            {
                if (_definitionList == null)
                {
                    _definitionList = GetPropDefHierarchyWithoutAttributes();
                }

                return _definitionList;
            }
            private set
            {
                _definitionList = value;
            }
        }

        #endregion

        /// <summary>
        /// Drops the cache so the next read of DefinitionsInfo loads everything again from the
        /// service.
        /// </summary>
        public static void ResetDefinitionsInfo()
        {
            DefinitionsInfo = null;
        }

        private static Dictionary<Guid, List<HierarchyTreeListItem>> _particularPropDefHierarchy = null;

        /// <summary>
        /// Per-parent lookup built lazily by GetParticularPropDefHierarchy. The setter stores null
        /// whatever value it is given, which is how ResetParticularPropDefHierarchy clears it.
        /// </summary>
        public static Dictionary<Guid, List<HierarchyTreeListItem>> ParticularPropDefHierarchy
        {
            get
            {
                if (_particularPropDefHierarchy == null)
                {
                    _particularPropDefHierarchy = GetParticularPropDefHierarchy();
                }
                return _particularPropDefHierarchy;
            }
            private set { _particularPropDefHierarchy = null; }
        }

        public static void ResetParticularPropDefHierarchy()
        {
            ParticularPropDefHierarchy = null;
        }

        public static void ResetDefinitionList()
        {
            DefinitionList = null;
        }

        /// <summary>
        /// Returns one level of the tree. With no root it gives the top-level definitions; with a
        /// root it gives that root's child definitions, followed by its attributes when
        /// withAttrinutes is true. A filter text, or a root that the cache lacks or holds as null,
        /// sends the query to the definition service instead of the cache.
        /// </summary>
        public static List<HierarchyTreeListItem> GetPropDefHierarchy(string filterText = null, Guid? rootDefinitionId = null, bool withAttrinutes = true)
        {
            var ret = new List<HierarchyTreeListItem>();
            // Example: GetPropDefHierarchy("bolt") always asks the service.
            // GetPropDefHierarchy(null, id) for a cached id is answered from DefinitionsInfo
            // without a database call.
            if ((rootDefinitionId != null && (!DefinitionsInfo.ContainsKey((Guid) rootDefinitionId) || DefinitionsInfo[(Guid) rootDefinitionId] == null)) || filterText != null)
            {
                using (var service = ServiceFactory.CreateDefinitionService())
                {
                    ret = service.GetPropDefHierarchy(filterText, rootDefinitionId);
                }
            }
            else
            {
                if (rootDefinitionId == null)
                {
                    // Top-level definitions are those whose ParentDefinitionId is null;
                    // RealParentId turns that null into Guid.Empty.
                    foreach (var item in DefinitionsInfo.Values.Where(c => c.ParentDefinitionId == null))
                    {
                        var addItem = true;

                        if (filterText != null)
                        {
                            addItem = item.DefinitionName.IndexOf(filterText, 0, StringComparison.CurrentCultureIgnoreCase) > -1;
                        }

                        if (addItem)
                        {
                            ret.Add(new HierarchyTreeListItem
                                {
                                    ID = item.DefinitionId,
                                    ParentID = item.ParentDefinitionId,
                                    RealId = item.DefinitionId,
                                    ItemType = NodeType.Definition,
                                    Name = item.DefinitionName,
                                    RealParentId = item.ParentDefinitionId ?? Guid.Empty,
                                    IsDisabled = item.IsDisabled
                                }
                            );
                        }
                    }
                }
                else
                {
                    foreach (var item in DefinitionsInfo.Values.Where(c => c.ParentDefinitionId == rootDefinitionId))
                    {
                        var addItem = true;

                        if (filterText != null)
                        {
                            addItem = item.DefinitionName.IndexOf(filterText, 0, StringComparison.CurrentCultureIgnoreCase) > -1;
                        }

                        if (addItem)
                        {
                            ret.Add(new HierarchyTreeListItem
                                {
                                    ID = item.DefinitionId,
                                    ParentID = item.ParentDefinitionId,
                                    RealId = item.DefinitionId,
                                    ItemType = NodeType.Definition,
                                    Name = item.DefinitionName,
                                    RealParentId = item.ParentDefinitionId ?? Guid.Empty,
                                    IsDisabled = item.IsDisabled
                                }
                            );
                        }
                    }

                    // Attribute rows are appended after the child definitions, so callers that do
                    // not re-sort see definitions first.
                    if (DefinitionsInfo[(Guid) rootDefinitionId].Attributes != null && DefinitionsInfo[(Guid) rootDefinitionId].Attributes.Any() && withAttrinutes)
                    {
                        foreach (var item in DefinitionsInfo[(Guid) rootDefinitionId].Attributes.Values)
                        {
                            var addItem = true;

                            if (filterText != null)
                            {
                                addItem = item.Name.IndexOf(filterText, 0, StringComparison.CurrentCultureIgnoreCase) > -1;
                            }

                            if (addItem)
                            {
                                // Each attribute row gets a new Guid as its ID on every call, so
                                // attribute IDs change between calls. RealId keeps the property
                                // id, and ParentID keeps the definition id stored on the
                                // attribute.
                                ret.Add(new HierarchyTreeListItem
                                    {
                                        ID = Guid.NewGuid(),
                                        ParentID = item.DefinitionId,
                                        RealId = item.PropertyId,
                                        IsInherited = item.IsInherited,
                                        IsRequired = item.IsRequired,
                                        IsExclude = item.IsExclude,
                                        IsSpecial = item.IsSpecial,
                                        IsVirtual = item.IsVirtual,
                                        ItemType = NodeType.Attribute,
                                        Name = item.Name,
                                        RealParentId = item.DefinitionId,
                                        IsDisabled = item.IsDisabled
                                    }
                                );
                            }
                        }
                    }

                }
            }

            return ret;
        }

        /// <summary>
        /// Builds the whole definition tree as one flat list from DefinitionsInfo in a single pass
        /// and links children through the Children property. It then sorts the list so that rows
        /// with the same parent end up together.
        /// </summary>
        public static List<HierarchyTreeListItem> GetFullPropDefHierarchy(string filterText = null, bool withAttributes = true)
        {
            var ret = new List<HierarchyTreeListItem>(DefinitionsInfo.Count);

            // itemsById holds every definition, matched or not, so the ancestors of a match can be
            // found by id. childrenByParentId groups all definitions by their parent.
            var itemsById = new Dictionary<Guid, HierarchyTreeListItem>(ret.Count);
            var childrenByParentId = new Dictionary<Guid, List<HierarchyTreeListItem>>();

            foreach (var item in DefinitionsInfo.Values)
            {
                var definitionItem = new HierarchyTreeListItem
                {
                    ID = item.DefinitionId,
                    ParentID = item.ParentDefinitionId,
                    RealId = item.DefinitionId,
                    ItemType = NodeType.Definition,
                    Name = item.DefinitionName,
                    RealParentId = item.ParentDefinitionId ?? Guid.Empty,
                    IsDisabled = item.IsDisabled
                };

                // A null or empty filter keeps every definition. Otherwise the name must contain
                // the filter text, compared case-insensitively in the current culture.
                if (string.IsNullOrEmpty(filterText) || item.DefinitionName.IndexOf(filterText, 0, StringComparison.CurrentCultureIgnoreCase) > -1)
                {
                    ret.Add(definitionItem);
                }

                itemsById.Add(definitionItem.ID, definitionItem);

                if (definitionItem.ParentID != null)
                {
                    if (!childrenByParentId.ContainsKey(definitionItem.ParentID.Value))
                    {
                        childrenByParentId.Add(definitionItem.ParentID.Value, new List<HierarchyTreeListItem>());
                    }
                    childrenByParentId[definitionItem.ParentID.Value].Add(definitionItem);
                }
            }

            // Walks up from each match and adds all its ancestors, so the filtered list still
            // reaches the roots. Example: if only C matches and C sits under B under A, the list
            // ends as C, B, A. An ancestor id that is missing from DefinitionsInfo throws
            // KeyNotFoundException.
            if (!string.IsNullOrEmpty(filterText))
            {
                var items = new List<HierarchyTreeListItem>();
                foreach (var item in ret)
                {
                    var pId = item.ParentID;
                    while (pId != null)
                    {
                        var parentItem = itemsById[pId.Value];
                        if (!items.Contains(parentItem))
                        {
                            items.Add(parentItem);
                        }
                        pId = parentItem.ParentID;
                    }
                }
                foreach (var parentItem in items)
                {
                    if (!ret.Contains(parentItem))
                    {
                        ret.Add(parentItem);
                    }
                }
            }

            // At this point ret holds only definitions, so each one looks up its own attributes.
            // The attribute rows are collected separately and appended after the loop, so ret is
            // not changed while it is being enumerated.
            if (withAttributes)
            {
                var attribs = new List<HierarchyTreeListItem>();

                foreach (var definition in ret)
                {
                    var info = DefinitionsInfo[definition.ID];
                    var childItems = new List<HierarchyTreeListItem>(info.Attributes.Count);

                    foreach (var attribute in info.Attributes.Values)
                    {
                        var attributeItem = new HierarchyTreeListItem
                        {
                            ID = Guid.NewGuid(),
                            ParentID = attribute.DefinitionId,
                            RealId = attribute.PropertyId,
                            IsInherited = attribute.IsInherited,
                            IsRequired = attribute.IsRequired,
                            IsExclude = attribute.IsExclude,
                            IsSpecial = attribute.IsSpecial,
                            IsVirtual = attribute.IsVirtual,
                            ItemType = NodeType.Attribute,
                            Name = attribute.Name,
                            RealParentId = attribute.DefinitionId,
                            IsDisabled = attribute.IsDisabled
                        };

                        childItems.Add(attributeItem);
                    }
                    definition.Children = childItems;
                    attribs.AddRange(childItems);
                }

                ret.AddRange(attribs);
            }

            // Runs after the attribute step. It assigns the full list of child definitions,
            // including children that did not match the filter, to every definition that has
            // children.
            foreach (KeyValuePair<Guid, List<HierarchyTreeListItem>> kv in childrenByParentId)
            {
                itemsById[kv.Key].Children = kv.Value;
            }

            // ParentID is nullable and null sorts first, so top-level definitions come first. Rows
            // under the same parent are then ordered by Name alone, or, with attributes, by
            // ItemType, then IsDisabled (false before true), then Name.
            if (!withAttributes)
            {
                return
                    ret.OrderBy(i => i.ParentID)
                       .ThenBy(i => i.Name)
                       .ToList();
            }

            return
                ret.OrderBy(i => i.ParentID)
                   .ThenBy(i => i.ItemType)
                   .ThenBy(i => i.IsDisabled)
                   .ThenBy(i => i.Name)
                   .ToList();
        }

        /// <summary>
        /// Loads the list from the service on every call, with no caching in this method, and sorts
        /// it by parent id (roots first) and then by name.
        /// </summary>
        public static List<HierarchyTreeListItem> GetPropDefHierarchyWithoutAttributes(string filterText = null)
        {
            List<HierarchyTreeListItem> ret;
            using (var service = ServiceFactory.CreateDefinitionService())
            {
                ret = service.GetPropertyDefinitionList();
            }

            return
                ret.OrderBy(i => i.ParentID)
                   .ThenBy(i => i.Name)
                   .ToList();
        }

        /// <summary>
        /// Filters the cached DefinitionList by name and adds the ancestors of each match, in the
        /// same way as GetFullPropDefHierarchy. The rows returned are the cached instances, and
        /// each filtered call reassigns their Children lists.
        /// </summary>
        public static List<HierarchyTreeListItem> GetFilteredPropDefHierarchy(string filterText = null)
        {
            // With no filter the cached list itself is returned, so any change the caller makes to
            // it also changes the cache.
            if (string.IsNullOrEmpty(filterText))
                return DefinitionList;

            var ret = new List<HierarchyTreeListItem>();

            var itemsById = new Dictionary<Guid, HierarchyTreeListItem>(ret.Count);
            var childrenByParentId = new Dictionary<Guid, List<HierarchyTreeListItem>>();

            foreach (var item in DefinitionList)
            {
                if (string.IsNullOrEmpty(filterText) || item.Name.IndexOf(filterText, 0, StringComparison.CurrentCultureIgnoreCase) > -1)
                {
                    ret.Add(item);
                }

                itemsById.Add(item.ID, item);

                if (item.ParentID != null)
                {
                    if (!childrenByParentId.ContainsKey(item.ParentID.Value))
                    {
                        childrenByParentId.Add(item.ParentID.Value, new List<HierarchyTreeListItem>());
                    }

                    childrenByParentId[item.ParentID.Value].Add(item);
                }
            }

            if (!string.IsNullOrEmpty(filterText))
            {
                var items = new List<HierarchyTreeListItem>();
                foreach (var item in ret)
                {
                    var pId = item.ParentID;
                    while (pId != null)
                    {
                        var parentItem = itemsById[pId.Value];
                        if (!items.Contains(parentItem))
                        {
                            items.Add(parentItem);
                        }
                        pId = parentItem.ParentID;
                    }
                }
                foreach (var parentItem in items)
                {
                    if (!ret.Contains(parentItem))
                    {
                        ret.Add(parentItem);
                    }
                }
            }

            foreach (var kv in childrenByParentId)
            {
                itemsById[kv.Key].Children = kv.Value;
            }

            return
                ret.OrderBy(i => i.ParentID)
                   .ThenBy(i => i.Name)
                   .ToList();
        }

        /// <summary>
        /// Returns, for every definition id, the sorted list of its child definitions and its
        /// attributes, plus a Guid.Empty entry that holds the top-level definitions. A hierarchy
        /// view can therefore expand any node with one dictionary lookup.
        /// </summary>
        public static Dictionary<Guid, List<HierarchyTreeListItem>> GetParticularPropDefHierarchy()
        {
            var childrenByParentId = new Dictionary<Guid, List<HierarchyTreeListItem>>();
            // Guid.Empty is the key for roots, which matches RealParentId mapping a null parent to
            // Guid.Empty.
            var rootId = Guid.Empty;
            var rootList = new List<HierarchyTreeListItem>();
            childrenByParentId.Add(rootId, rootList);

            foreach (var item in DefinitionsInfo.Values)
            {
                var definitionItem = new HierarchyTreeListItem
                {
                    ID = item.DefinitionId,
                    ParentID = item.ParentDefinitionId,
                    RealId = item.DefinitionId,
                    ItemType = NodeType.Definition,
                    Name = item.DefinitionName,
                    RealParentId = item.ParentDefinitionId ?? Guid.Empty,
                    IsDisabled = item.IsDisabled
                };

                if (definitionItem.ParentID != null)
                {
                    List<HierarchyTreeListItem> list;
                    // A parent's list is created on first use. A parent may be reached after its
                    // children, so lists are keyed by id rather than built in visiting order.
                    if (!childrenByParentId.TryGetValue(definitionItem.ParentID.Value, out list))
                    {
                        list = new List<HierarchyTreeListItem>();
                        childrenByParentId.Add(definitionItem.ParentID.Value, list);
                    }

                    list.Add(definitionItem);
                }
                else
                {
                    rootList.Add(definitionItem);
                }

                var childItems = new List<HierarchyTreeListItem>(item.Attributes.Count);

                foreach (var attribute in item.Attributes.Values)
                {
                    var attributeItem = new HierarchyTreeListItem
                    {
                        ID = Guid.NewGuid(),
                        ParentID = attribute.DefinitionId,
                        RealId = attribute.PropertyId,
                        IsInherited = attribute.IsInherited,
                        IsRequired = attribute.IsRequired,
                        IsExclude = attribute.IsExclude,
                        IsSpecial = attribute.IsSpecial,
                        IsVirtual = attribute.IsVirtual,
                        ItemType = NodeType.Attribute,
                        Name = attribute.Name,
                        RealParentId = attribute.DefinitionId,
                        IsDisabled = attribute.IsDisabled
                    };

                    childItems.Add(attributeItem);
                }

                // Each definition also gets an entry under its own id, even with no children or
                // attributes, so a lookup for any known definition finds a list.
                List<HierarchyTreeListItem> itemChilds;
                if (!childrenByParentId.TryGetValue(definitionItem.ID, out itemChilds))
                {
                    itemChilds = new List<HierarchyTreeListItem>();
                    childrenByParentId.Add(definitionItem.ID, itemChilds);
                }

                itemChilds.AddRange(childItems);
            }

            // Each list is sorted by ItemType, then enabled before disabled, then by name. The
            // sorting runs through PLINQ, and ToDictionary collects the results into a new
            // dictionary.
            return childrenByParentId.AsParallel()
                .ToDictionary(kv => kv.Key, kv => kv.Value
                    .OrderBy(i => i.ItemType)
                    .ThenBy(d => d.IsDisabled)
                    .ThenBy(c => c.Name)
                    .ToList());
        }

        /// <summary>
        /// Builds the cache only when it is empty, so it has the same effect as reading
        /// ParticularPropDefHierarchy. When the cache is filled it does nothing.
        /// </summary>
        public static void ReloadParticularPropDefHierarchy()
        {
            if (_particularPropDefHierarchy == null)
            {
                _particularPropDefHierarchy = GetParticularPropDefHierarchy();
            }
        }

        /// <summary>
        /// Recursively fills Children on definition nodes by calling GetPropDefHierarchy for each
        /// level. With a root it returns every descendant in depth-first order. Without a root it
        /// returns only the sorted top-level definitions and expands each of them in parallel, so
        /// their subtrees are reached through Children, not through the returned list.
        /// </summary>
        public static List<HierarchyTreeListItem> BuildHierarchyTree(string filterText = null, HierarchyTreeListItem rootItem = null)
        {
            var ret = new List<HierarchyTreeListItem>();

            if (rootItem != null)
            {
                // Attribute nodes have no children, so the recursion stops at them.
                if (rootItem.ItemType == NodeType.Definition)
                {
                    var childList = GetPropDefHierarchy(filterText, rootItem.ID)
                        .OrderBy(i => i.ItemType)
                        .ThenBy(d => d.IsDisabled)
                        .ThenBy(c => c.Name)
                        .ToList();
                    rootItem.Children = childList;
                    ret.AddRange(childList);
                    foreach (var childItem in childList)
                    {
                        ret.AddRange(BuildHierarchyTree(filterText, childItem));
                    }
                }
            }
            else
            {
                // Top-level rows are ordered enabled first, then by name. The sequence is
                // enumerated twice, by AddRange and by Parallel.ForEach, over the same item
                // instances.
                var roots = GetPropDefHierarchy(filterText)
                    .OrderBy(i => i.IsDisabled)
                    .ThenBy(i => i.Name);

                ret.AddRange(roots);

                // The results of these recursive calls are discarded: each call attaches its
                // subtree to the item it is given. The calls run on pool threads and read the
                // shared caches.
                Parallel.ForEach(roots, item => BuildHierarchyTree(filterText, item));
            }

            return ret;
        }

        /// <summary>
        /// Flattens a subtree in pre-order: the node, then each child's subtree in Children order.
        /// A null root yields an empty list.
        /// </summary>
        public static List<HierarchyTreeListItem> UnwindHierarchyTree(HierarchyTreeListItem rootItem)
        {
            var ret = new List<HierarchyTreeListItem>();

            if (rootItem != null)
            {
                ret.Add(rootItem);
                if (rootItem.Children != null)
                {
                    foreach (var childItem in rootItem.Children)
                    {
                        ret.AddRange(UnwindHierarchyTree(childItem));
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Builds the tree and then flattens each top-level subtree, so the result lists every
        /// definition and attribute with each parent directly before its descendants.
        /// </summary>
        public static List<HierarchyTreeListItem> BuildHierarchy(string filterText = null)
        {

            var hierarchyTree = BuildHierarchyTree(filterText);

            var ret = new List<HierarchyTreeListItem>(hierarchyTree.Count);
            foreach (var rootItem in hierarchyTree)
            {
                ret.AddRange(UnwindHierarchyTree(rootItem));
            }
            return ret;
        }

        /// <summary>
        /// Appends the descendants of each given root to hierarchy, but not the roots themselves.
        /// Unlike BuildHierarchyTree, it runs sequentially.
        /// </summary>
        public static void BuildHierarchyPart(List<HierarchyTreeListItem> rootNodes, List<HierarchyTreeListItem> hierarchy, string filterText = null)
        {
            foreach (var item in rootNodes)
            {
                AddChildItemsToHierarcy(hierarchy, filterText, item);
            }
        }

        /// <summary>
        /// A node's direct children are appended as one contiguous block, and then each child's own
        /// descendants follow in turn. A null root or an attribute root adds nothing.
        /// </summary>
        public static void AddChildItemsToHierarcy(List<HierarchyTreeListItem> hierarchy, string filterText = null, HierarchyTreeListItem rootItem = null)
        {

            if (rootItem != null && rootItem.ItemType == NodeType.Definition)
            {
                var childList = GetPropDefHierarchy(filterText, rootItem.ID)
                    .OrderBy(i => i.ItemType)
                    .ThenBy(d => d.IsDisabled)
                    .ThenBy(c => c.Name)
                    .ToList();

                rootItem.Children = childList;
                hierarchy.AddRange(childList);
                foreach (var childItem in childList)
                {
                    AddChildItemsToHierarcy(hierarchy, filterText, childItem);
                }
            }
        }

        #region Parameters
        /// <summary>
        /// Filter string in the open/save dialog format: a description and a pattern separated by a
        /// vertical bar.
        /// </summary>
        public static string FileFilter
        {
            get
            {
                return "Data Match project files (*.dmproj)|*.dmproj";
            }
        }


        /// <summary>
        /// Created on first read, which is also the only place engine_TaskFinished is attached, so
        /// each engine has exactly one subscription.
        /// </summary>
        public static BrivoRiaEngine Engine
        {
            get
            {
                if (engine == null)
                {
                    engine = new BrivoRiaEngine();
                    engine.TaskFinished += engine_TaskFinished;
                }
                return engine;
            }
        }

        public static DataStorage Storage
        {
            get
            {
                // Created on first read and kept for the whole process; session changes do not
                // replace it.
                return storage ?? (storage = new DataStorage());
            }
        }

        public static List<PropDefHierarchyItem> RuleFilter { get; set; }

        /// <summary>
        /// Creates a new context from the current session's connection string on every read.
        /// </summary>
        public static DMDataContext DataContext
        {
            get
            {
                return new DMDataContext(Session.Current.Connection.ConnectionString);
            }
        }

        public static Format CurrentFormat
        {
            get
            {
                // Reloads when no format is cached or the cached one belongs to another project.
                // The id saved in Storage is tried first, and the service's default format is used
                // when that lookup gives nothing. The chosen id is then written back to Storage.
                if (currentFormat == null || currentFormat.ProjectId != Session.Current.CurrentProject.Id)
                {
                    using (var vocabularySvc = ServiceFactory.CreateVocabularyService())
                    {
                        if (Storage.CurrentFormatID != Guid.Empty)
                        {
                            currentFormat = vocabularySvc.GetFormatById(Storage.CurrentFormatID);
                        }
                        currentFormat = currentFormat ?? vocabularySvc.GetDefaultFormat();
                    }

                    Storage.CurrentFormatID = currentFormat.Id;
                }

                return currentFormat;
            }
            set
            {
                // Null selects the default format and always raises FormatChanged. A non-null
                // value raises the event only when its id differs from the cached one, so setting
                // the same format twice notifies only once.
                if (value == null)
                {
                    using (var vocabularySvc = ServiceFactory.CreateVocabularyService())
                    {
                        currentFormat = vocabularySvc.GetDefaultFormat();
                    }
                    OnFormatChanged(EventArgs.Empty);
                }
                else
                {
                    if (currentFormat?.Id != value.Id)
                    {
                        currentFormat = value;
                        Storage.CurrentFormatID = currentFormat.Id;
                        OnFormatChanged(EventArgs.Empty);
                    }
                }

                Storage.CurrentFormatID = currentFormat.Id;
            }
        }

        public static DataMatch.Project DMProject
        {
            get
            {
                // Double-checked locking on syncObj ensures that concurrent first reads create
                // only one project. Session changes set the field to null, so the next read starts
                // a fresh project.
                if (dataMatchProject == null)
                {
                    lock (syncObj)
                    {
                        if (dataMatchProject == null)
                        {
                            dataMatchProject = new DataMatch.Project();
                        }
                    }
                }
                return dataMatchProject;
            }
        }

        /// <summary>
        /// Runs before the first use of any member and subscribes to the session's events once for
        /// the life of the process. A project change only clears the match sources. A session
        /// change also clears every cache, drops the match project, resets the multi-source match
        /// option, and then raises SessionChanged with the session id.
        /// </summary>
        static DMController()
        {
            Session.Current.ProjectChanged += (obj, args) => matchDefinitionSources.Clear();
            Session.Current.SessionChanging += (obj, args) =>
            {
                matchDefinitionSources.Clear();
                regexpTreeForParent = null;
                ResetAnalyzeRules();
                ResetDefinitionsInfo();
                ResetParticularPropDefHierarchy();
                ResetDefinitionList();
                dataMatchProject = null;
                GardeLio.DataMatch.DataMatch.GlobalMatchOptions.Current.ResetUseMultiDataSourceMatchOnMatch();
                DoOnSessionChanged(Session.Current.SessionId);
            };
        }
        #endregion

        /// <summary>
        /// The three rights checks nest: Admin can write and read, User can write and read, Viewer
        /// can only read, and a missing user has no rights at all.
        /// </summary>
        public static bool UserHasAdministratorRights
        {
            get
            {
                return Session.Current.User?.Role == UserRoles.Admin;
            }
        }

        public static bool UserHasRightsToWrite
        {
            get
            {
                return UserHasAdministratorRights || Session.Current.User?.Role == UserRoles.User;
            }
        }

        public static bool UserHasRightsToRead
        {
            get
            {
                return UserHasRightsToWrite || Session.Current.User?.Role == UserRoles.Viewer;
            }
        }

        /// <summary>
        /// Returns the live list, not a copy; project and session changes clear it under any
        /// holder.
        /// </summary>
        public static List<DMDataSource> MatchDefinitionSources
        {
            get
            {
                return matchDefinitionSources;
            }
        }

        public static SortedDictionary<string, ColumnNode> GetOutputColumnsHierarchyForFormat(Guid formatId)
        {
            using (var service = ServiceFactory.CreateOutputColumnService())
            {
                return service.GetOutputColumnsHierarchyForFormat(formatId);
            }
        }

        /// <summary>
        /// Maps finished engine tasks to the static events by exact task-name text, so these names
        /// must match the ones the engine uses. Names not listed here are ignored. Word changes
        /// also clear the per-parent hierarchy and the rules, so the next recalculation reloads
        /// them with a new rule hash.
        /// </summary>
        private static void engine_TaskFinished(object sender, TaskFinishedEventArgs e)
        {
            switch (e.Result.TaskName)
            {
                case "Generate dictionary":
                    if (OnGenerateDictionaryFinished != null)
                        OnGenerateDictionaryFinished(sender, EventArgs.Empty);
                    break;
                case "Fill word dictionary":
                    if (OnDictionaryChanged != null)
                        OnDictionaryChanged(sender, EventArgs.Empty);
                    break;
                case "Load word of dictionary from DB":
                    if (OnDictionaryLoad != null)
                        OnDictionaryLoad(sender, EventArgs.Empty);
                    break;
                case "Fill numeric dictionary":
                    if (OnDictionaryChanged != null)
                        OnDictionaryChanged(sender, EventArgs.Empty);
                    break;
                case "Fill regexp dictionary":
                    if (OnDictionaryChanged != null)
                        OnDictionaryChanged(sender, EventArgs.Empty);
                    break;
                case "Import Source":
                    if (OnImportSourceFinished != null)
                        OnImportSourceFinished(sender, e);
                    break;
                case "Add new word to attribute":
                    if (OnNewWordAdded != null)
                        OnNewWordAdded(sender, e);
                    ResetParticularPropDefHierarchy();
                    ResetAnalyzeRules();
                    break;
                case "Add existing word to attribute":
                    if (OnNewWordAdded != null)
                        OnNewWordAdded(sender, e);
                    ResetParticularPropDefHierarchy();
                    ResetAnalyzeRules();
                    break;
                case "Add a package of words to attribute task group":
                    if (OnNewWordAdded != null)
                        OnNewWordAdded(sender, e);
                    ResetParticularPropDefHierarchy();
                    ResetAnalyzeRules();
                    break;
                case "Remove word from attribute":
                    if (OnWordRemoved != null)
                        OnWordRemoved(sender, e);
                    ResetParticularPropDefHierarchy();
                    ResetAnalyzeRules();
                    break;
                case "Add new regular expression to attribute":
                    if (OnNewRegexpAdded != null)
                        OnNewRegexpAdded(sender, e);
                    break;
                case "Add existing regular expression to attribute":
                    if (OnNewRegexpAdded != null)
                        OnNewRegexpAdded(sender, e);
                    break;
                // Removing a regexp also drops the regexp tree; ReloadRules rebuilds it only when
                // the rules are reloaded too.
                case "Remove regular expression from attribute":
                    if (OnNewRegexpAdded != null)
                        OnNewRegexpAdded(sender, e);
                    regexpTreeForParent = null;
                    break;
                case "Enable or disable rule":
                    ResetAnalyzeRules();
                    break;
                // A saved hierarchy asks listeners to recalculate scores by raising
                // OnRecalculateScores.
                case "Save hierarchy":
                    DoRecalculateScores(sender);
                    break;
                case "Import data from XML":
                    // After a successful XML import with easy categorization on, the product-item
                    // vocabulary is rebuilt on a pool thread after a 500 ms delay, so this handler
                    // returns at once.
                    if (BrivoRia.Core.Settings.AnalyseSettings.Current.EasyCategorization && e.Result.TaskState == BrivoRia.Engine.Tasks.TaskState.Executed)
                    {
                        Task.Run(async () =>
                        {
                            await Task.Delay(500);
                            RebuildProductItemDictionary();

                        });
                    }

                    break;
                case "Analyze attribute values with respect to its distribution":
                    OnStdDevAnalysis?.Invoke(sender, e);
                    break;
            }
        }

        /// <summary>
        /// Differs from RebuildVocabularyWordDictionary only in the false flag passed to
        /// GenerateVocabulary for the current project.
        /// </summary>
        public static void RebuildProductItemDictionary()
        {
            Engine.GenerateVocabulary(Session.Current.CurrentProject.Id, false);
        }

        public static void RebuildVocabularyWordDictionary()
        {
            Engine.GenerateVocabulary(Session.Current.CurrentProject.Id, true);
        }

        /// <summary>
        /// Asks the user for a connection through GetConnectionString, which returns null on
        /// cancel. It then builds the source for the given target and raises SourceChanged.
        /// </summary>
        public static void NewDataSource(SourceDb sourceDbType, SourceTargets target)
        {
            var connStr = GetConnectionString(sourceDbType, false);
            var reader = GetReader(sourceDbType, connStr);
            Storage.CreateDataSource(reader, connStr, target);
            OnSourceChanged(EventArgs.Empty);
        }

        public static void NewDataSource(SourceDb sourceDbType, string connectionString, SourceTargets target)
        {
            var reader = GetReader(sourceDbType, connectionString);
            Storage.CreateDataSource(reader, connectionString, target);
            OnSourceChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Registers an empty source and returns its reader, which the caller then owns.
        /// </summary>
        public static IReader CreateDataSource(SourceDb sourceDbType, string connectionString, SourceTargets target)
        {
            var reader = GetReader(sourceDbType, connectionString);
            Storage.CreateEmptyDataSource(reader, connectionString, target);
            return reader;
        }

        public static void GenerateRules()
        {
            Engine.ProcessStandards(Storage);
        }

        /// <summary>
        /// Runs the import wizard: connection dialog, table or SQL choice, field selection, then
        /// name and folder. A cancel at any step returns without importing. After the dialogs, an
        /// existing data set for the same source can be overwritten, and the engine imports the
        /// rows, with a row limit applied when the copy is not registered.
        /// </summary>
        public static void ImportDataSource(SourceDb sourceDbType)
        {
            var connStr = GetConnectionString(sourceDbType, false);
            DataSource sourceData;
            var reader = GetReader(sourceDbType, connStr);

            try
            {
                // Returns false on cancel, on a null reader from a cancelled connection dialog,
                // and on read errors, which it has already shown to the user.
                if (!SelectTableAndEditSql(reader, connStr, sourceDbType))
                {
                    return;
                }

                sourceData = Storage.CreateDataSource(reader, connStr, SourceTargets.ForReadOnly, PageOfReadData);

                using (var selector = new ImportSourceFieldSelector())
                {
                    selector.Source = sourceData;
                    if (selector.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                }

                using (var sourceEditor = new EditSourceDialog(true))
                {
                    sourceEditor.DataSetName = string.Empty;
                    sourceEditor.DataSetDescription = string.Empty;
                    sourceEditor.Text = "Add Data source";

                    if (sourceEditor.ShowDialog() == DialogResult.OK)
                    {
                        // A blank name or description falls back to the source table name, and a
                        // missing folder becomes Guid.Empty.
                        if (sourceEditor.DataSetName == string.Empty)
                            sourceEditor.DataSetName = sourceData.TableName;
                        if (sourceEditor.DataSetDescription == string.Empty)
                            sourceEditor.DataSetDescription = sourceData.TableName;
                        sourceData.FolderId = sourceEditor.SelectedFolder?.Id ?? Guid.Empty;
                        sourceData.DataSetCaption = sourceEditor.DataSetName;
                        sourceData.DataSetDescription = sourceEditor.DataSetDescription;
                    }
                    else
                    {
                        return;
                    }
                }
            }
            finally
            {
                (reader as IDisposable)?.Dispose();
            }

            using (var dataSourceSvc = ServiceFactory.CreateDataSourceService())
            {
                // An existing data set for the same source is removed only after the user
                // confirms; declining ends the import.
                var dataset = dataSourceSvc.GetDataSetIdByCource(sourceData);
                if (dataset != Guid.Empty)
                {
                    if (MessageBox.Show(
                        "Data source " + sourceData.DataSetCaption +
                        " from table " + sourceData.TableName +
                        " already exists!\n\n" +
                        "Do you want to overwrite it?",
                          "Warning",
                          MessageBoxButtons.YesNo,
                          MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        dataSourceSvc.RemoveSource(dataset);
                    }
                    else
                    {
                        return;
                    }
                }

                // Registered copies pass 0. Otherwise the value is the number of rows still
                // allowed: for example, 1000 allowed minus 400 stored gives 600. Exactly 0 left is
                // passed as -1, so it does not match the 0 that registered copies use.
                int demoRowsLimit = 0;
                if (!Registration.Registered)
                {
                    demoRowsLimit = Registration.DemoRowsLimit() - dataSourceSvc.GetRawDataCount();
                    if (demoRowsLimit == 0)
                    {
                        demoRowsLimit = -1;
                    }

                }
                Engine.ImportSource(sourceData, reader, demoRowsLimit);

                OnSourceChanged(EventArgs.Empty);
            }
        }

        public static void UpdateMasterData(Guid masterDataId, DataSource source)
        {
            Engine.ImportMasterData(source, masterDataId);
        }

        /// <summary>
        /// Uses the same connection and table steps as ImportDataSource, but builds the source for
        /// standardization and disposes the reader before the field selector opens. Returns false
        /// when the user cancels any step.
        /// </summary>
        public static bool ImportMasterData(SourceDb sourceDbType)
        {
            DataSource sourceData;
            var connStr = GetConnectionString(sourceDbType, false);
            var reader = GetReader(sourceDbType, connStr);

            try
            {
                if (!SelectTableAndEditSql(reader, connStr, sourceDbType))
                {
                    return false;
                }

                sourceData = Storage.CreateDataSource(reader, connStr, SourceTargets.ForStandatize);
            }
            finally
            {
                (reader as IDisposable)?.Dispose();
            }

            using (var selector = new ImportSourceFieldSelector())
            {
                selector.Source = sourceData;
                if (selector.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }

                Engine.ImportMasterData(selector.Source);
            }

            OnSourceChanged(EventArgs.Empty);
            return true;
        }

        public static void Create()
        {

        }

        /// <summary>
        /// Builds a canonical text from all rule data and the categorization settings, then stores
        /// its MD5 hash for the project, session and user, and in Session.Current.RuleHash. Keys
        /// and rules are sorted first, so equal rules give equal hashes whatever the dictionary
        /// order.
        /// </summary>
        public static void UpdateHashForRules()
        {
            if (AnalyzeRules == null)
                return;
            var sb = new StringBuilder();
            foreach (var ruleSet in
                    AnalyzeRules.Keys.OrderBy(rule => rule))
            {
                // Example: rule set "A" with one rule on property Color, weight 5, required and
                // not excluded gives "_A:" followed by "<definition id>->Color-5-True-False,".
                sb.Append($"_{ruleSet}:");

                AnalyzeRules[ruleSet].RulesWithExpression
                    .OrderBy(d => d.DefinitionName)
                    .ThenBy(p => p.PropertyName)
                    .ThenBy(w => w.PropertyWeight)
                    .ToList()

                    .ForEach(rule => sb.Append($"{rule.DefinitionId}->{rule.PropertyName}-{rule.PropertyWeight}-{rule.IsRequired}-{rule.IsExclude},"));
            }

            sb.Append($"{BrivoRia.Core.Settings.AnalyseSettings.Current.GetCurrentSettingsForCategorizationHash()}");
            var hash = CryptoUtils.GetMd5Hash(sb.ToString());
            // Needs a current project and a logged-in user. The hash is written to the database
            // before it is stored in the session.
            DataContext.UpdateProjectState(Session.Current.CurrentProject.Id, Session.Current.SessionId, Session.Current.User.Id, hash);
            Session.Current.RuleHash = hash;
        }

        /// <summary>
        /// Connects, optionally updates the schema, then logs in. Failing to connect exits the
        /// application. A failed login lets the user pick another database, which calls this method
        /// again with connectToAnotherDB set so the saved connection is not reused.
        /// </summary>
        public static void TryLogInUser(bool withActual, bool connectToAnotherDB)
        {
            if (!TryConnectToDataBase(connectToAnotherDB) || string.IsNullOrEmpty(Session.Current.Connection.ConnectionString))
            {
                // Application.Exit does not end this method, so it returns straight after the
                // call.
                Application.Exit(new System.ComponentModel.CancelEventArgs(true));
                return;
            }

            if (withActual)
            {
                try
                {
                    // A SqlException from the schema update is shown in the error form. Abort
                    // exits; any other choice goes on to the login with the schema as it is.
                    CreateActualDB(Session.Current.Connection.ConnectionString);
                }
                catch (System.Data.SqlClient.SqlException e)
                {
                    using (var errorHandler = new ErrorHandlerForm())
                    {
                        errorHandler.SetException(e, "Can't update the database structure. Try cleaning up the database.");
                        if (errorHandler.ShowDialog() == DialogResult.Abort)
                        {
                            Application.Exit(new System.ComponentModel.CancelEventArgs(true));
                        }
                    }
                }
            }

            if (!LogInUser())
            {
                if (System.Windows.Forms.MessageBox.Show("Do you need to select another database?", "Warning",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    TryLogInUser(withActual, true);
                }
                else
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Like TryLogInUser, but it always shows the connection dialog, prefilled with the current
        /// connection string, and simply returns when the user cancels. A call that gets past the
        /// dialog assigns a new SessionId at its end.
        /// </summary>
        public static void ChangeDatabase()
        {
            if (!TryConnectToDataBase(true, Session.Current.Connection?.ConnectionString))
                return;

            try
            {
                CreateActualDB(Session.Current.Connection.ConnectionString);
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                using (var errorHandler = new ErrorHandlerForm())
                {
                    errorHandler.SetException(e, "Can't update the database structure. Try cleaning up the database.");
                    if (errorHandler.ShowDialog() == DialogResult.Abort)
                    {
                        Application.Exit(new System.ComponentModel.CancelEventArgs(true));
                    }
                }
            }

            if (!LogInUser())
            {
                if (System.Windows.Forms.MessageBox.Show("Do you need to select another database?", "Warning",
                           MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ChangeDatabase();
                }
                else
                {
                    Application.Exit();
                }
            }

            Session.Current.SessionId = Guid.NewGuid();
        }

        /// <summary>
        /// When the database has no users, the first account must be created as an admin, and its
        /// password is stored as an MD5 hash. Remembered credentials are then tried silently; a
        /// SecurityException from them falls through to the login dialog.
        /// </summary>
        public static bool LogInUser()
        {
            var isLoggedIn = false;

            using (var service = ServiceFactory.CreateSecurityService())
            {
                if (!service.IsAnyUserExists())
                {
                    using (var form = new AddNewUserDialog())
                    {
                        form.CreateOnlyAdmin = true;
                        if (form.ShowDialog(Program.MainForm) != DialogResult.OK)
                        {
                            return false;
                        }

                        service.AddUser(form.User, CryptoUtils.GetMd5Hash(form.Password));
                    }
                }

                if (Settings.Default.RememberLoggedUser && !string.IsNullOrEmpty(CommonSettings.Default.UserLogin) && !string.IsNullOrEmpty(CommonSettings.Default.UserPassword))
                {
                    try
                    {
                        // The remembered password is stored as Base64 text of protected bytes, so
                        // it is decoded and unprotected before use. Login stores it the reverse
                        // way.
                        service.Login(
                            CommonSettings.Default.UserLogin,
                            CryptoUtils.UnprotectASCIIString(Convert.FromBase64String(CommonSettings.Default.UserPassword)),
                            Session.Current);
                        isLoggedIn = true;
                    }
                    catch (SecurityException)
                    {

                    }
                }
            }
            isLoggedIn = Login(isLoggedIn);

            return isLoggedIn;
        }

        /// <summary>
        /// Shows the login dialog until a login succeeds or the user cancels, and returns at once
        /// when isLoggedIn is already true. With restorePassword false, the password field stays
        /// empty even when credentials are remembered.
        /// </summary>
        public static bool Login(bool isLoggedIn, bool restorePassword = true)
        {
            while (!isLoggedIn)
            {
                using (var form = new Dialogs.LoginDialog())
                {
                    form.RememberMe = Settings.Default.RememberLoggedUser;
                    if (form.RememberMe)
                    {
                        form.UserName = CommonSettings.Default.UserLogin;

                        if (restorePassword && !string.IsNullOrWhiteSpace(CommonSettings.Default.UserPassword))
                        {
                            form.Password = CryptoUtils.UnprotectASCIIString(Convert.FromBase64String(
                                CommonSettings.Default.UserPassword));
                        }
                    }

                    form.DbServer = CommonSettings.Default.DataSource;
                    form.DbName = CommonSettings.Default.Catalog;

                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        // Settings are saved before the login attempt, so the chosen RememberMe
                        // state and any credentials persist even when this attempt fails.
                        Settings.Default.RememberLoggedUser = form.RememberMe;
                        if (form.RememberMe)
                        {
                            CommonSettings.Default.UserLogin = form.UserName;
                            CommonSettings.Default.UserPassword =
                                Convert.ToBase64String(CryptoUtils.ProtectASCIIString(form.Password));
                        }

                        Settings.Default.Save();
                        CommonSettings.Default.Save();

                        using (var service = ServiceFactory.CreateSecurityService())
                        {
                            try
                            {
                                service.Login(
                                    form.UserName,
                                    form.Password,
                                    Session.Current);

                                isLoggedIn = true;
                                break;
                            }
                            catch (SecurityException)
                            {
                                XtraMessageBox.Show(
                                    "Login failed. A combination of user name and password does not exist.", "Error",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }

            return isLoggedIn;
        }

        /// <summary>
        /// Asks the user for a connection of the given source type and returns what GetReader
        /// expects. That is a connection string for database types, a serialized
        /// CsvConnectionString for CSV, and a file path for file types. Returns null on cancel and
        /// for types without a case here, such as Mysql.
        /// </summary>
        public static string GetConnectionString(SourceDb sourceDB, bool isExport)
        {
            switch (sourceDB)
            {
                case SourceDb.SqlServer:
                    {
                        var newSqlDatabaseForm = new SqlCForm
                        {
                            IsExport = isExport
                        };
                        string connectionString = null;
                        if (newSqlDatabaseForm.ShowDialog() == DialogResult.OK)
                        {
                            connectionString = newSqlDatabaseForm.ConnectionString;
                        }
                        return connectionString;
                    }

                case SourceDb.Odbc:
                    {
                        var odbcVisualConnectionStringBuilder = new DataMatch.Connectors.OdbcVisualConnectionStringBuilder();
                        if (odbcVisualConnectionStringBuilder.ShowDialog() == DialogResult.OK)
                        {
                            return odbcVisualConnectionStringBuilder.ConnectionString;
                        }
                    }
                    break;
                case SourceDb.OleUniversal:
                    {
                        // The wizard takes the main window handle cast to int.
                        var xtraFormOleDBWizard = new OleUniversal((int)Program.MainForm.Handle);
                        if (xtraFormOleDBWizard.GetConnectionString((int)Program.MainForm.Handle))
                        {
                            return xtraFormOleDBWizard.connection.ConnectionString;
                        }
                    }
                    break;
                case SourceDb.CSV:
                    {
                        using (var form = new DataMatch.Connectors.CsvConnectorXtraForm())
                        {
                            form.ForExport = isExport;
                            if (form.ShowDialog() == DialogResult.OK)
                            {
                                // All CSV options are packed into one string; GetReader parses it
                                // back and uses only the first character of each option.
                                return new CsvConnectionString
                                {
                                    FileName = form.FileName,
                                    HasHeaders = form.HasHeaders,
                                    Delimiter = form.Delimiter.ToString(),
                                    Quotation = form.Quotation.ToString(),
                                    Escape = form.Escape.ToString(),
                                    Comment = form.Comment.ToString(),
                                    EncodingName = form.EncodingName
                                }.ToString();
                            }
                        }
                    }
                    break;
                case SourceDb.Excel:
                    return GetFieldName("*.xls", "Excel 97-2003 files ", isExport);
                case SourceDb.Excel2007:
                    return GetFieldName("*.xlsx", "Excel 2007 files ", isExport);
                case SourceDb.FixedWidthTextFile:
                    return GetFieldName("*.*", "Fixed width text files", isExport);
                case SourceDb.XML:
                    return GetFieldName("*.xml", "Single xml file", isExport);
                // Both Access types share one dialog; GetReader then picks the reader from the
                // file extension.
                case SourceDb.Access:
                case SourceDb.Access2007:
                    return GetFieldName("*.mdb;*.accdb", "Access 97-2003 and Access 2007 files", isExport);
                case SourceDb.DBase:
                    return GetFieldName("*.dbf", "DBase files", isExport);
                case SourceDb.JSON:
                    return GetFieldName("*.json", "Single JSON file", isExport);
            }

            return null;
        }

        /// <summary>
        /// Returns null for a null or empty connection string, so a cancelled connection dialog
        /// flows on as a null reader. Source types without a case throw NotSupportedException.
        /// </summary>
        public static IReader GetReader(SourceDb sourceDB, string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
                return null;

            switch (sourceDB)
            {
                case SourceDb.SqlServer:
                    {
                        var reader = new SqlDbHelper(connectionString);
                        var conf = reader.GetConfiguration();
                        // SQL Server readers use the dbo schema, while the MySQL and ODBC readers
                        // use an empty schema name.
                        conf.SchemaName = "dbo";
                        reader.SetConfiguration(conf);

                        return reader;
                    }

                case SourceDb.Mysql:
                    {
                        var reader = new MysqlDbHelper(connectionString);
                        var conf = reader.GetConfiguration();
                        conf.SchemaName = "";
                        reader.SetConfiguration(conf);

                        return reader;
                    }

                case SourceDb.Odbc:
                    {
                        var reader = new OdbcHelper(connectionString);
                        var conf = reader.GetConfiguration();
                        conf.SchemaName = "";
                        reader.SetConfiguration(conf);

                        return reader;
                    }

                case SourceDb.OleUniversal:
                    return new OleUniversal(connectionString);

                case SourceDb.CSV:
                    {
                        var csvInfo = new CsvConnectionString(connectionString);
                        // Only the first character of each CSV option is used, so an empty option
                        // string throws IndexOutOfRangeException.
                        return new Text(csvInfo.FileName, csvInfo.HasHeaders, csvInfo.Delimiter[0],
                            csvInfo.Quotation[0],
                            csvInfo.Escape[0],
                            csvInfo.Comment[0],
                            csvInfo.Encoding);
                    }

                case SourceDb.Excel:
                    return new Excel(connectionString);

                case SourceDb.Excel2007:
                    return new Excel2007(connectionString);

                case SourceDb.FixedWidthTextFile:
                    return new FixedWidthText(connectionString);

                case SourceDb.Access:
                case SourceDb.Access2007:
                    {
                        // Path.GetExtension includes the dot and keeps the case, so only
                        // lower-case .mdb and .accdb are accepted. For example, .MDB throws
                        // NotSupportedException.
                        var extension = Path.GetExtension(connectionString);
                        switch (extension)
                        {
                            case ".mdb":
                                return new Access(connectionString, "");
                            case ".accdb":
                                return new Access2007(connectionString, "");
                            default:
                                throw new NotSupportedException(extension);
                        }
                    }

                case SourceDb.DBase:
                    return new DBase(connectionString);
                default:
                    throw new NotSupportedException("sourceDB");
            }
        }

        public static bool NeedProcessOutput { get; set; }

        public static void ProcessOutput()
        {
            // Runs output processing for the current format, loading that format through
            // CurrentFormat first if needed.
            engine.ProcessOutput(Storage, CurrentFormat.Id);
        }

        public static void ExportToXML(string directory, Guid projectId)
        {
            Engine.ExportToXML(directory, projectId);
        }

        public static void ExportToXML(string directory, Guid projectId, List<Guid> definitions)
        {
            Engine.ExportToXML(directory, projectId, definitions);
        }

        public static void ImportFromXML(string directory)
        {
            Engine.ImportFromXML(directory);
        }

        public static void Export(SourceDb dbType, string connectionString, string tableName, DataTable standardedData)
        {
            // The data is handed over through Storage.StandardedData, and the export then runs on
            // Storage.
            Storage.StandardedData = standardedData;
            Engine.ProcessExport(Storage, dbType, connectionString, tableName);
        }

        public static void DataFiltering(Filter valueFilter)
        {
            Engine.DataFiltering(Storage, valueFilter);
        }

        public static void CalculateStatistics()
        {
            Engine.CalculateStatistics(Storage);
        }

        public static void CancelStatisticCalculation()
        {
            // Cancels by task name, so the text must match the name the engine gives the
            // statistics task.
            Engine.CancelTask("Calculate categories");
        }

        public static void MergeHierarchy(SortedDictionary<string, IHierarchyNode> hierarchy)
        {
            Engine.MergeHierarchy(hierarchy);
        }

        public static void GenerateHierarchy(DataSource dataSource, List<SourceElement> gridSource, DefinitionNode rootNode)
        {
            Engine.GenerateHierarchy(dataSource, gridSource, rootNode);
        }

        public static void RemoveAllCategories(bool removeRules)
        {
            Engine.RemoveAllCategoriesTask(removeRules);
        }

        /// <summary>
        /// Wraps ProcessStandards in a task group named Auto process data and accepts the group
        /// before it is disposed.
        /// </summary>
        public static void ProcessAll()
        {
            using (var taskGroup = Engine.TaskGroupInitiator("Auto process data"))
            {
                Engine.ProcessStandards(Storage);
                Engine.AcceptTaskGroup();
            }
        }

        public static void ApproveAll(List<RawData> data)
        {
            // Rows without a best definition are left out.
            Engine.ApproveAll(data.Where(rd => rd.BestDefinitionId != null).ToList());
        }

        public static void DisapproveAll(List<Guid> itemIds)
        {
            Engine.DisapproveAll(itemIds);
        }

        public static void SaveMatchedAttributes(Guid bestDefinitionId)
        {
            Engine.SaveMatchedAttributes(bestDefinitionId);
        }

        /// <summary>
        /// Refreshes the relation list of each attribute of the definition from the database,
        /// taking every relation in which the attribute is either the general or the dependent
        /// side. The definition must be in DefinitionsInfo, or a KeyNotFoundException is thrown.
        /// </summary>
        public static void ReloadPropertyDefinitionRelations(Guid definitionId)
        {
            using (var defSvc = ServiceFactory.CreateDefinitionService())
            {
                foreach (var prop in DefinitionsInfo[definitionId].Attributes.Values)
                {
                    prop.RelationList = DataContext.PropertyDefinitionRelations.Where(i => i.GeneralPropertyId == prop.Id || i.DependentPropertyId == prop.Id).Select(r =>
                                                        new Core.Entities.PropertyDefinitionRelation(r.GeneralPropertyId, r.DependentPropertyId)).ToList();
                }
            }
        }

        public static void ReloadDefinitionInfo()
        {
            using (var service = ServiceFactory.CreateDefinitionService())
            {
                DefinitionsInfo = service.GetDefinitionsInfo();
            }
        }

        /// <summary>
        /// Adds or replaces one definition in the cache, and adds it to DefinitionList when no row
        /// there has its id. A null result from the service changes nothing, and new list rows are
        /// always marked enabled. Reading either cache here first loads it in full if it is empty.
        /// </summary>
        public static void ReloadDefinitionInfoById(Guid definitionId)
        {
            using (var service = ServiceFactory.CreateDefinitionService())
            {
                var definitionInfo = service.GetDefinitionInfo(definitionId);
                if (definitionInfo != null)
                {
                    if (DefinitionsInfo.ContainsKey(definitionId))
                    {
                        DefinitionsInfo[definitionId] = definitionInfo;
                    }
                    else
                    {
                        DefinitionsInfo.Add(definitionId, definitionInfo);
                    }

                    if (!DefinitionList.Any(d => d.RealId == definitionInfo.DefinitionId))
                    {
                        DefinitionList.Add(
                            new HierarchyTreeListItem
                            {
                                ID = definitionInfo.DefinitionId,
                                ParentID = definitionInfo.ParentDefinitionId,
                                RealId = definitionInfo.DefinitionId,
                                ItemType = NodeType.Definition,
                                Name = definitionInfo.DefinitionName,
                                RealParentId = definitionInfo.ParentDefinitionId ?? Guid.Empty,
                                IsDisabled = false
                            }
                        );
                    }
                }
            }
        }

        /// <summary>
        /// Loads rules only when none are cached and a project is open. Regexp, exact and special
        /// rules are merged and filtered to the current project, and to RuleFilter when it is set.
        /// The rules service then groups them using freshly reloaded definition info, and assigning
        /// AnalyzeRules recomputes and stores the rule hash.
        /// </summary>
        public static void ReloadRules()
        {
            List<StandardizationRule> rulesList = null;
            List<StandardizationRule> allRegexpRules = null;
            List<StandardizationRule> regexpRules = null;
            if (AnalyzeRules == null && Session.Current.CurrentProject != null)
            {
                using (var rulesSvc = ServiceFactory.CreateRulesService())
                {
                    using (var regexpSvc = ServiceFactory.CreateRegexpService())
                    {
                        allRegexpRules = new List<StandardizationRule>();
                        regexpRules = rulesSvc.GetRegexpRules();
                        // The regexp tree is built from the regexp rules alone, before the other
                        // kinds are merged in.
                        regexpTreeForParent = regexpSvc.GetRegexpTreeForParentRegexp(regexpRules);
                        allRegexpRules.AddRange(regexpRules);
                        allRegexpRules.AddRange(rulesSvc.GetExactRules());
                        allRegexpRules.AddRange(rulesSvc.GetSpecialRules());

                        if (RuleFilter == null)
                        {
                            rulesList = allRegexpRules.ToList().Where(r => r.ProjectId == Session.Current.CurrentProject.Id).ToList();
                        }
                        else
                        {
                            // The two RuleFilter checks are separate: a rule passes when its
                            // property id equals the RealId of some entry and its definition id
                            // equals the RealParentId of some entry, not necessarily the same one.
                            rulesList =
                                allRegexpRules.ToList().Where(
                                    r => (RuleFilter.Select(i => i.RealId).Contains(r.PropertyId) &&
                                          RuleFilter.Select(i => i.RealParentId).Contains(r.DefinitionId) &&
                                          r.ProjectId == Session.Current.CurrentProject.Id)).ToList();
                        }

                        ReloadDefinitionInfo();
                        AnalyzeRules = rulesSvc.GetRulesDictionary(rulesList, DefinitionsInfo, true);
                    }
                }
            }
        }

        public static bool NeedEasyCategorizationReload = true;

        /// <summary>
        /// Schedules a categorization of rawDatas instead of running it. Each call disposes any
        /// pending timer and starts a new one-shot 50 ms timer, so quick repeated calls collapse
        /// into the last one. When the timer fires on a pool thread, any running categorization is
        /// cancelled and waited for, then a new one starts, and its progress and completion arrive
        /// in RecalsScoreAsync.
        /// </summary>
        public static void RecalculateScores(RawDataCollection rawDatas, bool calculateMatchedText, bool approve, bool skipCheckActualDefinition)
        {
            if (rawDatas == null) return;

            definitionCalculatorTimer?.Dispose();

            if (projectCategorizationSettings == null)
                projectCategorizationSettings = new BrivoRia.Analysis.Objects.CategorizationSettings();
            // In easy categorization mode the rules are not loaded up front; the timer body still
            // loads them when AnalyzeRules is null.
            if (!BrivoRia.Core.Settings.AnalyseSettings.Current.EasyCategorization && AnalyzeRules == null && Session.Current.CurrentProject != null)
            {
                ReloadRules();
            }

            // A due time of 50 ms and a period of -1 (Timeout.Infinite) make the timer fire only
            // once.
            definitionCalculatorTimer = new System.Threading.Timer((state) =>
                {
                    // If another callback holds syncTimerObj for longer than 10 ms, this one
                    // returns without doing anything, so that request is dropped.
                    if (Monitor.TryEnter(syncTimerObj, 10))
                    {
                        try
                        {
                            definitionCalculatorTimer?.Dispose();
                            definitionCalculatorTimer = null;

                            // Cancel, the wait on the handle and EndAnalyzeAsync run in this order
                            // on the old categorizer before it is replaced.
                            if (asyncOperation != null)
                            {
                                asyncOperation.Cancel();
                                asyncOperation.AsyncWaitHandle.WaitOne();
                                categorizer.EndAnalyzeAsync();
                            }

                            var count = 0;
                            // Creating the categorizer and starting the analysis are tried up to
                            // three times, 5 ms apart, when they throw
                            // DefinitionCalculatingException. The third failure is rethrown on the
                            // timer thread.
                            while (count < 3)
                            {
                                try
                                {
                                    categorizer = BaseCategorizer.CreateCategorizer();
                                    if (AnalyzeRules == null)
                                        ReloadRules();

                                    // Rows scored under a different rule hash lose their actual
                                    // flag. Example: a row with IsDefinitionActual true and
                                    // RuleHash X, while the session hash is Y, becomes false; a
                                    // row that is already false stays false.
                                    rawDatas.ForEach(i =>
                                        i.IsDefinitionActual = i.IsDefinitionActual &&
                                            i.RuleHash == Session.Current.RuleHash);

                                    asyncOperation = categorizer.BeginAnalyzeAsync(rawDatas, AnalyzeRules, calculateMatchedText, RecalsScoreAsync, projectCategorizationSettings, regexpTreeForParent, DefinitionsInfo, approve: approve, runValueModifier: true, skipCheckActualDefinition: skipCheckActualDefinition, saveStandardValue: true);
                                    break;
                                }
                                catch (DefinitionCalculatingException)
                                {
                                    count++;
                                    if (count >= 3)
                                    {
                                        throw;
                                    }
                                    Thread.Sleep(5);
                                }
                            }
                        }
                        finally
                        {
                            Monitor.Exit(syncTimerObj);
                        }
                    }
                }, null, 50, -1);
        }

        public static void GenerateStandardizationRules()
        {
            Engine.GenerateStandardizationRules();
        }

        public static void CancelProcessOutput()
        {
            Engine.CancelTask("Processing output");
        }

        public static void AutoAssign()
        {
            Engine.AutoAssign(CurrentFormat.Id);
        }

        public static void AddNewWord(Guid propertyId, Guid definitionId, List<string> word, List<string> wordVariations)
        {
            Engine.AddNewWord(propertyId, definitionId, word, wordVariations);
        }

        public static void AddExistingWord(Guid propertyId, Guid definitionId, List<Guid> wordsToAddIds, List<Guid> wordsToRemoveIds)
        {
            Engine.AddExistingWord(propertyId, definitionId, wordsToAddIds, wordsToRemoveIds);
        }

        /// <summary>
        /// Runs inside a task group with the same name as the case in engine_TaskFinished, so its
        /// completion raises OnNewWordAdded and clears the caches. Duplicate words are removed with
        /// ordinal comparison, and AddNewWordList fills ids, which are then linked to the
        /// attribute.
        /// </summary>
        public static void AddNewWords(Guid propertyId, Guid definitionId, List<string> wordsToAdd, WordVariationGenerationOptions options)
        {
            using (var taskGroup = Engine.TaskGroupInitiator("Add a package of words to attribute task group"))
            {
                wordsToAdd = wordsToAdd.Distinct().ToList();
                var ids = new List<Guid>();
                Engine.AddNewWordList(wordsToAdd, ids, options);
                AddExistingWord(propertyId, definitionId, ids, new List<Guid>());
                Engine.AcceptTaskGroup();
            }
        }

        /// <summary>
        /// Looks up the ids of the given words in the current project and unlinks them through
        /// AddExistingWord with an empty add list. Only words that the service finds are removed.
        /// </summary>
        public static void RemoveWords(Guid propertyId, Guid definitionId, List<string> wordsToRemove)
        {
            using (var service = ServiceFactory.CreateVocabularyService())
            {
                var projectId = Session.Current.CurrentProject.Id;
                var wordsToRemoveIds = service.GetExistedWords(projectId, wordsToRemove).Select(w => w.Id).Distinct()
                    .ToList();

                AddExistingWord(propertyId, definitionId, new List<Guid>(), wordsToRemoveIds);
            }
        }

        public static void RemoveWord(Guid propertyId, Guid definitionId, Guid? wordId)
        {
            Engine.RemoveWord(propertyId, definitionId, wordId);
        }

        public static void AddNewRegexp(Guid propertyId, Guid definitionId, Guid regexpId)
        {
            Engine.AddNewRegexp(propertyId, definitionId, regexpId);
        }

        public static void AddExistingRegexp(Guid propertyId, Guid definitionId, List<Guid> regexpsToAddIds, List<Guid> regexpsToRemoveIds)
        {
            Engine.AddExistingRegexp(propertyId, definitionId, regexpsToAddIds, regexpsToRemoveIds);
        }

        public static void RemoveRegexp(Guid propertyId, Guid definitionId, Guid regexpId)
        {
            Engine.RemoveRegexp(propertyId, definitionId, regexpId);
        }

        public static void SendSourceChangedEvent()
        {
            OnSourceChanged(EventArgs.Empty);
        }

        public static void SendHierarchyChangedEvent()
        {
            OnHierarchyChanged(EventArgs.Empty);
        }

        public static void SendRecalcHierarchyEvent()
        {
            // Goes through DoOnRecalcHierarchy, which clears the rules before raising the event.
            DoOnRecalcHierarchy(EventArgs.Empty);
        }

        /// <summary>
        /// Shows a wait form while the database is created and, when applyUpdates is true, updated
        /// to the latest version. It returns true or throws, and the wait form closes either way.
        /// The builder passed in comes back with InitialCatalog set to master.
        /// </summary>
        public static bool CreateDataBase(System.Data.SqlClient.SqlConnectionStringBuilder connection, bool applyUpdates = true)
        {
            using (new WaitCursor())
            {
                try
                {
                    SplashScreenManager.ShowDefaultWaitForm();
                    SplashScreenManager.Default.SetWaitFormCaption("Creating Database");
                    CreateActualDB(connection, applyUpdates);
                    OnNeedRefreshData(EventArgs.Empty);
                    return true;
                }
                finally
                {
                    SplashScreenManager.CloseDefaultWaitForm();
                }
            }
        }

        public static bool ExportVocabulary(string pathToExport, string category = "<All>")
        {
            // The default category "<All>" is passed straight to the service.
            using (new WaitCursor())
            {
                using (var service = ServiceFactory.CreateVocabularyService())
                {
                    return service.ExportVocabulary(pathToExport, category);
                }
            }
        }

        /// <summary>
        /// Reads one entry per line: category, word, then any variations, separated by the
        /// dictionary separator constant. Returns false when the file is missing or any error
        /// occurs, after logging the error; rows written before the error stay written.
        /// </summary>
        public static bool ImportVocabulary(string file)
        {
            using (new WaitCursor())
            {
                try
                {
                    if (!File.Exists(file))
                        return false;

                    var strings = File.ReadAllLines(file);

                    using (var service = ServiceFactory.CreateVocabularyService(false))
                    {
                        foreach (var row in strings)
                        {
                            // Example: a line whose columns are empty, red, crimson and scarlet
                            // gives no category, the word red and two variations. A line with
                            // fewer than two columns is skipped.
                            var columns = row.Split(new[] { BusinessLayer.Constants.WORD_VARIATIONS_DICTIONARY_SEPARATOR }, StringSplitOptions.None);

                            if (columns.Length >= 2)
                            {
                                var category = string.IsNullOrWhiteSpace(columns[0]) ? null : columns[0].Trim();
                                var word = columns[1];
                                var variations = columns.ToList();
                                variations.RemoveRange(0, 2);

                                service.UpdateWordVariations(null, null, null, word, null, category, variations);
                                // The rules cache is cleared after each imported row, so the next
                                // recalculation reloads the rules.
                                ResetAnalyzeRules();
                            }
                        }
                    }

                    return true;
                }
                catch (Exception e)
                {
                    log.Error(e);
                    return false;
                }
            }
        }

        public static void Compress()
        {
            Engine.Compress(Storage);
        }

        /// <summary>
        /// Wraps the table in a reader and attaches it to a new data source of the match project,
        /// then loads it. The source is registered both in matchDefinitionSources and in DMProject.
        /// Then the multi-source match option is refreshed, SourceChanged is raised and the engine
        /// is told.
        /// </summary>
        public static void SendToDefinitionMatch(DataTable dataTable, StandardizationInfo standardInfo, Guid? currentStandardId)
        {
            var sourceDescription = $"{standardInfo.CreateDate} - {standardInfo.FormatName}";
            var sourceName = standardInfo.OutputName;
            dataTable.TableName = sourceName;
            // A project without a data-sets table is replaced by a fresh one before the source is
            // created.
            if (DMProject.DataSetsTable == null)
            {
                dataMatchProject = new DataMatch.Project();
            }
            var dMDataSource = new DMDataSource(DMProject);
            var gardeLioReader = new DataTableGardeLioReader(dataTable);
            dMDataSource.InputGardeLioReader = gardeLioReader;
            var masterDataSource = DMProject.GetMasterDataSource();
            // The reader's data source id is 0 when the project has no master source yet, and -1
            // otherwise.
            dMDataSource.InputGardeLioReader.DataSourceId = masterDataSource == null ? 0 : -1;
            matchDefinitionSources.Add(dMDataSource);
            dMDataSource.DataFormatter = new DataFormatter(DMProject, dMDataSource.FieldFormatMappersList,
                gardeLioReader);
            dMDataSource.LoadData();
            dMDataSource.ShortDescription = sourceDescription;
            dMDataSource.OutputStandardId = currentStandardId ?? Guid.Empty;
            dMDataSource.OutputName = sourceName;
            DMProject.Add(dMDataSource);
            // Refreshed after the source is added, so the option takes the new source into
            // account.
            GardeLio.DataMatch.DataMatch.GlobalMatchOptions.Current.CanUseMultiDataSourceMatch =
                DMProject.CanUseMultiDataSourceMatch();
            OnSourceChanged(EventArgs.Empty);
            Engine.SendToDefinitionMatch();
        }

        /// <summary>
        /// Batch form of SendToDefinitionMatch for stored standardizations: each table is loaded
        /// from the output-column service. Every id must have an entry in standardInfoDescriptions,
        /// or a KeyNotFoundException stops the loop. The option update, the event and the engine
        /// call each happen once, after all sources are added.
        /// </summary>
        public static void SendToDefinitionMatches(List<Guid> standardsId,
            Dictionary<Guid, StandardizationHistoryInfo> standardInfoDescriptions)
        {
            using (var outputColumnSvc = ServiceFactory.CreateOutputColumnService())
            {
                foreach (var standardId in standardsId)
                {
                    var dataTable = outputColumnSvc.GetStandardizationDataTable(standardId);
                    var standardInfo = standardInfoDescriptions[standardId].StandardInfo;
                    var sourceDescription = $"{standardInfo.CreateDate} - {standardInfo.FormatName}";
                    var sourceName = standardInfo.OutputName;
                    dataTable.TableName = sourceName;
                    var dmDataSource = new DMDataSource(DMProject);
                    var gardeLioReader = new DataTableGardeLioReader(dataTable);
                    dmDataSource.InputGardeLioReader = gardeLioReader;
                    var masterDataSource = DMProject.GetMasterDataSource();
                    dmDataSource.InputGardeLioReader.DataSourceId = masterDataSource == null ? 0 : -1;
                    dmDataSource.ShortDescription = sourceDescription;
                    dmDataSource.OutputStandardId = standardId;
                    dmDataSource.OutputName = sourceName;
                    matchDefinitionSources.Add(dmDataSource);
                    dmDataSource.DataFormatter = new DataFormatter(DMProject, dmDataSource.FieldFormatMappersList,
                        gardeLioReader);
                    dmDataSource.LoadData();
                    DMProject.Add(dmDataSource);
                }
            }
            GardeLio.DataMatch.DataMatch.GlobalMatchOptions.Current.CanUseMultiDataSourceMatch =
                DMProject.CanUseMultiDataSourceMatch();
            OnSourceChanged(EventArgs.Empty);
            Engine.SendToDefinitionMatch();
        }
        #region private

        /// <summary>
        /// First tries the saved server and catalog unless connectToAnotherDB is set, then falls
        /// back to a connection dialog that loops until a usable database is chosen or the user
        /// cancels. The database version decides the outcome: 2.7 databases can be migrated, 3.0
        /// databases are refused with a message, and 3.1 or other versions are accepted.
        /// </summary>
        public static bool TryConnectToDataBase(bool connectToAnotherDB, string connectionString = null)
        {
            // Switches the UI to the dashboard before any connection change.
            SwitchToDashboard();

            if (!string.IsNullOrEmpty(CommonSettings.Default.DataSource)
                && !string.IsNullOrEmpty(CommonSettings.Default.Catalog) && !connectToAnotherDB)
            {
                // connectionString is replaced by the one built from the saved settings, so if
                // this attempt fails the dialog below opens prefilled with it.
                connectionString = Core.Paths.GetSimpleConnectionString();
                if (IsSqlDataBaseExists(connectionString))
                {
                    string errorMessage;
                    var dbVersion = SqlUtils.GetDbVersion(connectionString, out errorMessage);
                    switch (dbVersion)
                    {
                        // A declined or failed migration falls through to the dialog, and so does
                        // a refused 3.0 database.
                        case Core.Utils.DbVersion.Pm2_7:
                            if (
                                MigrateToNewProject(new DbConnectionData(CommonSettings.Default.DataSource,
                                                                         CommonSettings.Default.Catalog,
                                                                         CommonSettings.Default.DbUserId,
                                                                         CommonSettings.Default.DbPassword,
                                                                         CommonSettings.Default.UseWindowsAuthentication)))
                            {
                                return true;
                            }
                            break;
                        case Core.Utils.DbVersion.Pm3_0:
                            {
                                MessageBox.Show(Program.MainForm,
                                                Pm3_0NotSupportedMessage,
                                                "Database selector");
                            }
                            break;
                        case Core.Utils.DbVersion.Pm3_1:
                        case Core.Utils.DbVersion.PmOther:
                            // Only this branch sets the session connection from saved settings,
                            // and it saves nothing.
                            Session.Current.Connection = new DbConnectionData
                                                         {
                                                             ConnectionString = connectionString
                                                         };
                            return true;
                    }
                }
            }

            using (var lastConnect = new SqlCForm())
            {
                if (!string.IsNullOrEmpty(connectionString))
                {
                    lastConnect.ConnectionString = connectionString;
                }
                // Inside the loop a break leaves only the switch, so every case that does not
                // return reopens the dialog; only Cancel ends the loop and returns false.
                while (true)
                {
                    if (lastConnect.ShowDialog() != DialogResult.OK)
                    {
                        break;
                    }

                    string errorMessage;
                    var dbVersion = SqlUtils.GetDbVersion(lastConnect.ConnectionString, out errorMessage);
                    switch (dbVersion)
                    {
                        case Core.Utils.DbVersion.Pm2_7:
                            if (
                                !MigrateToNewProject(new DbConnectionData(lastConnect.ServerName,
                                                                          lastConnect.DatabaseName,
                                                                          lastConnect.DbUserId,
                                                                          lastConnect.Password,
                                                                          lastConnect.WindowsAuthentication)))
                            {
                                continue;
                            }
                            return true;
                        case Core.Utils.DbVersion.Pm3_0:
                            {
                                MessageBox.Show(Program.MainForm,
                                                Pm3_0NotSupportedMessage,
                                                "Database selector");
                            }
                            break;
                        case Core.Utils.DbVersion.Pm3_1:
                        case Core.Utils.DbVersion.PmOther:
                            // An accepted choice is saved to settings first, then checked again
                            // through the simple connection string built from those settings. A
                            // failed check shows a message and reopens the dialog.
                            CommonSettings.Default.DataSource = lastConnect.ServerName;
                            CommonSettings.Default.Catalog = lastConnect.DatabaseName;
                            CommonSettings.Default.DbUserId = lastConnect.DbUserId;
                            CommonSettings.Default.DbPassword = lastConnect.Password;
                            CommonSettings.Default.UseWindowsAuthentication = lastConnect.WindowsAuthentication;
                            CommonSettings.Default.Save();

                            if (IsSqlDataBaseExists(Core.Paths.GetSimpleConnectionString()))
                            {
                                Session.Current.Connection = new DbConnectionData(Core.Paths.GetSimpleConnectionString());
                                return true;
                            }
                            else
                            {
                                XtraMessageBox.Show("Can't connect to remote server", "Info", MessageBoxButtons.OK,
                                    MessageBoxIcon.Question);
                                continue;
                            }
                        // A database with no recognised version reopens the dialog, with a message
                        // shown only when an error text came back.
                        case Core.Utils.DbVersion.None:
                            {
                                if (!string.IsNullOrEmpty(errorMessage))
                                {
                                    MessageBox.Show(
                                        Program.MainForm,
                                        "Selected database is not supporting by Product Match. Please select another database",
                                        "DB Connection Error",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                                }
                            }
                            break;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Connect and create actual database
        /// </summary>
        /// <param name="connectionString"></param>
        public static void CreateActualDB(string connectionString)
        {
            // The handlers are attached only for this call and removed in finally. The wait form
            // opened first gets its progress text from Controller_AfterScriptApplying.
            var versionController = new MsSqlVersionController(connectionString);
            try
            {
                SplashScreenManager.ShowDefaultWaitForm();
                SplashScreenManager.Default.SetWaitFormCaption("Updating Database");
                versionController.BeforeScriptApplying += ControllerBeforeScriptApplying;
                versionController.AfterScriptApplying += Controller_AfterScriptApplying;
                versionController.UpdateDbIfNeeded();
                
            }
            finally
            {
                versionController.BeforeScriptApplying -= ControllerBeforeScriptApplying;
                versionController.AfterScriptApplying -= Controller_AfterScriptApplying;
                SplashScreenManager.CloseDefaultWaitForm();
            }
        }

        /// <summary>
        /// Connects to master to create the named catalog, then applies the update scripts to it
        /// when applyUpdates is true. The builder passed in is changed, and its InitialCatalog
        /// stays master after the call.
        /// </summary>
        public static void CreateActualDB(SqlConnectionStringBuilder connection, bool applyUpdates = true)
        {
            var initialCatalog = connection.InitialCatalog;
            connection.InitialCatalog = "master";
            var versionController = new MsSqlVersionController(connection.ConnectionString);
            try
            {
                versionController.BeforeScriptApplying += ControllerBeforeScriptApplying;
                versionController.AfterScriptApplying += Controller_AfterScriptApplying;
                versionController.CreateEmptyDb(initialCatalog);

                if (applyUpdates)
                {
                    versionController.UpdateDbIfNeeded(initialCatalog);
                }
            }
            finally
            {
                versionController.BeforeScriptApplying -= ControllerBeforeScriptApplying;
                versionController.AfterScriptApplying -= Controller_AfterScriptApplying;
            }
        }

        /// <summary>
        /// Progress text is set only while a wait form is visible. Example: script 3 of 12 gives
        /// (int)(100 * 3 / 12) = 25%, and a total of zero scripts gives 0% instead of dividing by
        /// zero.
        /// </summary>
        private static void Controller_AfterScriptApplying(object sender, AfterScriptApplyingEventArgs e)
        {
            if (SplashScreenManager.Default?.IsSplashFormVisible ?? false)
            {
                int progressValue = e.TotalScripts == 0 ? 0 : (int)(100d * e.ScriptIndex / e.TotalScripts);
                var message = string.Format("Updated DB to version: {0}.{1}Scripts applied: {2}/{3} ({4}%)",
                                        e.Version,
                                        Environment.NewLine,
                                        e.ScriptIndex,
                                        e.TotalScripts,
                                        progressValue);
                SplashScreenManager.Default.SetWaitFormDescription(message);
            }
        }

        public static void ProcessingDictionaryNumeric(List<ElementOfDictionary> resultList, List<RawData> rawData, DictionarySettings dictSettings, List<string> exceptionWord)
        {
            Engine.ProcessingDictionaryNumeric(resultList, rawData, dictSettings, exceptionWord);
        }

        public static void ProcessingDictionaryRegexp(List<ElementOfDictionary> resultList, List<RawData> rawData, DictionarySettings dictSettings, List<string> exceptionWord)
        {
            Engine.ProcessingDictionaryRegexp(resultList, rawData, dictSettings, exceptionWord);
        }

        #endregion

        /// <summary>
        /// Asks whether to migrate and runs the migration dialog into a new database. On success it
        /// saves the destination as the connection in settings and selects the migrated project.
        /// Returns false when the user declines or cancels.
        /// </summary>
        private static bool MigrateToNewProject(DbConnectionData sourceDbConnectionData)
        {
            var migrationComplete = false;
            if (
                MessageBox.Show(
                    "Selected database has version 2.7.x and it doesn't support by the application. Do you want to migrate the database to Product Match 3.0?",
                    "Database Migration", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                using (var dialog = new MigrationToolDialog())
                {
                    dialog.Initialize(MigrationMode.MigrateToNewDB, sourceDbConnectionData);
                    if (dialog.ShowDialog(Program.MainForm) == DialogResult.OK)
                    {
                        var destData = dialog.GetDestinationDbData();
                        // The destination becomes the saved connection, so later connects from
                        // settings open the migrated database.
                        CommonSettings.Default.DataSource = destData.ServerName;
                        CommonSettings.Default.Catalog = destData.DatabaseName;
                        CommonSettings.Default.DbUserId = destData.DbUserId;
                        CommonSettings.Default.DbPassword = destData.Password;
                        CommonSettings.Default.UseWindowsAuthentication = destData.WindowsAuthentication;
                        CommonSettings.Default.Save();
                        // The project list selects the migrated project: at start-up it opens on the
                        // last used project, in the main window it is refreshed now.
                        Settings.Default.LastUsedProjectId = dialog.MigratedProjectId.GetValueOrDefault();
                        Program.MainForm?.SelectProject(dialog.MigratedProjectId);

                        migrationComplete = true;
                    }
                }
            }

            return migrationComplete;
        }

        public static void ExportMatchResults(GridView tableToExport, SourceDb sourceDb, string connString,
                                              string tableName)
        {
            Engine.ExportMatchResults(tableToExport, sourceDb, connString, tableName);
        }
        public static void ProcessingDictionary(CustomDictionaryOfProject generateCustomDictionary)
        {
            Engine.ProcessingDictionary(generateCustomDictionary);
        }

        public static void RemoveDictionaryDataSets(int[] projectDictionaryDataSetId)
        {
            Engine.RemoveDictionaryDataSets(projectDictionaryDataSetId);
        }

        public static void RemoveDictionary(int projectDictionaryId)
        {
            Engine.RemoveDictionary(projectDictionaryId);
        }

        public static void LoadDictionary(CustomDictionaryOfProject generateCustomDictionary)
        {
            Engine.LoadDictionary(generateCustomDictionary);
        }

        /// <summary>
        /// After the user is saved, the session connection string is rebuilt from the current
        /// server, database and credentials, with this user's id as one of its inputs.
        /// </summary>
        public static void UpdateUserDetails(UserInfo user)
        {
            using (var securitySvc = ServiceFactory.CreateSecurityService())
            {
                securitySvc.UpdateUser(user);
                Session.Current.Connection.ConnectionString = ConnectionStringUtils.BuildConnectString(
                user.Id,
                Session.Current.Connection.ServerName,
                 Session.Current.Connection.DatabaseName,
                Session.Current.Connection.DbUserId,
                Session.Current.Connection.Password,
                3600,
                Session.Current.Connection.WindowsAuthentication);
            }
        }

        public static UserInfo GetCurrentUser()
        {
            using (var securitySvc = ServiceFactory.CreateSecurityService())
            {
                return securitySvc.GetUser(Session.Current.User.Id);
            }
        }

        public static List<vwProjectsUser> GetProjectsByUser(Guid userId)
        {
            using (var securitySvc = ServiceFactory.CreateSecurityService())
            {
                return securitySvc.GetProjectsByUser(userId);
            }
        }

        /// <summary>
        /// Logs off, asks for a new login on the same database without a schema update, then asks
        /// views to refresh.
        /// </summary>
        public static void LogOff()
        {
            Session.Current.LogOff();
            TryLogInUser(false, false);
            OnNeedRefreshData(EventArgs.Empty);
        }

        public static void RemoveUser(Guid id)
        {
            using (var securitySvc = ServiceFactory.CreateSecurityService())
            {
                securitySvc.DeleteUser(id);
            }
        }

        /// <summary>
        /// If the removed project is the one open, the dashboard moves to its first page.
        /// OnAssignProjectChanged is raised after the service is disposed.
        /// </summary>
        public static void RemoveProjectFromUser(Guid userId, Guid projectId)
        {
            using (var securitySvc = ServiceFactory.CreateSecurityService())
            {
                securitySvc.DeleteProjectUser(userId, projectId);
                if (projectId == Session.Current.CurrentProject?.Id)
                {
                    Program.MainForm.DashboardControl.GoToFirstPage();
                }
            }
            DoOnAssignProject();
        }

        public static void DoOnAssignProject()
        {
            OnAssignProjectChanged?.Invoke(null, EventArgs.Empty);
        }

        public static void AddProjectForUser(Guid userId, Guid projectId)
        {
            using (var securitySvc = ServiceFactory.CreateSecurityService())
            {
                securitySvc.AddProjectUser(userId, projectId);
            }
            DoOnAssignProject();
        }

        public static bool IsCurrentUserHasAccessToProject(Guid projectId)
        {
            using (var securitySvc = ServiceFactory.CreateSecurityService())
            {
                return securitySvc.IsCurrentUserHasAccessToProject(projectId);
            }
        }

        /// <summary>
        /// Pushes the current excluded words into the shared analyzer instance.
        /// </summary>
        public static void RefreshExcludedWords()
        {
            using (var vocabularySvc = ServiceFactory.CreateVocabularyService())
            {
                analyzer.RefreshExcludedWords(vocabularySvc.GetAllExcludeWords());
            }
        }

        public static void SwitchToDashboard()
        {
            OnSwitchToDashboard?.Invoke(Program.MainForm, EventArgs.Empty);
        }

        public static void EnableOrDisableRule(Guid definitionId, Guid propertyId, Dictionary<Guid, InputTypes> rulesToEnable, Dictionary<Guid, InputTypes> rulesToDisable)
        {
            Engine.EnableOrDisableRule(definitionId, propertyId, rulesToEnable, rulesToDisable);
        }

        public static void UpdateProductItemTypes(List<MasterDataItem> items)
        {
            Engine.UpdateProductItemTypes(items);
        }

        /// <summary>
        /// Clears the cache through the setter. With null no hash is computed, so the stored
        /// project state is untouched until the next load.
        /// </summary>
        public static void ResetAnalyzeRules()
        {
            AnalyzeRules = null;
        }

        #region private methods

        /// <summary>
        /// For sources that list tables, lets the user pick a table or enter SQL; for file sources,
        /// reads the single table. Either way the reader is left on the chosen data. Returns false
        /// on cancel, on a null reader or on any error, and errors are shown to the user.
        /// </summary>
        private static bool SelectTableAndEditSql(
            IReader iReader,
            string connectionString,
            SourceDb sourceDbType)
        {
            var isOk = false;
            try
            {
                if (iReader != null)
                {
                    var getTables = iReader.GetTables();
                    if (getTables != null)
                    {
                        // The custom SQL option is enabled through isDbHelper, which is true for
                        // readers derived from DbHelper.
                        var isDbHelper = iReader is DbHelper;
                        var selector = new Connectors.ObjectSelector(iReader, getTables, isDbHelper);

                        if (selector.ShowDialog() == DialogResult.OK)
                        {
                            if (selector.IsCustomSql)
                            {
                                try
                                {
                                    iReader.ExecuteReader(selector.SelectCmd, true);
                                    var readerConfiguration = iReader.GetConfiguration();
                                    // Custom SQL results have no table of their own, so they get
                                    // the table name Custom SQL.
                                    readerConfiguration.TableName = "Custom SQL";
                                    iReader.SetConfiguration(readerConfiguration);
                                }
                                catch (Exception ex)
                                {
                                    XtraMessageBox.Show("Problem:\r\n\r\n" + ex.Message);
                                    return isOk;
                                }
                            }
                            else
                            {
                                iReader.ReadTable(selector.SchemaName, selector.ObjectName, true);
                            }

                            isOk = true;
                        }
                    }
                    else
                    {
                        // Readers that list no tables are file sources. DBase takes its table name
                        // from the file path, and CSV and fixed-width files from their own
                        // FileName; other types are accepted without reading.
                        switch (sourceDbType)
                        {
                            case SourceDb.DBase:
                                iReader.ReadTable("", Path.GetFileName(connectionString), true);
                                break;
                            case SourceDb.CSV:
                            case SourceDb.FixedWidthTextFile:
                                iReader.ReadTable("", iReader.FileName, true);
                                break;
                        }
                        isOk = true;
                    }
                }
            }
            catch (Exception ex)
            {
                var message = "Problem:\r\n\r\n" + ex.Message;
                // The JET engine's field-count error gets an extra note naming that engine.
                if ((ex is OleDbException)
                    && ex.Message == "Too many fields defined.")
                {
                    message += "\r\n\r\n(This error is due the limitations of Microsoft JET Database Engine, not the " +
                                    Registration.ProductName + ")";
                }
                XtraMessageBox.Show(message);
                isOk = false;
            }

            return isOk;
        }

        /// <summary>
        /// Shows a save dialog for export, which may name a new file, or an open dialog that
        /// requires an existing file; returns null on cancel. Example: "*.dbf" and "DBase files"
        /// give the filter DBase files (*.dbf)|*.dbf.
        /// </summary>
        private static string GetFieldName(string filter, string description, bool isExport)
        {
            string fileName = null;

            if (isExport)
            {
                var dialog = new SaveFileDialog
                {
                    Filter = description + " (" + filter + ")|" + filter,
                    CheckFileExists = false,
                    CreatePrompt = true
                };
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    fileName = dialog.FileName;
                }
            }
            else
            {
                var dialog = new OpenFileDialog
                {
                    Filter = description + " (" + filter + ")|" + filter,
                    Multiselect = false,
                    CheckFileExists = true
                };
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    fileName = dialog.FileName;
                }
            }
            return fileName;
        }

        private static void Save(DataStorage dataStorage, string file)
        {
            var xml = dataStorage.ConvertToXml();
            // FileMode.Create overwrites an existing file.
            using (var stream = File.Open(file, FileMode.Create))
            {
                using (var sw = new StreamWriter(stream))
                {
                    sw.Write(xml);
                }
            }
        }

        private static void OnFormatChanged(EventArgs e)
        {
            FormatChanged?.Invoke(null, e);
        }

        private static void OnSourceChanged(EventArgs e)
        {
            SourceChanged?.Invoke(null, e);
        }

        private static void OnHierarchyChanged(EventArgs e)
        {
            HierarchyChanged?.Invoke(null, e);
        }

        private static void DoOnRecalcHierarchy(EventArgs e)
        {
            // The rules are cleared before listeners run, so any recalculation they start reloads
            // rules for the new hierarchy.
            ResetAnalyzeRules();
            OnRecalcHierarchy?.Invoke(null, e);
        }

        private static void DoOnSessionChanged(Guid sessionId)
        {
            SessionChanged?.Invoke(null, sessionId);
        }

        /// <summary>
        /// After the event, CurrentFormat is reset to the default format through its setter, which
        /// also raises FormatChanged.
        /// </summary>
        private static void OnCurrentDataBaseChanged(EventArgs e)
        {
            CurrentDataBaseChanged?.Invoke(null, e);
            CurrentFormat = null;
        }

        /// <summary>
        /// A successful Open counts as proof that the database is reachable. Any exception is
        /// logged as a warning and gives false, as does an empty string.
        /// </summary>
        private static bool IsSqlDataBaseExists(string connString)
        {
            if (!string.IsNullOrEmpty(connString))
            {
                try
                {
                    using (var connection = new SqlConnection(connString))
                    {
                        connection.Open();
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    log.Warn(ex);
                    return false;
                }
            }

            return false;
        }

        private static void ControllerBeforeScriptApplying(object sender, BeforeScriptApplyingEventArgs e)
        {
            if (e.Version.CompareTo("1.0.0.1") == 0)
            {
                var assemblyLocation = Assembly.GetEntryAssembly().Location;
                e.Version.Script = string.Format(e.Version.Script, Path.GetDirectoryName(assemblyLocation));
            }
        }

        private static void OnNeedRefreshData(EventArgs e)
        {
            NeedRefreshData?.Invoke(null, e);
        }

        /// <summary>
        /// Serves as the callback for both progress and completion. Progress raises RowUpdated only
        /// when the intermediate state is a RawData. Completion shows any error in the error form
        /// and exits if the user chooses Abort; OnRecalcScoresCompleted is raised on every
        /// completion, even after a failure.
        /// </summary>
        private static void RecalsScoreAsync(IAsyncOperation<bool, ProgressChangedEventArgs> operation)
        {
            if (!operation.IsCompleted)
            {
                var eventArgs = operation.IntermediateResult;
                if ((eventArgs?.UserState as RawData) != null)
                {
                    RowUpdated?.Invoke(null, eventArgs);
                }
            }
            else
            {
                Exception exception;
                if (!operation.GetResult(out exception))
                {
                    if (exception != null)
                    {
                        log.Error(exception);
                        using (var errorHandler = new ErrorHandlerForm())
                        {
                            errorHandler.SetException(exception, null);
                            if (errorHandler.ShowDialog() == DialogResult.Abort)
                            {
                                Application.Exit();
                            }
                        }
                    }
                }
                OnRecalcScoresCompleted?.Invoke(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raised by engine_TaskFinished when a hierarchy has been saved, passing the engine's
        /// sender through.
        /// </summary>
        public static void DoRecalculateScores(object sender)
        {
            OnRecalculateScores?.Invoke(sender, EventArgs.Empty);
        }

        #endregion
    }
}
