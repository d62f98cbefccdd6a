/*
 * Event data for a project change, with a flag telling whether to return to the first page.
 */
namespace BrivoRia.Project
{
    using System;

    public class ProjectChangedEventArgs : EventArgs
    {
        public bool GotoFirstPage { get; set; }

        public ProjectChangedEventArgs()
        {
        }

        public ProjectChangedEventArgs(bool gotoFirstPage)
        {
            this.GotoFirstPage = gotoFirstPage;
        }
    }
}
