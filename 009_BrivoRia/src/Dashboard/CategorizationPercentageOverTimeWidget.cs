using BrivoRia.Core.Entities.Security;
using System.ComponentModel;
using System.Windows.Forms;
using BrivoRia.Statistic;

namespace BrivoRia.Dashboard
{
    using Project = BrivoRia.Core.Entities.Security.Project;

    /// <summary>
    /// Виджет для категоризации процента прогресса по времени
    /// </summary>
    public class CategorizationPercentageOverTimeWidget : BaseWidget
    {
        #region fields

        private IContainer components;
        /// <summary>
        /// Docked to fill the widget, so it resizes with the dashboard area.
        /// </summary>
        private CategorizationPercentageOverTimeControl CategorizationPercentageControl;

        #endregion

        #region constructors

        public CategorizationPercentageOverTimeWidget()
        {
            this.InitializeComponent();
        }

        #endregion

        #region overridden methods
        /// <summary>
        /// Вызывается при активации страницы со статистикой.
        /// </summary>
        protected override void ActivateWidget()
        {
            this.ReloadData();
        }

        /// <summary>
        /// Выполняет перезагрузку виджета
        /// </summary>
        protected override void ReloadData()
        {
            // Data is reloaded before the sources list is refreshed. Both steps run on every
            // activation and project switch.
            this.CategorizationPercentageControl.ReloadData();
            this.CategorizationPercentageControl.RefreshSourcesList();
        }

        /// <summary>
        /// Обрабатывает событие смены проекта
        /// </summary>
        /// <param name="project">Проект</param>
        protected override void CurrentProjectChanged(Project project)
        {
            // The project argument is not passed on, because the control reloads for itself.
            this.ReloadData();
        }

        /// <summary>
        /// Очищает все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">Истинно, если управляемые ресурсы должны быть удалены;
        /// иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            // components can be null. base.Dispose still runs, so child controls are released
            // either way.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region methods

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.CategorizationPercentageControl = new BrivoRia.Statistic.CategorizationPercentageOverTimeControl();
            this.SuspendLayout();
            // 
            // CategorizationPercentageControl
            // 
            CategorizationPercentageControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CategorizationPercentageControl.Location = new System.Drawing.Point(0, 0);
            this.CategorizationPercentageControl.Name = "CategorizationPercentageControl";
            this.CategorizationPercentageControl.Size = new System.Drawing.Size(386, 157);
            this.CategorizationPercentageControl.TabIndex = 0;
            // 
            // CategorizationPercentageOverTimeWidget
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CategorizationPercentageControl);
            this.Name = "CategorizationPercentageOverTimeWidget";
            this.Size = new System.Drawing.Size(386, 157);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
