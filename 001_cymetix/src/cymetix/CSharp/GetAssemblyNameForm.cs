/*
 * A dialog that asks for an assembly name: the text box has focus when it opens, OK sets the
 * dialog result, and AssemblyName returns the typed text with surrounding whitespace trimmed.
 */
using DevExpress.XtraEditors;

namespace cymetix.CSharp
{
    public partial class GetAssemblyNameForm : DataMatch.OkCancelForm
    {
        ///<summary>    Default constructor. </summary>
        public GetAssemblyNameForm()
        {
            InitializeComponent();

            this.ActiveControl = assemblyNameTextEdit;
        }

        ///<summary>    Name of the assembly. </summary>
        public string AssemblyName
        {
            get
            {
                return assemblyNameTextEdit.Text.Trim();
            }
        }
        private void ok_SimpleButton_Click( object sender, System.EventArgs e )
        {
            // Setting DialogResult on a form shown modally closes it with OK.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

    }
}
