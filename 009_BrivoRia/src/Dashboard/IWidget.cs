/*
 * Contract for a dashboard widget: it reloads or activates, asynchronously unless told otherwise,
 * can be disabled, follows project changes, and saves or restores its layout.
 */
using BrivoRia.Core.Entities.Security;

namespace BrivoRia.Dashboard
{
    using Project = BrivoRia.Core.Entities.Security.Project;

    public interface IWidget
    {
        void Reload(bool asyncLoad = true);

        void Activate(bool asyncLoad = true);

        void Disable();

        void ProjectChanged(Project project);

        void SaveLayout();

        void RestoreLayout();
    }
}
