/*
 * A user control that edits C# source for a CSharpProject, compiles it, and runs a chosen entry
 * point on a typed string. Setting CSharpProject hands the project to the referenced-assemblies
 * panel and loads the code of item 0 into the editor. Compile writes the editor text back into
 * item 0, then either shows the compiler errors or refills the entry-point list. Picking an entry
 * point sets it on the project and runs it, and editing the input reruns it once an entry point
 * exists.
 */
using System;
using DevExpress.XtraEditors;

namespace cymetix.CSharp
{
    public partial class CompileOnTheFlyControl : DevExpress.XtraEditors.XtraUserControl
    {
        private CSharpProject cSharpProject;

        ///<summary>    Default constructor. </summary>
        public CompileOnTheFlyControl()
        {
            InitializeComponent();
        }

        ///<summary>    The C shap project. </summary>
        [System.ComponentModel.Browsable(false)]
        public CSharpProject CSharpProject
        {
            get
            {
                return cSharpProject;
            }
            set
            {
                // A null assignment is ignored, so the previous project and editor contents stay
                // in place.
                if( value != null )
                {
                    cSharpProject = value;

                    referencedAssembliesControl.CShapProject = cSharpProject;

                    // The editor is loaded with item 0 whenever the project has at least one item.
                    if( cSharpProject.Count >= 1 )
                    {
                        // The highlighter is looked up by a ".cs" file name so the editor colours
                        // the text as C#; OptionsChanged and Refresh make the new strategy and
                        // text appear.
                        this.simpleTextEditorControl.Document.HighlightingStrategy = ICSharpCode.TextEditor.Document.HighlightingManager.Manager.FindHighlighterForFile( "test.cs" );
                        this.simpleTextEditorControl.Text = cSharpProject.Code[ 0 ];
                        this.simpleTextEditorControl.FileName = "test.cs";
                        this.simpleTextEditorControl.OptionsChanged();
                        this.simpleTextEditorControl.Refresh();
                    }
                }
            }
        }

            /// <summary>    Runs this object. </summary>
        private void run()
        {
            string s = inputTextEdit.Text;

            // The string returned by the project's Run for the current input replaces whatever the
            // output box showed before.
            outputTextEdit.Text = this.CSharpProject.Run( s );
        }

        public void Compile()
        {
            if( this.CSharpProject != null )
            {
                // Only item 0 receives the editor text, so unsaved edits are copied into the
                // project before every build.
                this.CSharpProject[ 0 ].Code = this.simpleTextEditorControl.Text;

                // On failure the errors panel is shown with the project's error text; on success
                // it is hidden and emptied.
                if( !this.CSharpProject.Compile() )
                {
                    compilerErrorsGroupControl.Visible = true;
                    compilerErrorsMemoEdit.Text = this.CSharpProject.CompilerErrorsText;
                }
                else
                {
                    compilerErrorsGroupControl.Visible = false;
                    compilerErrorsMemoEdit.Text = "";

                    this.entryPointComboBoxEdit.Properties.Items.Clear();
                    this.entryPointComboBoxEdit.Properties.Items.AddRange( this.CSharpProject.PossibleEntryPointNames );

                    if( this.entryPointComboBoxEdit.Properties.Items.Count > 0 )
                    {
                        // Going through -1 before 0 makes SelectedIndexChanged fire even when
                        // index 0 was already selected, so the handler sets the entry point again
                        // and runs the new build.
                        this.entryPointComboBoxEdit.SelectedIndex = -1;
                        this.entryPointComboBoxEdit.SelectedIndex = 0;
                    }
                }
            }
        }

        private void compileSimpleButton_Click( object sender, EventArgs e )
        {
            this.Compile();
        }

        #region  entryPointComboBoxEdit 

        ///<summary>    Handles the entry point combo box edit selected index changed. </summary>
        private void entryPointComboBoxEdit_SelectedIndexChanged( object sender, EventArgs e )
        {
            // A negative index, such as the -1 step in Compile, means nothing is selected, so no
            // entry point is set and nothing runs.
            if( entryPointComboBoxEdit.SelectedIndex >= 0 )
            {
                string entryPointName = Convert.ToString( entryPointComboBoxEdit.SelectedItem );

                this.CSharpProject.SetEntryPoint( entryPointName );

                this.run();
            }
        }

        #endregion

        private void inputTextEdit_EditValueChanged( object sender, EventArgs e )
        {
            // Until a build has set an entry point there is nothing to run the input through.
            if( this.CSharpProject != null && this.CSharpProject.EntryPoint != null )
            {
                this.run();
            }
        }
    }
}
