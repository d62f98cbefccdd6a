using BrivoRia.Core.Entities.Security;
using System.ComponentModel;
using System.Windows.Forms;
using BrivoRia.Statistic;


namespace BrivoRia.Dashboard
{
    using Project = BrivoRia.Core.Entities.Security.Project;

    /// <summary>
    /// Виджет для аппрувинга
    /// </summary>
    public class ApproveWidget : BaseWidget
    {
        private IContainer components;
        /// <summary>
        /// Docked to fill the widget, so it follows the widget's size.
        /// </summary>
        private ApproveStatisticControl ApproveStatisticControl;

        public ApproveWidget()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Вызывается при активации страницы со статистикой.
        /// </summary>
        protected override void ActivateWidget()
        {
            this.ReloadData();
        }

        /// <summary>
        /// Обрабатывает событие смены проекта
        /// </summary>
        /// <param name="project">Проект</param>
        protected override void CurrentProjectChanged(Project project)
        {
            // Uses the same path as activation, so approval figures are reloaded whenever the
            // project changes.
            this.ReloadData();
        }

        /// <summary>
        /// Выполняет перезагрузку виджета
        /// </summary>
        protected override void ReloadData()
        {
            // Unlike the categorization widget, there is no sources list to refresh here.
            this.ApproveStatisticControl.ReloadData();
        }

        /// <summary>
        /// Очищает все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">Истинно, если управляемые ресурсы должны быть удалены;
        /// иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            // components can be null. base.Dispose still runs on both paths.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ApproveStatisticControl = new BrivoRia.Statistic.ApproveStatisticControl();
            this.SuspendLayout();
            // 
            // ApproveStatisticControl
            // 
            this.ApproveStatisticControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ApproveStatisticControl.Location = new System.Drawing.Point(0, 0);
            this.ApproveStatisticControl.Name = "ApproveStatisticControl";
            this.ApproveStatisticControl.Size = new System.Drawing.Size(560, 414);
            this.ApproveStatisticControl.TabIndex = 0;
            // 
            // ApproveWidget
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ApproveStatisticControl);
            this.Name = "ApproveWidget";
            this.Size = new System.Drawing.Size(560, 414);
            this.ResumeLayout(false);

        }
    }
}
