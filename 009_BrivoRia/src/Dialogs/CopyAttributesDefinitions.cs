/*
 * Lets the user tick the leaf definitions that should receive the dragged property. Definitions
 * that already hold that property are listed but cannot be ticked. The list is rebuilt from the
 * definition service on load with all definitions and again each time the "only selected" box
 * toggles, and IdDefinitions reports the ticked ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities.Data;
using System.Windows.Forms;

namespace BrivoRia.Dialogs
{
  public partial class CopyAttributesDefinitions : BaseDialog
  {
    /// <summary>
    /// Must be set before the dialog loads and must be a PropDefHierarchyItem, because
    /// FillDefinitions casts it and compares its RealId with each definition's property ids.
    /// </summary>
    public HierarchyTreeListItem DragNode { get; set; }

    /// <summary>
    /// Also cast to PropDefHierarchyItem in FillDefinitions; its RealId picks the one definition
    /// pre-ticked in "only selected" mode.
    /// </summary>
    public HierarchyTreeListItem Item { get; set; }

    public List<long> IdDefinitions
    {
      get
      {
        // Each item's Value is the definition id stored by FillDefinitions, read back as a long.
        return Definition.Items.Cast<DevExpress.XtraEditors.Controls.CheckedListBoxItem>().
          Where(definition => definition.CheckState == CheckState.Checked).Select(definition => (long)definition.Value).ToList();
      }
    }

    public CopyAttributesDefinitions()
    {
      InitializeComponent();
    }

    private void CopyAttributesDefinitions_Load(object sender, EventArgs e)
    {
      FillDefinitions(true);

    }

    /// <summary>
    /// With all true, every definition lacking the property is ticked and enabled. With all false,
    /// only Item's definition is ticked, and the others lacking it stay unticked but editable. A
    /// definition that already holds the property is always unticked and disabled.
    /// </summary>
    private void FillDefinitions(bool all)
    {
      Definition.Items.Clear();
      using (var service = ServiceFactory.CreateDefinitionService(true))
      {
        foreach (var definition in service.GetLeafDefinitions())
        {
          CheckState checkState;
          bool enable;
          
          int existPropertyDefinition =  service.GetPropertyListForDefinition(definition.Id).
            Count(p => p.PropertyId == ((BrivoRia.Core.Entities.PropDefHierarchyItem)DragNode).RealId);

          if (existPropertyDefinition == 0 && (all || definition.Id == ((BrivoRia.Core.Entities.PropDefHierarchyItem)Item).RealId))
          {
            checkState = CheckState.Checked;
            enable = true;
          }
          else
          {
            checkState = CheckState.Unchecked;
            enable = (existPropertyDefinition == 0 && !all);
          }
          Definition.Items.Add(definition.Id, definition.Name, checkState, enable);
        }
      }
    }

    private void OnlyDefinition_CheckedChanged(object sender, EventArgs e)
    {
      // Inverted: a checked "only selected" box means all is false.
      FillDefinitions(!OnlyDefinition.Checked);
    }
  }
}
