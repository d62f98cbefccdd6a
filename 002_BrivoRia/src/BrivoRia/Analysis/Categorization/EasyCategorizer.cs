/*
 * Picks the best definition for a product string by running every stored regular-expression
 * pattern over the text and handing the collected matches to the definition service, which chooses
 * and names the winner. BuildHierarchy wraps that selection and builds a hierarchy from the
 * winning definition and its matches. If nothing wins, it falls back to the definition it was
 * given with no matches. The pattern list is loaded on first use and reused for every later call
 * on the same instance. Scanning stops early when the passed operation is canceled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Analysis.Objects;
using BrivoRia.Core;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Trees;
using BrivoRia.Storage.MsSqlStorage;
using log4net;


namespace BrivoRia.Analysis.Categorization
{
    public class EasyCategorizer : BaseCategorizer
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(EasyCategorizer));

        /// <summary>
        /// Stays null until the first LoadMatches call fills it. The check, then lock, then check
        /// again means only one thread performs the load, and later calls skip the lock.
        /// </summary>
        private List<Regexp> patternsList = null;

        private readonly object classLock = new object();

        public EasyCategorizer()
            : base()
        {
        }

        /// <summary>
        /// Returns a new empty dictionary for any input.
        /// </summary>
        public override Dictionary<CategoryScore, List<ProductDefinitionScore>> GetDefinition2RulesList(CalculateScoreAsync operation, Dictionary<System.Guid, RegexpTree> regexpTreeForParent, BestDefinitionParameters parameters)
        {
            return new Dictionary<CategoryScore, List<ProductDefinitionScore>>();
        }

        /// <summary>
        /// defList and allMatchesList are always returned as null here. The result comes entirely
        /// from GetBestDefinition.
        /// </summary>
        protected override ProductItemBestDefinition CalculateBestDefinition(CalculateScoreAsync operation,
                                                                BestDefinitionParameters parameters,
                                                                out Dictionary<CategoryScore, List<ProductDefinitionScore>> defList,
                                                                out Dictionary<CategoryScore, List<ProductDefinitionScore>> allMatchesList,
                                                                Guid? formatId = null,
                                                                Dictionary<System.Guid, RegexpTree> regexpTreeForParent = null)
        {
            defList = null;
            allMatchesList = null;
            List<ProductDefinitionScore> matchesList;

            // With patterns turned off, the service still runs, but with an empty match list.
            if (parameters.Settings.UsePatterns)
            {
                matchesList = LoadMatches(operation, parameters.CurrentString);
            }
            else
            {
                matchesList = new List<ProductDefinitionScore>();
            }

            // The list, after RemoveCrossedMatches, is exactly what GetBestDefinition scores.
            RemoveCrossedMatches(matchesList);

            

            ProductItemBestDefinition bestDefinition = parameters.DefinitionService.GetBestDefinition(parameters.ProductItemId,
                                                                                                    parameters.PrefferedDefinitionId,
                                                                                                    parameters.CurrentDefinitionId,
                                                                                                    formatId,
                                                                                                    matchesList,
                                                                                                    parameters.UpdateProductItem,
                                                                                                    parameters.ReturnMatches);
            

            // An empty identifier from the service means no definition was chosen. It is turned
            // into null, so callers only need a null check.
            if (bestDefinition.BestDefinitionId == Guid.Empty)
            {
                bestDefinition = null;
            }

            return bestDefinition;
        }

        /// <summary>
        /// A null definition produces a definitionless hierarchy built from the text alone.
        /// Otherwise a fresh definition service is created and disposed when the using block ends,
        /// so it is never stored.
        /// </summary>
        public override HierarchyCollection BuildHierarchy(Definition definition, Guid productItemId, string strForAnalyse, CategorizationSettings settings, Guid? prefferedDefinitionId, Dictionary<Guid, CategoryInfo> definitionsInfo, Dictionary<System.Guid, RegexpTree> regexpTreeForParent)
        {
            HierarchyCollection hierarchyCollection = new HierarchyCollection();

            if (definition == null)
            {
                this.BuildDefinitionlessHierarchy(strForAnalyse, productItemId, hierarchyCollection);
            }
            else
            {
                if (log.IsDebugEnabled)
                {
                    log.DebugFormat("BuildHierarchy started for Definition '{0}'", definition.Id);
                }

                IDefinitionService definitionService = ServiceFactory.CreateDefinitionService(true);
                using (definitionService)
                {
                    Dictionary<CategoryScore, List<ProductDefinitionScore>> defList;
                    Dictionary<CategoryScore, List<ProductDefinitionScore>> allMatchesList;

                    // ReturnMatches is true because the hierarchy below is built from
                    // bestItem.Matches. UpdateProductItem is false, so building does not request
                    // an update of the product item.
                    BestDefinitionParameters parameters = new BestDefinitionParameters() {
                        DefinitionService = definitionService, 
                        CurrentString = strForAnalyse,
                        CurrentDefinitionId = definition.Id, 
                        ProductItemId = productItemId, 
                        UpdateProductItem = false, 
                        ReturnMatches = true,
                        Settings = settings,
                        PrefferedDefinitionId = prefferedDefinitionId};

                    // The operation is null, so pattern scanning cannot be canceled from here.
                    ProductItemBestDefinition bestItem = this.CalculateBestDefinition(null, parameters, out defList, out allMatchesList);
                    
                    if(bestItem != null && bestItem.BestDefinitionId != Guid.Empty)
                    {
                        hierarchyCollection = this.BuildHierarchyByData(definitionService, bestItem.BestDefinitionId, bestItem.BestDefinitionName, productItemId, strForAnalyse, bestItem.Matches, null, regexpTreeForParent);
                    }
                    else
                    {
                        // Fallback: the caller's definition with an empty match list.
                        hierarchyCollection = this.BuildHierarchyByData(definitionService, definition.Id, definition.Name, productItemId, strForAnalyse, new List<ProductDefinitionScore>(), null, regexpTreeForParent);
                   }
                    
                }
            }

            if (log.IsDebugEnabled)
            {
                log.DebugFormat("BuildHierarchy finished for Definition '{0}'({1})", definition != null ? definition.Name : "NULL", definition != null ? definition.Id : Guid.Empty);
            }

            return hierarchyCollection;
        }

        /// <summary>
        /// Each pattern is applied repeatedly, and each new search starts right after the previous
        /// match, so matches from one pattern never overlap. Example with text "ab12cd34" and
        /// pattern \d+: the first match is at 2 with length 2, so the next search starts at 4. The
        /// second match is at 6 with length 2, so startPosition becomes 8. That equals the length,
        /// and the loop ends with two matches. An empty string yields no matches at all.
        /// </summary>
        private List<ProductDefinitionScore> LoadMatches(CalculateScoreAsync operation, string currentString)
        {
            if (patternsList == null)
            {
                lock (classLock)
                {
                    if (patternsList == null)
                    {
                        IRegexpService regexpService = ServiceFactory.CreateRegexpService(true);
                        using (regexpService)
                        {
                            patternsList = regexpService.LoadPatterns();
                        }
                    }
                }
            }

            List<ProductDefinitionScore> matchesList = new List<ProductDefinitionScore>();
            int startPosition, pos;
            Match match;

            foreach (Regexp patterns in patternsList)
            {
                // Cancellation is checked only between patterns. Matches already collected are
                // kept and still returned.
                if (operation != null && operation.IsCanceled) break;

                startPosition = 0;
                pos = 0;

                do
                {
                    if (startPosition < currentString.Length)
                    {
                        match = patterns.RegexpObject.Match(currentString, startPosition);
                        // A zero-length match would leave startPosition unchanged and repeat
                        // forever, so it ends scanning for that pattern, just as a failed match
                        // does.
                        if (match.Success && match.Length > 0)
                        {
                            pos = match.Index;

                            if (pos > -1)
                            {
                                matchesList.Add(new ProductDefinitionScore
                                {
                                    StartPos = pos,
                                    Regexp = match.ToString(),
                                    Length = match.Length,
                                    Rule = new StandardizationRule() { InputId = patterns.Id },
                                });

                                startPosition = pos + match.Length;
                            }
                        }
                        else
                        {
                            //no matches
                            break;
                        }
                    }
                } while ((pos != -1) && (startPosition < currentString.Length));
            }

            // Duplicates are removed using ProductDefinitionScore's own equality.
            matchesList = matchesList.Distinct().ToList();


            return matchesList;
        }

    }
}
