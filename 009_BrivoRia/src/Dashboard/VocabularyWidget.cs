/*
 * Dashboard widget hosting a docked VocabularyControl. Activating the widget, an explicit reload
 * and a change of current project all refill the control's categories in the same way. The widget
 * also declares two category labels, a lock counter, a command list and two public events.
 */
using System;
using System.Collections.Generic;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Security;
using ProductMatch.Common.UI.Contracts;
using BrivoRia.Core;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrivoRia.Vocabulary;

namespace BrivoRia.Dashboard
{
    public class VocabularyWidget : BaseWidget
    {
        private const string AllCategoryes = "<All>";
        private const string NoCategory = "<Without Category>";
        private int lockCount;
        private readonly List<UICommand> commands = new List<UICommand>();

        public VocabularyWidget()
        {
            InitializeComponent();
        }

        protected override void ActivateWidget()
        {
            // FillCategories is the only refresh step, and all three hooks share it.
            VocabularyControl.FillCategories();
        }

        protected override void ReloadData()
        {
            VocabularyControl.FillCategories();
        }

        /// <summary>
        /// The project argument is not passed on; FillCategories rebuilds the categories for the
        /// current project.
        /// </summary>
        protected override void CurrentProjectChanged(BrivoRia.Core.Entities.Security.Project project)
        {
            VocabularyControl.FillCategories();
        }
        public event EventHandler DataChanged;
        public event EventHandler DataChangeBegin ;

        private System.ComponentModel.IContainer components = null;
        private BrivoRia.Vocabulary.VocabularyControl VocabularyControl;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.VocabularyControl = new BrivoRia.Vocabulary.VocabularyControl();
            this.SuspendLayout();
            this.VocabularyControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VocabularyControl.Location = new System.Drawing.Point(0, 0);
            this.VocabularyControl.Name = "VocabularyControl";
            this.VocabularyControl.Size = new System.Drawing.Size(590, 400);
            this.VocabularyControl.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.VocabularyControl);
            this.Name = "VocabularyWidget";
            this.Size = new System.Drawing.Size(590, 400);
            this.ResumeLayout(false);
        }
    }
}
