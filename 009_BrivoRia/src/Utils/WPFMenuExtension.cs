/*
 * Adds hover icon menus to the user controls that sit directly on a canvas and implement
 * IItemWithMenu, drawing each menu as an adorner above its control. Hovering a control raises
 * QueryStaticMenuCommands and then QueryMenuCommands to collect MenuCommand entries, and a click
 * on an icon is passed back out through CommandPressed with the command string and the adorned
 * element. AddMenu attaches a menu to one element directly and records HierarchyWorkspaceItemBase
 * items in a static-menu table that RemoveStaticMenu reads. RefreshItems has to be called again
 * whenever the canvas children change, because mouse handlers are hooked only onto the children
 * present at that time.
 */
namespace BrivoRia.Utils
{
	using BrivoRia.Core.Contracts;
	using BrivoRia.WPFControls.HierarchyControls;
	using log4net;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Documents;
	using System.Windows.Media;
	using System.Windows.Media.Animation;
	using System.Windows.Media.Imaging;

    public class WPFMenuExtension
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(WPFMenuExtension));

        /// <summary>
        /// Controls whose MouseEnter and MouseLeave handlers RefreshItems attached, kept so that
        /// Clear can strip their adorners and unhook them.
        /// </summary>
        private readonly List<UserControl> manegedItems;
        
        /// <summary>
        /// One entry per HierarchyWorkspaceItemBase passed to AddMenu, remembering the control and
        /// the adorner layer so RemoveStaticMenu can find its adorners later.
        /// </summary>
        private Dictionary<HierarchyWorkspaceItemBase, StaticMenu> staticMenus = new Dictionary<HierarchyWorkspaceItemBase, StaticMenu>();

        /// <summary>
        /// The single hover menu currently shown; null means no hover menu is open (see
        /// IsMenuOpened).
        /// </summary>
        private DefaultMenuAdorner menuAdorner;

        /// <summary>
        /// The control most recently entered by the mouse, so the next enter can report it as left
        /// before a new menu opens.
        /// </summary>
        private UserControl LastElement { get; set; }

        /// <summary>
        /// Raised after QueryStaticMenuCommands on hover; handlers add entries to args.Commands,
        /// which is shared with that earlier event.
        /// </summary>
        public event EventHandler<QueeryMenuCommandsEventArgs> QueryMenuCommands;

		public event EventHandler<QueeryMenuCommandsEventArgs> QueryStaticMenuCommands;

        public event EventHandler<CommandPressedEventArgs> CommandPressed;
        /// <summary>
        /// Создает новый экземпляр WPFMenuExtension и присоеденяет его к указанному элементу
        /// </summary>
        /// <param name="canvas">To element to attach WPFMenuExtension</param>
        public WPFMenuExtension(Canvas canvas)
        {
            if (canvas == null)
            {
                throw new ArgumentNullException("canvas");
            }
            // The canvas must be set before RefreshItems, which reads its children and adorner
            // layer.
            Canvas = canvas;
            manegedItems = new List<UserControl>();
            RefreshItems();
        }

        private Canvas Canvas { get; set; }

        /// <summary>
        /// Обновляет условия на которых показывается меню
        /// </summary>
        public void RefreshItems()
        {
            // Clearing first keeps handlers from being attached twice to a control that is still
            // on the canvas.
            Clear();

            foreach (UIElement element in Canvas.Children)
            {
                // Only direct children of the canvas are scanned, and a child is managed only if
                // it both implements IItemWithMenu and is a UserControl.
                if (element is IItemWithMenu)
                {
                    var userControl = element as UserControl;
                    if (userControl != null)
                    {
                        userControl.MouseEnter += UserControlMouseEnter;
                        userControl.MouseLeave += UserControlMouseLeave;
                        manegedItems.Add(userControl);
                    }
                }
            }
        }



        public void AddMenu(UserControl element, IEnumerable<MenuCommand> commands)
        {
            if (element == null)
                return;
            // Elements not on this canvas, or without IItemWithMenu, are ignored without error.
            if (!Canvas.Children.Contains(element))
                return;
            if (!(element is IItemWithMenu))
                return;
			var layer = AdornerLayer.GetAdornerLayer(Canvas);
	        if (layer == null)
                return;
            // Any earlier DefaultMenuAdorner on the element is removed, so repeated calls replace
            // the menu rather than stacking it.
            var exsistMenus = layer.GetAdorners(element);
            if (exsistMenus != null)
                foreach (var existingAdorner in exsistMenus)
                {
                    if (existingAdorner is DefaultMenuAdorner)
                        layer.Remove(existingAdorner);
                }
            var adorner = new DefaultMenuAdorner(element);
            adorner.RegisterCommand(commands);
            // This adds whatever delegates the outer CommandPressed event holds right now;
            // handlers subscribed after this call are not reached from this adorner.
            adorner.CommandPressed += CommandPressed;
            layer.Add(adorner);
            var currentItem = element as HierarchyWorkspaceItemBase;
            // The static-menu record is created only on the first call for an item; later calls
            // keep the original entry.
            if (currentItem != null && !staticMenus.ContainsKey(currentItem))
            {
                var menu = new StaticMenu(element, layer);
                staticMenus.Add(currentItem, menu);
            }
        }

        public void RemoveStaticMenu(HierarchyWorkspaceItemBase item)
        {
            if (!staticMenus.ContainsKey(item))
                return;
            // The entry is looked up through the same key again to obtain both the control and the
            // layer that AddMenu stored.
            var staticMenu =
                staticMenus.Where(m => m.Key == item).FirstOrDefault();
            var adorners = staticMenu.Value.Layer.GetAdorners(staticMenu.Value.Control);
            if (adorners == null)
                return;
            // Only the first adorner found on the control is removed; if there is none, the method
            // returns and the dictionary entry stays.
            var adorner = adorners.FirstOrDefault();
            if (adorner == null)
                return;
            AdornerLayer.GetAdornerLayer(Canvas).Remove(adorner);
            staticMenus.Remove(item);
        }
        private void Clear()
        {
            // The layer may be null; in that case adorners are skipped, but handlers are still
            // detached.
            var layer = AdornerLayer.GetAdornerLayer(Canvas);
            foreach (var element in manegedItems)
            {
                if (layer != null)
                {
                    var menus = layer.GetAdorners(element);
                    if (menus != null)
                        menus.ToList().ForEach(layer.Remove);
                }
                element.MouseEnter -= UserControlMouseEnter;
                element.MouseLeave -= UserControlMouseLeave;
            }
            manegedItems.Clear();
            // Any open hover menu is closed as well, because its element may no longer be managed.
            HideMenu();
        }


        private void HideMenu()
        {
            if (!IsMenuOpened)
                return;
            AdornerLayer.GetAdornerLayer(Canvas).Remove(menuAdorner);
            menuAdorner = null;
        }

        private bool IsMenuOpened { get { return menuAdorner != null; } }

        private void ShowMenu(UserControl element)
        {
            if (IsMenuOpened)
            {
                // Entering the element that already owns the open menu leaves it as is; any other
                // element closes it first.
                if (menuAdorner.AdornedElement == element)
                    return;
                HideMenu();
            }
            // Without write rights no hover menu is built, and the previous one has already been
            // hidden.
            if (!DMController.UserHasRightsToWrite)
            {
                return;
            }

            // DynamicMenu is true for the hover menu; static handlers run first, so their commands
            // come before the dynamic ones in the menu.
            var args = new QueeryMenuCommandsEventArgs(element, true);
			OnQueryStaticMenuCommands(args);
			OnQueeyMenuCommands(args);
            // If no handler supplied any command, nothing is drawn and menuAdorner stays null.
            if (args.Commands.Count == 0)
                return;
            var layer = AdornerLayer.GetAdornerLayer(Canvas);

            menuAdorner = new DefaultMenuAdorner(element);
            menuAdorner.RegisterCommand(args.Commands);
            // Clicks on the hover menu go through Command_CommandPressed, which reads the outer
            // event at click time, unlike AddMenu's direct subscription.
            menuAdorner.CommandPressed += Command_CommandPressed;

            layer.Add(menuAdorner);
        }

        private void Command_CommandPressed(object sender, CommandPressedEventArgs e)
        {
            if (CommandPressed != null)
                CommandPressed(sender, e);
        }

        private void OnQueeyMenuCommands(QueeryMenuCommandsEventArgs e)
        {
            EventHandler<QueeryMenuCommandsEventArgs> handler = QueryMenuCommands;
            if (handler != null)
                handler(this, e);
        }

		private void OnQueryStaticMenuCommands(QueeryMenuCommandsEventArgs e)
		{
			if (QueryStaticMenuCommands != null)
				QueryStaticMenuCommands(this, e);
		}

		/// <summary>
		/// Unlike OnQueryStaticMenuCommands, the sender here is the element itself rather than this
		/// extension.
		/// </summary>
		private void OnQueryShowStaticMenuCommands(QueeryMenuCommandsEventArgs e)
		{
			if (QueryStaticMenuCommands != null)
				QueryStaticMenuCommands(e.Element, e);
		}

        private void UserControlMouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // The element left behind is announced through QueryStaticMenuCommands with
            // DynamicMenu false, giving handlers a chance to update its static menu before the new
            // one opens.
            if (this.LastElement != null)
            {
                var args = new QueeryMenuCommandsEventArgs(this.LastElement, false);
                this.OnQueryShowStaticMenuCommands(args);
                this.LastElement = null;
            }
            // If the sender is not a UserControl, LastElement becomes null and ShowMenu receives
            // null.
            LastElement = sender as UserControl;
            ShowMenu(LastElement);
        }

        private void UserControlMouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {

        }
        /// <summary>
        /// Adorner holding one MenuElement per command, laid out in a row above the adorned
        /// element; it raises CommandPressed when an icon is pressed.
        /// </summary>
        class DefaultMenuAdorner : Adorner
        {
            readonly VisualCollection visualChildren;
            readonly List<MenuElement> menuElements;
            public event EventHandler<CommandPressedEventArgs> CommandPressed;



            /// <summary>
            /// Icon control for one command; its Name carries the command string, which
            /// ElementPreviewMouseDown reads back.
            /// </summary>
            class MenuElement : UserControl
            {
                public MenuElement(MenuCommand command)
                {
                    // Because Name is the carrier, the command string has to be accepted as a WPF
                    // element name.
                    Name = command.Command;
                    Image = command.Image;
                }

                public BitmapSource Image { get; private set; }

                public double IntermediateOpasity { get; set; }

                protected override void OnRender(DrawingContext drawingContext)
                {
                    // The image is drawn at its pixel size from the control's origin, independent
                    // of the zero-size rectangle used in ArrangeOverride.
                    drawingContext.DrawImage(Image,
                                             new Rect(0, 0, Image.PixelWidth, Image.PixelHeight));


                    base.OnRender(drawingContext);
                }
            }

            public DefaultMenuAdorner(UIElement adornedElement)
                : base(adornedElement)
            {
                visualChildren = new VisualCollection(this);
                menuElements = new List<MenuElement>();

            }

            private void RegisterCommand(MenuCommand command)
            {
                // Icons rest at 0.6 opacity and go to 1 only while hovered.
                var ui = new MenuElement(command)
                {
                    IntermediateOpasity = 0.6
                };


                ui.MouseEnter += ElementMouseEnter;
                ui.MouseLeave += ElementMouseLeave;
                ui.PreviewMouseDown += ElementPreviewMouseDown;
                ui.Loaded += ElementLoaded;

                // The tooltip is copied once at registration, so later changes to
                // MenuCommand.ToolTip do not reach this icon.
                if (command.ToolTip != null)
                {
                    ui.ToolTip = command.ToolTip;
                }
                // Adding to visualChildren puts the icon into the adorner's visual tree;
                // menuElements keeps the typed list for layout.
                visualChildren.Add(ui);
                menuElements.Add(ui);
            }

            void ElementPreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
            {
				var args = new CommandPressedEventArgs(((MenuElement)sender).Name, AdornedElement);
                if (CommandPressed != null)
                    CommandPressed(this, args);
                // Marking the press handled stops it from routing any further once the command has
                // been reported.
                e.Handled = true;
            }

            public void RegisterCommand(IEnumerable<MenuCommand> commands)
            {
                foreach (var command in commands)
                {
                    RegisterCommand(command);
                }

            }
            void ElementLoaded(object sender, RoutedEventArgs e)
            {
                var ui = (MenuElement)sender;
                // On load each icon fades in from 0 to its resting opacity over 600 ms.
                var animation = new DoubleAnimation(0, ui.IntermediateOpasity,
                                                    new Duration(TimeSpan.FromMilliseconds(600)));
                ui.BeginAnimation(OpacityProperty, animation);
                e.Handled = true;
            }
            void ElementMouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
            {
                var ui = (MenuElement)sender;
                var animation = new DoubleAnimation(1, ui.IntermediateOpasity,
                                                    new Duration(TimeSpan.FromMilliseconds(200)));
                ui.BeginAnimation(OpacityProperty, animation);
                e.Handled = true;
            }

            /// <summary>
            /// Hover raises opacity from 0.6 to 1 over 200 ms, and leaving reverses it.
            /// </summary>
            void ElementMouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
            {
                var ui = (MenuElement)sender;
                var animation = new DoubleAnimation(ui.IntermediateOpasity, 1,
                                                    new Duration(TimeSpan.FromMilliseconds(200)));
                ui.BeginAnimation(OpacityProperty, animation);
                e.Handled = true;
            }

            protected override Size ArrangeOverride(Size finalSize)
            {
                try
                {

                    // Example with icons 16x16 and 24x24: width = 16 + 24 + 5 * 2 = 50, height =
                    // 24, maxwidth = 24.
                    int width = menuElements.Select(m => m.Image.PixelWidth).Sum() + 5 * (menuElements.Count);
                    int height = menuElements.Select(m => m.Image.PixelHeight).Max();
                    int maxwidth = menuElements.Select(m => m.Image.PixelWidth).Max();

                    // The row is centred only when it is wider than the element by more than the
                    // widest icon: a 20 px element gives 20 - 50 = -30 < -24, so startx = -15; a
                    // 40 px element gives -10, so startx = 0.
                    double startx = AdornedElement.DesiredSize.Width - width < -maxwidth ? (AdornedElement.DesiredSize.Width - width) / 2 : 0;

                    for (int i = 0; i < menuElements.Count; i++)
                    {
                        var ui = menuElements[i];
                        // Each icon is placed above the element, centred on the tallest one: 16 px
                        // gives -((24 + 16) / 2 + 5) = -25, and 24 px gives -29.
                        int starty = -((height + ui.Image.PixelHeight) / 2 + 5);
                        ui.Arrange(new Rect(startx, starty, 0, 0));
                        // Icons step by their width plus 10, so the second icon in the example
                        // starts at -15 + 26 = 11.
                        startx += ui.Image.PixelWidth + 10;
                    }
                }
                catch (Exception ex)
                {
                    // With no icons, Max throws on the empty sequence; the error is logged and
                    // layout still returns finalSize.
                    log.Error(ex);
                }
                return finalSize;
            }
            /// <summary>
            /// Exposing visualChildren here is what makes WPF render and hit-test the icons, since
            /// the adorner has no other children.
            /// </summary>
            protected override int VisualChildrenCount
            {
                get { return visualChildren.Count; }
            }
            protected override Visual GetVisualChild(int index)
            {
                return visualChildren[index];
            }

        }

        /// <summary>
        /// Holds the control and adorner layer for one AddMenu item so RemoveStaticMenu can find
        /// its adorners later.
        /// </summary>
        class StaticMenu
        {
            public UserControl Control { get; set; }
            public AdornerLayer Layer { get; set; }

            public StaticMenu (UserControl control, AdornerLayer layer)
            {
                this.Control = control;
                this.Layer = layer;
            }
        }
    }

    /// <summary>
    /// Passed to the query events; handlers fill Commands, and DynamicMenu is true when building
    /// the hover menu and false when an element is being left.
    /// </summary>
    public class QueeryMenuCommandsEventArgs : EventArgs
    {
        public UserControl Element { get; private set; }

        public List<MenuCommand> Commands { get; private set; }

        public bool DynamicMenu { get; private set; }

        internal QueeryMenuCommandsEventArgs(UserControl element, bool dynamicMenu = false)
        {
            Element = element;
            Commands = new List<MenuCommand>();
            DynamicMenu = dynamicMenu;
        }

    }

    /// <summary>
    /// Carries the pressed icon's command string and the element its menu adorns.
    /// </summary>
    public class CommandPressedEventArgs : EventArgs
    {
        public string Command { get; private set; }


		public UIElement Element { get; private set; }

        internal CommandPressedEventArgs(string command, UIElement element)
        {
            this.Command = command;
            this.Element = element;
        }
    }

    /// <summary>
    /// One menu entry; ToolTip must be set before the command is registered to be shown.
    /// </summary>
    public class MenuCommand
    {
        public string Command { get; private set; }
        public BitmapSource Image { get; private set; }


        public object ToolTip { get; set; }

        private MenuCommand(string command, BitmapSource image)
        {
            Command = command;
            Image = image;

        }
        public MenuCommand(string command, System.Drawing.Image image)
            : this(command, BitmapSourceFromImage(image))
        {

        }


        /// <summary>
        /// Converts a System.Drawing image by saving it as PNG into a memory stream and decoding
        /// the first frame as a WPF BitmapSource.
        /// </summary>
        static BitmapSource BitmapSourceFromImage(System.Drawing.Image img)
        {

            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            img.Save(stream, System.Drawing.Imaging.ImageFormat.Png);

            return new PngBitmapDecoder(
                stream,
                BitmapCreateOptions.PreservePixelFormat,
                BitmapCacheOption.Default).Frames[0];
        }
    }
}
