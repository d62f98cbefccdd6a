/*
 * Runs the editing dialogs for regex patterns and builds hover tooltips listing where a pattern is
 * used. Editing picks one of two dialogs depending on whether the pattern has child patterns and
 * hands results back through ref parameters. On the property-dialog path it also saves the pattern
 * with its relations and resets cached analysis state. The tooltip path reads definitions and
 * parent relations from the regex service, caching all relations in a list the caller holds across
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.RegularExpression;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.RegularExpressions;
using BrivoRia.Storage.MsSqlStorage;
using DevExpress.Utils;

namespace BrivoRia.Utils
{
    public static class RegexpHelper
    {
        /// <summary>
        /// Returns false when the user cancels either dialog, leaving regexp and relations as
        /// passed in, and true when a dialog was accepted.
        /// </summary>
        public static bool EditRegexpWithRel(bool editProperties, ref List<RegexpRelationItem> relations, ref Regexp regexp)
        {
            var processedRegexpId = regexp.Id;
            bool needToReset;
            using (var regexService = ServiceFactory.CreateRegexpService(true))
            {
                // The pattern designer is used only for patterns with children, and only when the
                // call is not for editing properties.
                if (regexService.IsRegexpHasChilds(processedRegexpId) && !editProperties)
                {
                    using (var designer = new PatternDesinger(true) { Regexp = regexp })
                    {
                        if (designer.ShowDialog() != DialogResult.OK)
                        {//pattern relations was not changed
                            return false;
                        }
                        // This is compared before regexp is replaced, so it shows whether the
                        // dialog changed the expression text.
                        needToReset = string.Compare(regexp.Expression, designer.Regexp.Expression) != 0;
                        regexp = designer.Regexp;
                        relations = designer.Relations;
                    }
                }
                else
                {
                    using (var regexpCreator = new RegexpCreateDialog())
                    {
                        // The dialog edits a copy of the listed fields, so cancelling leaves the
                        // caller's object untouched.
                        var copy = new Regexp()
                        {
                            Id = regexp.Id,
                            Name = regexp.Name,
                            CategoryName = regexp.CategoryName,
                            Description = regexp.Description,
                            MatchExample = regexp.MatchExample,
                            Expression = regexp.Expression,
                            ShowInUi = regexp.ShowInUi,
                            UseForMatch = regexp.UseForMatch,
                            ProjectId = regexp.ProjectId,
                            CreatedBy = regexp.CreatedBy
                        };
                        regexpCreator.ManualUserExpression = !editProperties;
                        regexpCreator.Regexp = copy;
                        if (regexpCreator.ShowDialog() != DialogResult.OK)
                        {//pattern properties has not been changed
                            return false;
                        }
                        needToReset = string.Compare(regexp.Expression, regexpCreator.Regexp.Expression) != 0;
                        regexp = regexpCreator.Regexp;
                        // A pattern without an id gets a fresh one here, before it is saved.
                        if (regexp.Id == Guid.Empty)
                            regexp.Id = Guid.NewGuid();
                        regexService.UpdateRegexpWithRelations(regexp, relations, needToReset);

                        // After saving, the analyze rules are reset and regexpTreeForParent is set
                        // to null.
                        DMController.ResetAnalyzeRules();
                        DMController.regexpTreeForParent = null;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Builds two bullet lists, one of the definitions that use the pattern and one of the
        /// parent patterns that contain it. A supertip is shown only if at least one list has
        /// entries, and names from another project get that project's name in parentheses.
        /// </summary>
        public static void CreateUsagesToolTip(PatternListItem regularExpression, IRegexpService regexpService, ref List<RegexpRelationItem> allRegexpRelationsCache, ToolTipController tooltipController)
        {
            var definitionsSb = new StringBuilder();
            if (regularExpression.AssociatedWithDefenitions)
            {
                var definitions = regexpService.GetDefinitionsAssociatedWithRegexp(regularExpression.Id);
                foreach (var definitionItem in definitions)
                {
                    if (definitionItem.ProjectId != Session.Current.CurrentProject.Id)
                    {
                        definitionsSb.AppendFormat("  • {0} ({1})\n", definitionItem.Name, definitionItem.ProjectName);
                    }
                    else
                    {
                        definitionsSb.AppendFormat("  • {0}\n", definitionItem.Name);
                    }
                }
            }

            var parentRegexpsSb = new StringBuilder();
            if (regularExpression.IsChildRegexp)
            {
                if (allRegexpRelationsCache == null)
                    allRegexpRelationsCache = regexpService.GetAllRegexpRelations();
                var relations = allRegexpRelationsCache.Where(rel => rel.ChildId == regularExpression.Id);
                var shownRelations = new List<Guid>();
                foreach (var regexpRelationItem in relations)
                {
                    var parentRegexp = DMController.DataContext.GetRegexp(regexpRelationItem.ParentId);
                    // A parent linked through several relations is listed once, labelled with the
                    // project of the first relation met; for example, the same parent linked in
                    // two projects appears a single time.
                    if (shownRelations.Contains(parentRegexp.Id))
                        continue;
                    // A relation with no project id is shown as belonging to the current project.
                    if (regexpRelationItem.ProjectId != null && regexpRelationItem.ProjectId != Session.Current.CurrentProject.Id)
                    {
                        parentRegexpsSb.AppendFormat("  • {0} ({1})\n", parentRegexp.Name, regexpRelationItem.ProjectName);
                    }
                    else
                    {
                        parentRegexpsSb.AppendFormat("  • {0}\n", parentRegexp.Name);
                    }
                    shownRelations.Add(parentRegexp.Id);
                }
            }

            if (definitionsSb.Length > 0 || parentRegexpsSb.Length > 0)
            {
                ShowSuperTip(definitionsSb.ToString(), parentRegexpsSb.ToString(), tooltipController);
            }
        }

        /// <summary>
        /// Each non-empty list becomes a title item followed by its text item, with definitions
        /// first.
        /// </summary>
        private static void ShowSuperTip(string definitions, string regexps, ToolTipController tooltipController)
        {
            var args = tooltipController.CreateShowArgs();
            args.ToolTipType = ToolTipType.SuperTip;
            args.SuperTip = new SuperToolTip();
            if (!string.IsNullOrEmpty(definitions))
            {
                args.SuperTip.Items.Add(new ToolTipTitleItem { Text = "Used in definitions:" });
                args.SuperTip.Items.Add(new ToolTipItem { Text = definitions });
            }
            if (!string.IsNullOrEmpty(regexps))
            {
                args.SuperTip.Items.Add(new ToolTipTitleItem { Text = "Used in patterns:" });
                args.SuperTip.Items.Add(new ToolTipItem { Text = regexps });
            }
            tooltipController.ShowHint(args);
        }
    }
}
