namespace BrivoRia.WPFControls.HierarchyControls
{
  using System;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Input;

  /// <summary>
  /// Interaction logic for MagnifierWorkspace.xaml
  /// </summary>
  public partial class MagnifierWorkspace : UserControl, IMagnifierWorkspace
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="MagnifierWorkspace"/> class.
    /// </summary>
    public MagnifierWorkspace()
    {
      this.InitializeComponent();
    }

    /// <summary>
    /// Occurs when [click].
    /// </summary>
    public event EventHandler Click;
    /// <summary>
    /// Occurs when [escape key down].
    /// </summary>
    public event EventHandler EscapeKeyDown;

    /// <summary>
    /// Shows or hides the magnifier.
    /// </summary>
    public bool IsShown
    {
      get { return this.Visibility == Visibility.Visible; }
      set { this.Visibility = value ? Visibility.Visible : Visibility.Hidden; }
    }

    /// <summary>
    /// Initializes the magnifier.
    /// </summary>
    /// <param name="mainCanvas">The main canvas.</param>
    public void InitializeMagnifier(Canvas mainCanvas)
    {
      // The brush paints the given canvas into the magnifier rectangle, so nothing appears until
      // this is called.
      this.MagnifierBrush.Visual = mainCanvas;
    }

    #region Events
    private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
    {
      // Any mouse button raises Click, passing the original sender and empty arguments.
      if (this.Click != null)
      {
        this.Click.Invoke(sender, EventArgs.Empty);
      }
    }

    private void UserControl_KeyDown(object sender, KeyEventArgs e)
    {
      // Only Escape raises this event. KeyDown reaches the control only while focus is on it or
      // inside it.
      if (e.Key == Key.Escape && this.EscapeKeyDown != null)
      {
        this.EscapeKeyDown.Invoke(sender, EventArgs.Empty);
      }
    }
    #endregion Events

  }
}
