/*
 * Provides a dashboard widget base that loads its data, reacts to project changes and keeps
 * toolbar commands and child views in step with the processing engine. On load it walks the whole
 * child control tree once to collect views and engine-notified controls, then subscribes to engine
 * task state changes and to the application's idle event. Each idle pass recomputes the enabled
 * and visible state of every registered command from its view and the current user's UI access
 * rights. Task state changes are forwarded to the collected controls on the UI thread. Derived
 * widgets supply data loading, activation and project-change work through the protected virtual
 * hooks.
 */
using BrivoRia.Core;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Security;
using BrivoRia.DataGovernance.ChartFillers;
using BrivoRia.Engine;
using BrivoRia.Engine.EventArguments;
using BrivoRia.Engine.Tasks;
using BrivoRia.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using log4net;
using ProductMatch.Common.UI.Contracts;
using ProductMatch.Common.UI.Help;
using ProductMatch.Common.UI.Security;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BrivoRia.Dashboard
{
    using Project = BrivoRia.Core.Entities.Security.Project;

  public partial class BaseWidget : UserControl, IWidget, IMasterView
  {
    /// <summary>
    /// With asyncLoad true, the overridable ReloadData runs on a thread-pool task and this call
    /// returns at once, so overrides must not touch controls directly; with false it runs on the
    /// caller's thread.
    /// </summary>
    public void Reload(bool asyncLoad = true)
    {
      if (asyncLoad)
      {
        var task = new System.Threading.Tasks.Task(ReloadData);
        task.Start();
      }
      else
      {
        ReloadData();
      }
    }

    /// <summary>
    /// Gives the ActivateWidget hook the same threading choice as Reload.
    /// </summary>
    public void Activate(bool asyncLoad = true)
    {
      if (asyncLoad)
      {
        var task = new System.Threading.Tasks.Task(ActivateWidget);
        task.Start();
      }
      else
      {
        ActivateWidget();
      }
    }

    public virtual void Disable()
    {
    }

    /// <summary>
    /// Always runs the hook on a background task, even when called from the UI thread, and nothing
    /// waits for it to finish.
    /// </summary>
    public void ProjectChanged(Project project)
    {
      System.Threading.Tasks.Task task = new System.Threading.Tasks.Task(() =>
      {
        CurrentProjectChanged(project);
      });
      task.Start();
    }

    public virtual void SaveLayout() { }

    public virtual void RestoreLayout() { }

    /// <summary>
    /// Only the first direct child implementing IControlHelp is consulted; the loop stops there
    /// even when its TopicId is blank, and then no help is shown.
    /// </summary>
    public void ShowHelp()
    {
      foreach (Control control in Controls)
      {
        if (control is IControlHelp)
        {
          IControlHelp iControl = (IControlHelp)control;

          if (!String.IsNullOrWhiteSpace(iControl.TopicId))
          {
            Help.ShowHelp(this, Paths.HelpFilePath, HelpNavigator.Topic, iControl.TopicId);
          }
          break;
        }
      }
    }

    /// <summary>
    /// Derived widgets must override this because the base version throws; on the async path the
    /// exception is raised inside the started task, not to the caller of Reload.
    /// </summary>
    protected virtual void ReloadData()
    {
      throw new NotImplementedException("You should override base method 'Execute()'");
    }

    protected virtual void ActivateWidget()
    {
    }

    protected virtual void CurrentProjectChanged(Project project)
    {
    }

    /// <summary>
    /// Must run after the child controls exist; OnLoad calls it once.
    /// </summary>
    private void InitializeViews()
    {
      InitializeViews(Controls);
      Application.Idle += ApplicationIdle;
    }

    /// <summary>
    /// Walks the whole control tree depth-first, so views nested in panels are found too; a control
    /// implementing both IView and IEngineNotified is added to both lists.
    /// </summary>
    private void InitializeViews(Control.ControlCollection controls)
    {
      foreach (Control control in controls)
      {
        IView view = control as IView;

        if (view != null)
        {
          view.Initialize(this);
          viewList.Add(new ViewItem(view.Name, view));
        }

        IEngineNotified notification = control as IEngineNotified;
        if (notification != null)
        {
          notificationList.Add(notification);
        }

        InitializeViews(control.Controls);
      }
    }

    private void ApplicationIdle(object sender, EventArgs e)
    {
      RefreshCommands();
    }

    /// <summary>
    /// Runs on every idle event and skips the whole pass while the engine is busy, which leaves
    /// command states as they were last set. For each command, the view's flags first decide a
    /// button's pressed state, then security rules decide enablement and visibility.
    /// </summary>
    private void RefreshCommands()
    {
      if (DMController.Engine.State == EngineState.IsBusy)
      {
        return;
      }

      foreach (ViewItem viewItem in viewList)
      {
        Dictionary<string, CommandFlag> viewAccess = SecurityManager.Current.GetUIAccess(viewItem.ControlName);

        IView view = viewItem.View;
        foreach (UICommand command in commands.FindAll(c => c.View.Equals(view)))
        {
          CommandFlag flags;
          view.RefreshCommandState(command.Name, out flags);

          BarButtonItem buttonItem = command.BarItem as BarButtonItem;
          if (buttonItem != null)
          {
            if (flags.HasFlag(CommandFlag.Down)) { buttonItem.Down = true; }
            if (flags.HasFlag(CommandFlag.Up)) { buttonItem.Down = false; }
          }

          // A command missing from the user's access map is disabled; a Disabled or Unvisible
          // entry replaces the view's flags, and any other entry keeps them.
          if (viewAccess.ContainsKey(command.Name))
          {
            CommandFlag value = viewAccess[command.Name];

            if (value == CommandFlag.Disabled) flags = CommandFlag.Disabled;
            else if (value == CommandFlag.Unvisible) flags = CommandFlag.Unvisible;
          }
          else
          {
            flags = CommandFlag.Disabled;
          }

          // Enabling also requires the engine to be idle, checked here through IsBusy, separately
          // from the State check at the top.
          command.BarItem.Enabled = !flags.HasFlag(CommandFlag.Disabled) && !(DMController.Engine.IsBusy);
          command.BarItem.Visibility = flags.HasFlag(CommandFlag.Unvisible) ? BarItemVisibility.Never : BarItemVisibility.Always;
        }
      }
    }

    /// <summary>
    /// Invoke blocks until the UI thread has delivered the notification to each control; a failure
    /// in one control is logged and delivery continues to the rest.
    /// </summary>
    private void EngineNotification(string taskName, TaskState notificationType)
    {
      foreach (IEngineNotified notified in notificationList)
      {
        try
        {
          EngineNotificationDelegate callDelegate = new EngineNotificationDelegate(EngineNotification);

          if (InvokeRequired)
          {
            Invoke(callDelegate, new object[] { new EngineNotification(notificationType, taskName), notified });
          }
          else
          {
            EngineNotification(new EngineNotification(notificationType, taskName), notified);
          }
        }
        catch (Exception ex)
        {
          log.Error(ex);
        }
      }
    }

    private void EngineNotification(EngineNotification notification, IEngineNotified notified)
    {
      notified.EngineNotification(notification);
    }

    /// <summary>
    /// Views and notified controls are collected before the engine subscription, so the first
    /// notification already reaches them.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      InitializeViews();

      DMController.Engine.CurrentTaskStateChanged += CurrentTaskStateChanged;
    }

    private void CurrentTaskStateChanged(object sender, TaskStateChangedEventArgs e)
    {
      EngineNotification(e.TaskName, e.State);
    }
  }

  partial class BaseWidget : IMasterView
  {
    /// <summary>
    /// commands is filled through RegisterUICommand(s), while viewList and notificationList are
    /// filled only by InitializeViews.
    /// </summary>
    private readonly List<UICommand> commands = new List<UICommand>();
    private readonly List<IEngineNotified> notificationList = new List<IEngineNotified>();
    private readonly List<ViewItem> viewList = new List<ViewItem>();

    /// <summary>
    /// Matches the private EngineNotification overload so it can be marshalled through Invoke.
    /// </summary>
    private delegate void EngineNotificationDelegate(EngineNotification notification, IEngineNotified notified);

    private static readonly ILog log = LogManager.GetLogger(typeof(BaseWidget));
    #region IMasterView Implementation

    public void ActivateView(string viewName)
    {
    }

    public void EnableView(string viewName, bool activate)
    {
    }
    #endregion

    #region Methods

    public void RegisterUICommands(IEnumerable<UICommand> commandList)
    {
      foreach (UICommand command in commandList)
      {
        RegisterUICommand(command);
      }
    }

    public void RegisterUICommand(UICommand command)
    {
      if (commands == null)
      {
        return;
      }
      commands.Add(command);
    }

    public void SetStateMessage(string message)
    {
    }

    public void SetStateMessage(string message, int percentage, bool isMarqueeProgress)
    {
    }

    #endregion
  }
}
