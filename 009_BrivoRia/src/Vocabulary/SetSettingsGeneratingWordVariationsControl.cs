/*
 * Shows word-variation generation options as a checklist and writes the user's choices back into a
 * GenerationWordsSettings object. VisibleOptions is a flag mask choosing which options get a
 * checkbox. SetGenerationSettings stores the settings and rebuilds the list.
 * GetSelectedGenerationSettings turns every option off, restores hidden options that were on, then
 * turns on each checked one. The settings object is edited in place and returned, so the caller's
 * instance changes too.
 */
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using BrivoRia.Core.Extensions;
using BrivoRia.Core.Settings;

namespace BrivoRia.Vocabulary
{
    public  class SetSettingsGeneratingWordVariationsControl : UserControl
    {
        private IContainer components;
        private GroupBox groupBox2;
        private DevExpress.XtraEditors.CheckedListBoxControl SettingsWordGenerationCheckList;

        /// <summary>
        /// Starts from ImportSettings.Current until SetGenerationSettings replaces it. If null is
        /// passed, the list stays empty and the getter returns null.
        /// </summary>
        private GenerationWordsSettings generationSettings = new GenerationWordsSettings(ImportSettings.Current);

        public SetSettingsGeneratingWordVariationsControl()
        {
            InitializeComponent();
            //default == all
            VisibleOptions = GenerationOptions.All;
        }

        /// <summary>
        /// Read by Refresh only when SetGenerationSettings runs, so a change shows in the list at
        /// the next SetGenerationSettings call.
        /// </summary>
        public GenerationOptions VisibleOptions { get; set; }

        public void SetGenerationSettings(GenerationWordsSettings settings)
        {
            generationSettings = settings;
            this.InvokeAction(Refresh);
        }

        public GenerationWordsSettings GetSelectedGenerationSettings()
        {
            if (generationSettings != null)
            {
                // Options without a checkbox keep their current value.
                var keptHiddenOptions = BrivoRia.Core.Extensions.EnumExtensions.GetValues<GenerationOptions>()
                    .Where(o => !VisibleOptions.HasFlag(o) && o != GenerationOptions.None && o != GenerationOptions.All
                                && generationSettings.GetEnumGenerationOptionsValue(o.ToString()))
                    .Select(o => o.ToString())
                    .ToList();
                // Hidden values are captured before this reset wipes them. Example: with
                // VisibleOptions covering options A and B, C on in the settings and only A
                // checked, the result has A and C on and B off.
                generationSettings.SwitchOFFGenerationOptions();
                foreach (var hidden in keptHiddenOptions)
                {
                    generationSettings.SetEnumGenerationOptionsValue(hidden);
                }
                // Checked values are the option name strings that Refresh added, so they map back
                // to options by name.
                foreach (var v in SettingsWordGenerationCheckList.Items.GetCheckedValues().Cast<object>().ToList().Select(v => (string)v))
                {
                    generationSettings.SetEnumGenerationOptionsValue(v);
                }
            }

            return generationSettings;
        }

        private void Refresh()
        {
            // Cleared first so repeated calls don't add duplicate entries.
            SettingsWordGenerationCheckList.Items.Clear();
            if (generationSettings != null)
            {
                foreach (GenerationOptions option in BrivoRia.Core.Extensions.EnumExtensions.GetValues<GenerationOptions>())
                {
                    // None is excluded because HasFlag with a zero value is true for any mask. All
                    // is excluded because it is a mask, not a single option.
                    if (VisibleOptions.HasFlag(option) && option != GenerationOptions.None && option != GenerationOptions.All)
                    {
                        // Each checkbox starts in the state the settings hold for that option.
                        SettingsWordGenerationCheckList.Items.Add(option.ToString(), generationSettings.GetEnumGenerationOptionsValue(option.ToString()));
                    }
                }
            }
        }

        protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer layout: the checklist fills a group box, and the group box fills the control.
		/// </summary>
		private void InitializeComponent()
		{
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.SettingsWordGenerationCheckList = new DevExpress.XtraEditors.CheckedListBoxControl();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SettingsWordGenerationCheckList)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.SettingsWordGenerationCheckList);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(150, 150);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Generate word variations";
            // 
            // SettingsWordGenerationCheckList
            // 
            this.SettingsWordGenerationCheckList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SettingsWordGenerationCheckList.Location = new System.Drawing.Point(3, 16);
            this.SettingsWordGenerationCheckList.Name = "SettingsWordGenerationCheckList";
            this.SettingsWordGenerationCheckList.Size = new System.Drawing.Size(144, 131);
            this.SettingsWordGenerationCheckList.TabIndex = 13;
            // 
            // SetSettingsGeneratingWordVariationsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Name = "SetSettingsGeneratingWordVariationsControl";
            groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SettingsWordGenerationCheckList)).EndInit();
            this.ResumeLayout(false);

		}
    }
}
