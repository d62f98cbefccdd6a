/*
 * Wraps a filter editor: Table supplies its columns from a DataTable, and Conditions reads or sets
 * the filter as a string.
 */
using DevExpress.Data;
using DevExpress.XtraEditors.Filtering;
using System.Data;

namespace BrivoRia.Dialogs
{
  public partial class FilterBuilderDialog : BaseDialog
  {
    public string Conditions 
    { 
      get { return FilterEditor.FilterString; }
      set
      {
        FilterEditor.FilterString = value;
      } 
    }

    public DataTable Table
    {
      set
      {
        FilterEditor.SourceControl = value;
      }
    }

    public FilterBuilderDialog()
    {
      InitializeComponent();
    }
  }
}
