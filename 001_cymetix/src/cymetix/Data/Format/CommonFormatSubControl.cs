/*
 * Base user control for format sub-panels. It holds a DataMatch.Project that derived controls read
 * through the protected field or the Project property, and it disposes its component container
 * along with the control.
 */
using DevExpress.XtraEditors;

namespace cymetix.Data.Format
{
    public class CommonFormatSubControl : DevExpress.XtraEditors.XtraUserControl
    {
        protected DataMatch.Project project;
        private System.ComponentModel.IContainer components;

        public CommonFormatSubControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Virtual so a derived control can react when a project is assigned; the base setter only
        /// stores the value, and the getter returns null until one is set.
        /// </summary>
        public virtual DataMatch.Project Project
        {
            set
            {
                project = value;
            }
            get
            {
                return project;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
