/*
 * Lists the option pages that report NeedShow on the left and shows the selected page on the
 * right. A page is docked, added to the panel and activated only the first time it is selected. On
 * load, the page whose identity matches InitialOption is selected, or the first page if none
 * matches. On OK, each page added so far is validated: the first invalid one is selected again and
 * the dialog stays open, otherwise all of them are saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrivoRia.Core;
using BrivoRia.Dialogs;
using DevExpress.XtraEditors;

namespace BrivoRia.Options
{
    /// <summary>
    /// The program's options: one page per IOptionsControl, listed on the left. OK saves every
    /// page that was shown once all of those are valid.
    /// </summary>
    public class OptionsDialog : BaseDialog
    {
        private readonly List<IOptionsControl> pages;
        private readonly ListBox PagesListBox;
        private readonly PanelControl PagePanel;
        /// <summary>
        /// Held in its own field so IsDbChanged can read the storage page directly after the dialog
        /// closes.
        /// </summary>
        private readonly StorageOptionsControl storagePage;

        public OptionsDialog()
        {
            storagePage = new StorageOptionsControl();
            // Pages with NeedShow false are dropped here, before the list box is filled. This
            // keeps list box indexes and indexes into pages the same, which ValidateUserInput and
            // OptionsDialog_Load rely on.
            pages = new List<IOptionsControl>
            {
                storagePage,
                new ImportOptionsControl(),
                new OutputOptionsControl(),
                new RestoreProjectOptionsControl()
            }.Where(page => page.NeedShow).ToList();

            PagesListBox = new ListBox { Dock = DockStyle.Left, Width = 170, IntegralHeight = false, DisplayMember = "DisplayText" };
            PagePanel = new PanelControl { Dock = DockStyle.Fill };
            // The bottom padding of 40 leaves room for the OK and Cancel buttons, placed at y 430
            // in a client area 465 high.
            var content = new Panel { Dock = DockStyle.Fill, Padding = new Padding(0, 0, 0, 40) };
            content.Controls.Add(PagePanel);
            content.Controls.Add(PagesListBox);
            Controls.Add(content);
            // Sends the panel to the back of the z-order, so the OK and Cancel buttons from the
            // base dialog are drawn above it.
            Controls.SetChildIndex(content, Controls.Count - 1);
            foreach (var page in pages)
            {
                // Wrapped in PageItem, whose DisplayText the list box shows through DisplayMember.
                PagesListBox.Items.Add(new PageItem(page));
            }
            PagesListBox.SelectedIndexChanged += PagesListBox_SelectedIndexChanged;
            ClientSize = new System.Drawing.Size(755, 465);
            OkButton.Location = new System.Drawing.Point(590, 430);
            CancelButton.Location = new System.Drawing.Point(670, 430);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Options";
            Load += OptionsDialog_Load;
        }

        /// <summary>
        /// The page shown first.
        /// </summary>
        public OCIdentity InitialOption { get; set; }

        public bool IsDbChanged
        {
            get { return storagePage.IsDbChanged; }
        }

        public bool IsDataRecalculationNeeded
        {
            // True if any page asks for a recalculation, whether or not it was shown.
            get { return pages.Any(page => page.IsDataRecalculationNeeded); }
        }

        protected override bool ValidateUserInput()
        {
            // A page never shown holds no edits: only the loaded pages are checked and saved.
            var loaded = pages.Where(page => PagePanel.Controls.Contains((Control)page)).ToList();
            // FirstOrDefault keeps list order, so the topmost invalid page is the one brought
            // back.
            var invalid = loaded.FirstOrDefault(page => !page.IsValid());
            if (invalid != null)
            {
                // Setting the index raises the selection handler, which brings the invalid page to
                // the front.
                PagesListBox.SelectedIndex = pages.IndexOf(invalid);
                return false;
            }
            foreach (var page in loaded)
            {
                // Pages are saved only after every loaded page has passed, so a failed check
                // leaves nothing half saved.
                page.Save();
            }
            return true;
        }

        private void OptionsDialog_Load(object sender, EventArgs e)
        {
            // Setting SelectedIndex below raises the change handler, which adds and activates the
            // page. pages is never empty, because the storage page's NeedShow is always true.
            int index = pages.FindIndex(page => page.Identity == InitialOption);
            PagesListBox.SelectedIndex = index >= 0 ? index : 0;
        }

        private void PagesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var item = PagesListBox.SelectedItem as PageItem;
            // Null when the selection is cleared.
            if (item == null)
            {
                return;
            }
            var control = (Control)item.Page;
            // Runs only on the first visit, so Activate does not reload settings over the user's
            // edits when the page is visited again.
            if (!PagePanel.Controls.Contains(control))
            {
                control.Dock = DockStyle.Fill;
                PagePanel.Controls.Add(control);
                item.Page.Activate();
            }
            // Pages stay in the panel once added; the selected one is raised above the others.
            control.BringToFront();
            // The last shown page is recorded only in memory here. It is written to disk when
            // something later calls the settings' Save, such as the storage page's Save.
            CommonSettings.Default.LastSettingsPage = item.Page.Identity.ToString();
        }

        /// <summary>
        /// Wraps a page for the list box, giving DisplayMember a property to read.
        /// </summary>
        private class PageItem
        {
            public PageItem(IOptionsControl page)
            {
                Page = page;
            }

            public IOptionsControl Page { get; private set; }

            public string DisplayText
            {
                get { return Page.DisplayText; }
            }
        }
    }
}
