/*
 * Shows the regular-expression patterns attached to one property of a definition and lets the user
 * add, remove, edit and disable them. Initialize stores the two ids, loads the list through
 * RefreshRegexps and snapshots it into regExpBeforeEditing. Grid clicks and toolbar buttons pass
 * ids to DMController or open dialogs, and DMController's OnNewRegexpAdded event reloads the list.
 * UpdateIsDisabledState later compares the snapshot with the current list and reports every
 * changed disabled flag to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.RegularExpression;
using BrivoRia.Core.Common;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Utils;
using BrivoRia.Storage.MsSqlStorage;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Utils;

namespace BrivoRia.RegularExpressions
{
    public partial class RegExpGridControl : UserControl
    {
        public RegExpGridControl()
        {
            // Controls must exist before the handler below can touch the grid or the toolbar.
            InitializeComponent();
            DMController.OnNewRegexpAdded += (sender, args) =>
                                                 {
                                                     if (InvokeRequired)
                                                     {
                                                         // Invoke moves the reload onto the control's own
                                                         // thread before it marks the control modified,
                                                         // rebinds the grid and raises OnRegexpChanged.
                                                         Invoke(new MethodInvoker(() =>
                                                                                      {
                                                                                          IsModified = true;
                                                                                          RefreshRegexps();
                                                                                          DoOnChanged();
                                                                                      }));
                                                     }
                                                 };
        }
        #region Fields

        /// <summary>
        /// Used with DefinitionId as the key for every service call and DMController call in this
        /// control.
        /// </summary>
        public Guid PropertyId { get; set; }
        public Guid DefinitionId { get; set; }
        /// <summary>
        /// Set to true after an edit or an added pattern and never set back to false in this class.
        /// </summary>
        public bool IsModified { get; set; }

        /// <summary>
        /// Public delegate field that DoOnChanged invokes with this control as the sender.
        /// </summary>
        public EventHandler OnRegexpChanged;

        /// <summary>
        /// List bound to the grid; RefreshRegexps replaces it with a new list instead of changing
        /// it in place.
        /// </summary>
        List<RegexpListItem> regExp = new List<RegexpListItem>();

        /// <summary>
        /// Baseline of disabled states. Initialize fills it by copy, and RefreshRegexps only
        /// appends ids it does not hold yet.
        /// </summary>
        List<RegexpListItem> regExpBeforeEditing = new List<RegexpListItem>();
        /// <summary>
        /// Scratch copy of the current list, rebuilt on each UpdateIsDisabledState call.
        /// </summary>
        List<RegexpListItem> regExpAfterEditing = new List<RegexpListItem>();
        List<RegexpListItem> regExpThatHaveToBeChanged = new List<RegexpListItem>();

        /// <summary>
        /// True once the last load returned at least one pattern.
        /// </summary>
        public bool HavePattern
        {
            get
            {
                return (regExp.Count > 0);
            }
        }

        bool isSpecial;
        public bool IsSpecial 
        {
            get
            {
                return this.isSpecial;
            } 
            set 
            { 
                this.isSpecial = value;
                // Disabling both buttons and the grid makes the control read-only while IsSpecial
                // is set.
                AddButton.Enabled = AddExisting.Enabled = !isSpecial;
                RegExpGrid.Enabled = !isSpecial;
            }
        }
        #endregion
        //#############################################################################

        #region Controls events

        private void RegExpGrid_MouseUp(object sender, MouseEventArgs e)
        {
            // The view is not editable, so cell clicks are handled here by mapping the mouse point
            // to a row and column; clicks outside data cells do nothing.
            var hitInfo = RegexpView.CalcHitInfo(e.Location);
            if (hitInfo != null && hitInfo.InRowCell)
            {
                var row = (RegexpListItem)RegexpView.GetRow(hitInfo.RowHandle);
                if (hitInfo.Column == DeleteColumn)
                {
                    // The rights check comes first, so users without write rights never see the
                    // confirmation prompt.
                    if (DMController.UserHasRightsToWrite && DevExpress.XtraEditors.XtraMessageBox.Show(this, "Do you really want to remove this pattern from current attribute?",
                                                "Patterns", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        DMController.RemoveRegexp(PropertyId, DefinitionId, row.Id);
                    }
                }
                else if (hitInfo.Column == RegexpColumn)
                {
                    EditRegexp(row.Id);
                }
                else if (hitInfo.Column == IsDisabledColumn)
                {
                    // Only the in-memory item changes; the new state reaches the caller through
                    // UpdateIsDisabledState.
                    row.IsDisabled = !row.IsDisabled;
                    RegexpView.RefreshData();
                }
            }
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            using (PatternDesinger desinger = new PatternDesinger(true))
            {
                if (desinger.ShowDialog() == DialogResult.OK)
                {
                    Regexp newRegexp = desinger.Regexp;
                    // Only the new pattern's id is handed on, and only when the designer closes
                    // with OK.
                    DMController.AddNewRegexp(PropertyId, DefinitionId, newRegexp.Id);
                }
            }
        }

        private void AddExisting_Click(object sender, EventArgs e)
        {
            using (SelectPatternDialog dialog = new SelectPatternDialog())
            {
                // Preselects the patterns already attached.
                dialog.SelectedPatternsId = regExp.Select(r => r.Id).ToList();
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    List<Guid> newRegexpPatternsId = new List<Guid>();
                    // Ids picked but not yet attached. With attached {A,B} and picked {B,C}, this
                    // gives {C}.
                    newRegexpPatternsId.AddRange(dialog.SelectedPatternsId.Where(r => !regExp.Select(rex => rex.Id).Contains(r)));

                    List<Guid> existingRegexpPatternsId = new List<Guid>();
                    // Ids attached but no longer picked; with the same example this gives {A}.
                    existingRegexpPatternsId.AddRange(regExp.Select(r => r.Id).Except(dialog.SelectedPatternsId));

                    DMController.AddExistingRegexp(PropertyId, DefinitionId, newRegexpPatternsId, existingRegexpPatternsId);
                }
            }
        }

        private void RegExpGridControl_Load(object sender, EventArgs e)
        {
            // Only AddButton is rechecked against write rights on load; AddExisting keeps the
            // state IsSpecial gave it.
            AddButton.Enabled = DMController.UserHasRightsToWrite && !isSpecial;
        }
        #endregion
        //#############################################################################

        #region Methods

        public void Initialize(Guid definitionId, Guid propertyId)
        {
            DefinitionId = definitionId;
            PropertyId = propertyId;
            RefreshRegexps();

            // Taken after the refresh, so the baseline holds the disabled states exactly as
            // loaded.
            CopyOneRegexpsListToAnother(regExp, regExpBeforeEditing);
        }

        /// <summary>
        /// Collects changed patterns, then writes each id into rulesToDisable or rulesToEnable with
        /// the RegularExpression input type. The indexer overwrites any entry already there for
        /// that id. For example, a pattern loaded enabled and toggled in the grid lands in
        /// rulesToDisable.
        /// </summary>
        public void UpdateIsDisabledState(
            Dictionary<Guid, InputTypes> rulesToEnable, Dictionary<Guid, InputTypes> rulesToDisable)
        {
            regExpThatHaveToBeChanged.Clear();

            CopyOneRegexpsListToAnother(regExp, regExpAfterEditing);

            foreach (var regexpBefore in regExpBeforeEditing)
            {
                // Null when the pattern is no longer attached; such patterns are skipped.
                var regexpAfter = regExpAfterEditing.Where(w => w.Id == regexpBefore.Id).FirstOrDefault();

                if (regexpAfter != null &&
                    regexpAfter.IsDisabled != regexpBefore.IsDisabled)
                {
                    regExpThatHaveToBeChanged.Add(regexpAfter);
                    regExpBeforeEditing.Remove(regexpAfter);
                }
            }

            foreach (var changedRegexp in regExpThatHaveToBeChanged)
            {
                if (changedRegexp.IsDisabled)
                {
                    rulesToDisable[changedRegexp.Id] = InputTypes.RegularExpression;
                }
                else
                {
                    rulesToEnable[changedRegexp.Id] = InputTypes.RegularExpression;
                }
            }
        }
        #endregion
        //#############################################################################

        #region Private methods

        private void RefreshRegexps()
        {
            // The service is created per call and disposed at the end of the block.
            using (var regexpService = ServiceFactory.CreateRegexpService(true))
            {
                // Kept so that grid toggles can be carried over below.
                var previousRegexps = regExp;
                regExp = regexpService.GetRegexpList(DefinitionId, PropertyId).Select(BasicConverter<RegexpListItem>.Convert).ToList();

                foreach (var regexpItem in regExp)
                {
                    // Patterns already in the baseline keep their first-loaded values.
                    if (!regExpBeforeEditing.Select(re => re.Id).Contains(regexpItem.Id))
                    {
                        regExpBeforeEditing.Add(new RegexpListItem
                        {
                            Id = regexpItem.Id,
                            Name = regexpItem.Name,
                            CategoryName = regexpItem.CategoryName,
                            Description = regexpItem.Description,
                            Regexp = regexpItem.Regexp,
                            MatchExample = regexpItem.MatchExample,
                            ShowInUi = regexpItem.ShowInUi,
                            UseForMatch = regexpItem.UseForMatch,
                            IsDisabled = regexpItem.IsDisabled
                        });
                    }
                }

                using (var ruleService = ServiceFactory.CreateRulesService(true))
                {
                    foreach (var regexpItem in regExp)
                    {
                        // Takes the state from the first rule for this definition, property and
                        // pattern; a null IsDisabled counts as enabled.
                        regexpItem.IsDisabled = ruleService.GetRulesByPropertyDefinitionInputIdAndType(DefinitionId, PropertyId, regexpItem.Id, InputTypes.RegularExpression).FirstOrDefault().IsDisabled ?? false;
                        // Disabled states toggled in the grid are carried over to the reloaded items.
                        var previous = previousRegexps.FirstOrDefault(r => r.Id == regexpItem.Id);
                        if (previous != null)
                        {
                            regexpItem.IsDisabled = previous.IsDisabled;
                        }
                    }
                }

                // Rebinding the DataSource makes the grid show the new list.
                RegExpGrid.DataSource = regExp;
                // The caption reflects whether any pattern is attached after this load.
                AddExisting.Text = regExp.Count > 0 ? "Edit existing" : "Add existing";
            }
        }

        private void EditRegexp(Guid regexpId)
        {
            using (var regexpService = ServiceFactory.CreateRegexpService(true))
            {
                var regexp = regexpService.GetById(regexpId);
                List<RegexpRelationItem> regexpRelationItemList = null;
                // The control is only marked modified and OnRegexpChanged is only raised when the
                // helper returns true.
                if (RegexpHelper.EditRegexpWithRel(false, ref regexpRelationItemList, ref regexp))
                {
                    IsModified = true;
                    DoOnChanged();
                }
            }
        }

        private void DoOnChanged()
        {
            // With no subscribers the event is skipped.
            if (OnRegexpChanged != null)
            {
                OnRegexpChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Clears the destination and adds new items with copied fields, so later toggles on source
        /// items do not alter the destination.
        /// </summary>
        private void CopyOneRegexpsListToAnother(List<RegexpListItem> source, List<RegexpListItem> destination)
        {
            destination.Clear();
            foreach (var regexp in source)
            {
                destination.Add(new RegexpListItem
                {
                    Id = regexp.Id,
                    Regexp = regexp.Regexp,
                    Name = regexp.Name,
                    CategoryName = regexp.CategoryName,
                    Description = regexp.Description,
                    MatchExample = regexp.MatchExample,
                    ShowInUi = regexp.ShowInUi,
                    UseForMatch = regexp.UseForMatch,
                    IsDisabled = regexp.IsDisabled
                });
            }
        }

        #endregion
        //#############################################################################
    }
}
