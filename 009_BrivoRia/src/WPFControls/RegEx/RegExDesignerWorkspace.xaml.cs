/*
 * Lays out regular-expression items on a canvas as columns and rows, builds one combined pattern
 * from them, and lets the user select, drag, delete, edit and merge them. The views list is the
 * shared model: each view holds an item, its IndexX/IndexY slot and a computed Location, and
 * BuildRegEx, ReLocateItems and the drag code all read or rewrite those indexes. ReLocateItems
 * turns indexes into points through PositionCalculator, and ApplyRelocation animates the items
 * there. A drag runs DragStarted, then DragMoved on each mouse move, then DragFinisged or
 * DragBroken, and a cancel restores the saved indexes. Combining selected items asks for a new
 * Regexp through a dialog, replaces them with one item and reports relation records through
 * TriggerChanged.
 */
namespace BrivoRia.WPFControls.RegEx
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.IO;
    using System.Xml.Serialization;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Controls;
    using System.Collections.Generic;
    using System.Windows.Documents;
    using System.Windows.Shapes;
    using System.Text.RegularExpressions;
    using System.Windows.Media.Animation;
    using System.Text;

    using log4net;

    using BusinessLayer.RegularExpression;
    using BrivoRia.Core.Entities.Data;
    using BrivoRia.Utils;

    using BrivoRia.Storage.MsSqlStorage;
    using BrivoRia.Core.Entities.Data.PropertyObjects;
    using BrivoRia.RegularExpressions;

    using BusinessLayer.Services;

    /// <summary>
    /// Interaction logic for RegExDesignerWorkspace.xaml.
    /// </summary>
    public partial class RegExDesignerWorkspace 
    {
        #region constants

        /// <summary>
        /// Sentinel meaning no column or row was chosen; Int32.MinValue keeps it far from the small
        /// indexes this class assigns.
        /// </summary>
        private const int InvalidIndex = Int32.MinValue;

        #endregion

        /// <summary>
        /// items and views are kept in step: InsertView adds to both and DeleteView removes from
        /// both, while each view carries the layout slot of its item.
        /// </summary>
        private readonly List<WorkspaceItemBase> items = new List<WorkspaceItemBase>();
        private readonly List<WorkspaceItemView> views = new List<WorkspaceItemView>();
        /// <summary>
        /// Mirrors the items whose Selected flag is set; SelectItem, UnselectItem and
        /// ClearSelection update the flag and the list together.
        /// </summary>
        private readonly List<WorkspaceRegExItem> selectedItems = new List<WorkspaceRegExItem>();
        /// <summary>
        /// Outline rectangles put on the canvas during a drag to show where the selection would
        /// land.
        /// </summary>
        private readonly List<UIElement> dummyItems = new List<UIElement>();
        /// <summary>
        /// Set on a left press over the canvas or an adorner, and cleared on release, on a double
        /// click or when a Ctrl-click deselects; CanDrag needs it.
        /// </summary>
        private bool leftMuseButtonDown;
        private bool dragInProgress;
        private Point startPoint;
        /// <summary>
        /// Drop target found by the last DragMoved, or InvalidIndex. Both start at zero, so CanDrop
        /// reports true until the first drag move writes them.
        /// </summary>
        private int newIndexX;
        private int newIndexY;
        private bool isInitialized;

        /// <summary>
        /// Available height and width set by the host; ZoomingCanvas compares the layout extent
        /// with them.
        /// </summary>
        private int parentHeight;

        private int parentWidth;

        private static readonly ILog log = LogManager.GetLogger(typeof(RegExDesignerWorkspace));

        #region Custom events
        [System.ComponentModel.Category("Custom events")]
        public event EventHandler RegExChanged;
        [System.ComponentModel.Category("Custom events")]
        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        [System.ComponentModel.Category("Custom events")]
        public event EventHandler<PatternChangedEventArgs> TriggerChanged;
        [System.ComponentModel.Category("Custom events")]
        public event EventHandler<SampleInputRequestEventArgs> SampleInputRequest;
        [System.ComponentModel.Category("Custom events")]
        public event EventHandler<RegexItemAddedEventArgs> BeforeRegexItemAdded;
        #endregion

        /// <summary>
        /// Asks the host for text through SampleInputRequest and returns whatever a handler put in
        /// the args. An exception from a handler is logged and yields an empty string.
        /// </summary>
        private string SampleInput
        {
            get
            {
                var args = new SampleInputRequestEventArgs();
                string resultSampleInput = string.Empty;
                try
                {
                    OnSampleInputRequest(args);
                    return args.SampleInput;
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    return resultSampleInput;
                }
            }
        }

        /// <summary>
        /// The handler is copied to a local before the null check, so an unsubscribe between the
        /// check and the call cannot leave a null delegate.
        /// </summary>
        private void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            var handler = SelectionChanged;
            if (handler != null) handler(this, e);
        }


        /// <summary>
        ///  Occure before adding regexItem to Regexdesigner
        /// </summary>
        /// <param name="e"></param>
        private void OnBeforeRegexItemAdded(RegexItemAddedEventArgs e)
        {
            if (this.BeforeRegexItemAdded != null)
            {
                this.BeforeRegexItemAdded(this, e);
            }
        }

        /// <summary>
        /// Handlers run first, then the text block is refreshed; reading RegEx rebuilds the whole
        /// pattern from the views on each call.
        /// </summary>
        private void OnRegExChanged(EventArgs e)
        {
            if (RegExChanged != null)
                RegExChanged(this, e);
            RegexTextBlock.Text = this.RegEx;
        }

        private void OnTriggerChanged(PatternChangedEventArgs e)
        {
            if (TriggerChanged != null)
                TriggerChanged(this, e);
        }

        private void OnSampleInputRequest(SampleInputRequestEventArgs e)
        {
            if (SampleInputRequest != null)
                SampleInputRequest(this, e);
        }

        /// <summary>
        /// Sorts the array in place, then compares its sum with the sum of n consecutive integers
        /// starting at the smallest value, n(2a + n − 1)/2. For {3, 1, 2} the sorted array {1, 2,
        /// 3} sums to 6 and (2·1 + 3 − 1)/2 · 3 = 6, so the result is true; {1, 3} sums to 4
        /// against 3, so false. Null or empty gives false.
        /// </summary>
        private bool IsInProgression(int[] indexes)
        {
            if (indexes == null || indexes.Length == 0)
            {
                return false;
            }

            Array.Sort(indexes);
            return indexes.Sum() == (2 * indexes[0] + indexes.Length - 1) / 2.0 * indexes.Length;
        }

        /// <summary>
        /// Combining needs at least two selected items whose IndexX values follow on without a gap.
        /// With several columns, no selected column may also hold an unselected view. With one
        /// column, the selected IndexY values must follow on instead. Example: selecting all of
        /// columns 2 and 3 passes, but one of two views in column 2 together with column 3 fails.
        /// </summary>
        private bool CanCombineSelection
        {
            get
            {
                if (selectedItems.Count < 2)
                {
                    return false;
                }

                // Groups are keyed on IndexX, so the first element of each group gives that
                // group's distinct column index.
                var groups = views.Where(view => view.Selected).GroupBy(view => view.IndexX);
                if (!IsInProgression(groups.Select(g => g.First().IndexX).ToArray()))
                {
                    return false;
                }

                if (!groups.Select(g => g.Count() > 1).Any())
                {
                    return true;
                }

                if (groups.Count() > 1)
                {
                    foreach (var group in groups)
                    {
                        // A view that shares the column but lies outside the selected group means
                        // the column is only partly selected.
                        if (views.Where(view => !group.Contains(view) && group.First().IndexX == view.IndexX).Any())
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    // Single column: for example rows 0 and 1 pass, rows 0 and 2 fail.
                    return IsInProgression(groups.First().Select(v => v.IndexY).ToArray());
                }

                return true;
            }
        }

        /// <summary>
        /// interleave between regexp items (width) <see cref="BrivoRia.Utils.PositionCalculator"/>
        /// </summary>
        public double InterLeave { get; set; }


        /// <summary>
        /// Built from the views on every read, with no cached value.
        /// </summary>
        public string RegEx
        {
            get
            {
                return BuildRegEx();
            }
        }

        /// <summary>
        /// True as soon as one regex item has a Trigger with a ProjectId set; items of other types
        /// and items without a trigger are skipped.
        /// </summary>
        public bool ExistsProjectItems
        {
            get
            {
                bool hasProjectRegex = false;
                foreach (var item in items)
                {
                    var wrxItem = item as WorkspaceRegExItem;
                    if (wrxItem != null && wrxItem.Trigger != null)
                    {
                        if (wrxItem.Trigger.ProjectId != null)
                        {
                            hasProjectRegex = true;
                            break;
                        }
                    }
                }
                return hasProjectRegex;
            }
        }

        public int ParentHeight
        {
            get { return parentHeight; }
            set { parentHeight = value; }
        }

        public int ParentWidth
        {
            get { return parentWidth; }
            set { parentWidth = value; }
        }

        /// <summary>
        /// Construcor for the class.
        /// </summary>
        public RegExDesignerWorkspace()
        {
            InitializeComponent();
            // The magnifier starts hidden, and InterLeave defaults to 10 units.
            ZoomingControl.HideMagnifier();
            InterLeave = 10;
        }

        /// <summary>
        /// Pins the zoom control to the left edge of the visible viewport and the buttons panel
        /// flush with its right edge by following the scroller's horizontal offset.
        /// </summary>
        private void UpdateButtonsPosition()
        {
            ZoomingControl.SetValue(Canvas.LeftProperty, Scroller.HorizontalOffset);
            ButtonsPanel.SetValue(Canvas.LeftProperty,Scroller.HorizontalOffset + Scroller.ViewportWidth - ButtonsPanel.Width);
        }

        private string BuildRegEx()
        {
            return BuildRegEx(views);
        }

        /// <summary>
        /// Columns are written in descending IndexX order and concatenated, and the items of one
        /// column become alternatives. Example: column 1 holding "a" and column 0 holding "b" and
        /// "c" gives "a(b|c)". Within a column, items keep their list order, because the sort is
        /// stable and IndexY is not consulted. A column without regex items adds an empty string.
        /// </summary>
        private string BuildRegEx(List<WorkspaceItemView> sourceViews)
        {
            var regEx = new StringBuilder();
            foreach (var columns in sourceViews.OrderByDescending(v => v.IndexX).GroupBy(v => v.IndexX))
            {
                List<string> regexpStrings = new List<string>();
                foreach (var view in columns)
                {
                    var item = view.Item as WorkspaceRegExItem;
                    if (item != null)
                    {
                        string regexpString = item.BuildRegEx();
                        regexpStrings.Add(regexpString);
                    }
                }

                // Parentheses are added only for two or more alternatives, so a single item is
                // appended unwrapped.
                regEx.AppendFormat(regexpStrings.Count > 1 ? "({0})" : "{0}", string.Join("|", regexpStrings.ToArray()));
            }

            return regEx.ToString();
        }

        private WorkspaceItemBase CreateItem(Regexp trigger, int indexX, int indexY)
        {
            return CreateItem(trigger, indexX, indexY, null);
        }

        /// <summary>
        /// Places a regex item at an explicit slot; a null trigger returns null and changes
        /// nothing. BeforeRegexItemAdded is raised before the item joins the canvas. Positions are
        /// then recomputed, and PropertyChanged is hooked so later edits to the item raise
        /// RegExChanged.
        /// </summary>
        public WorkspaceItemBase CreateItem(Regexp trigger, int indexX, int indexY, RegexProperties propertyes)
        {
            if (trigger == null)
            {
                return null;
            }

            // This public path can run before Grid_Loaded, so it makes sure the one-time canvas
            // setup has been done.
            Initialize();
            var item = new WorkspaceRegExItem(propertyes){ Trigger = trigger };
            // With an explicit indexY, InsertView shifts no other view, so the caller decides the
            // slot.
            InsertView(item, indexX, indexY);
            OnBeforeRegexItemAdded(new RegexItemAddedEventArgs(item));
            MainCanvas.Children.Add(item);
            ReLocateItems();

            item.PropertyChanged += ItemPropertyChanged;
            OnRegExChanged(EventArgs.Empty);
            return item;
        }

        /// <summary>
        /// Iterates over a snapshot of the items because DeleteView removes views from the list
        /// being read. Each item is cast to WorkspaceRegExItem by the foreach. Each deletion raises
        /// RegExChanged, and the selection is cleared at the end.
        /// </summary>
        public void ClearAllView()
        {
            foreach (WorkspaceRegExItem item in views.Select(i => i.Item).ToList())
            {
                var view = views.Find(v => v.Item == item);
                DeleteView(view);
                MainCanvas.Children.Remove(item);
            }
            this.ClearSelection();
        }

        /// <summary>
        /// Adds an item as a new column at one end. Right inserts at IndexX 0 and moves columns at
        /// 0 or above up by one, so the item's text ends the combined pattern. Left uses one past
        /// the highest IndexX, or 0 when empty, so the item's text starts the pattern.
        /// </summary>
        public void CreateItem(Regexp trigger, AddToSide side, bool beginDrag = false)
        {
            if (trigger == null)
            {
                return;
            }

            var item = new WorkspaceRegExItem{ Trigger = trigger };
            if (side == AddToSide.Right)
            {
                InsertView(item, 0);
            }
            else if (side == AddToSide.Left)
            {
                InsertView(item, (views.Count == 0 ? -1 : views.Max(v => v.IndexX)) + 1);
            }

            OnBeforeRegexItemAdded(new RegexItemAddedEventArgs(item));
            ReLocateItems();
            ApplyRelocation();
            MainCanvas.Children.Add(item);
            item.PropertyChanged += ItemPropertyChanged;
            OnRegExChanged(EventArgs.Empty);

            // Selecting without Ctrl makes the new item the only selection, raises
            // SelectionChanged and draws its adorner.
            SetSelection(item, false);

            ReLocateItems();
            MainCanvas.Measure(new Size(MainCanvas.ActualWidth, MainCanvas.ActualHeight));
        }

        private void ItemPropertyChanged(object sender, EventArgs e)
        {
            OnRegExChanged(EventArgs.Empty);
        }

        private void InsertView(WorkspaceItemBase item, int indexX)
        {
            InsertView(item, indexX, InvalidIndex);
        }

        /// <summary>
        /// Registers the item and its slot. Without a row (InvalidIndex) it opens a new column:
        /// each view at indexX or beyond moves one column up. For example, columns 0, 1, 2 with
        /// insertion at 1 become 0, 2, 3, and the new view takes column 1 at row 0. With a row
        /// given, the view is placed in that slot as is.
        /// </summary>
        private void InsertView(WorkspaceItemBase item, int indexX, int indexY)
        {
            items.Add(item);
            if (indexY == InvalidIndex)
            {
                views.FindAll(v => v.IndexX >= indexX).ForEach(v => v.IndexX++);
            }
            views.Add(new WorkspaceItemView
            {
                IndexX = indexX,
                IndexY = indexY == InvalidIndex ? 0 : indexY,
                Item = item
            });
        }

        /// <summary>
        /// Removes the view's adorners and drops the view and its item from both lists.
        /// PropertyChanged is unhooked so the removed item no longer raises RegExChanged, and then
        /// the changed pattern is announced.
        /// </summary>
        private void DeleteView(WorkspaceItemView view)
        {
            ClearView(view);
            items.Remove(view.Item);
            views.Remove(view);

            view.Item.PropertyChanged -= ItemPropertyChanged;
            OnRegExChanged(EventArgs.Empty);
        }

        /// <summary>
        /// True when the last drag move found a target column or row.
        /// </summary>
        private bool CanDrop
        {
            get
            {
                return newIndexX != InvalidIndex || newIndexY != InvalidIndex;
            }
        }

        private bool CanDrag
        {
            get
            {
                return leftMuseButtonDown && selectedItems.Count > 0;
            }
        }

        /// <summary>
        /// Does nothing without items. While a drag has no drop target, only columns that still
        /// hold unselected items are counted, so the dragged items reserve no space; otherwise
        /// every column counts.
        /// </summary>
        private void ReLocateItems()
        {
            if (items.Count == 0)
            {
                return;
            }

            var calculator = new PositionCalculator(views, InterLeave);
            var xElementCount = !this.CanDrop && this.dragInProgress
                ? views.FindAll(v => !v.Item.Selected).GroupBy(v => v.IndexX).Count()
                : views.GroupBy(v => v.IndexX).Count();

            Recalculate(calculator, xElementCount);
            ApplyRelocation();
        }

        /// <summary>
        /// Walks views by IndexX descending, then IndexY descending: the later OrderByDescending is
        /// the primary key, and the stable sort keeps the earlier one as tie-breaker. xOffset and
        /// yOffset carry over between views, so a correction made for one view also moves the views
        /// after it.
        /// </summary>
        private void Recalculate(PositionCalculator calculator, int xElementCount)
        {
            double xOffset = 0.0;
            var yOffset = new KeyValuePair<double, double>(0.0, 0.0);
            foreach (var view in views.OrderByDescending(v => v.IndexY).OrderByDescending(v => v.IndexX))
            {
                // The row count for the view's column follows the same rule as the column count:
                // selected views are left out while dragging without a target.
                var yElementCount = !this.CanDrop && this.dragInProgress 
                    ? views.FindAll(v => !v.Selected && v.IndexX == view.IndexX).Count()
                    : views.FindAll(v => v.IndexX == view.IndexX).Count();

                view.Location = CalcPosition(calculator, xElementCount, ref xOffset, ref yOffset, view, yElementCount);
            }
        }

        /// <summary>
        /// Takes the calculator's point around the canvas center and keeps it on the canvas. A
        /// negative X grows xOffset by the overshoot plus InterLeave. For example, X −30 with
        /// InterLeave 10 adds 40 and the item lands at 10, and the larger xOffset then applies to
        /// every later view.
        /// </summary>
        private Point CalcPosition(PositionCalculator calculator, int xElementCount, ref double xOffset, 
            ref KeyValuePair<double, double> yOffset, WorkspaceItemView view, int yElementCount)
        {
            var calcPosition = calculator.CalcPosition(new Point(MainCanvas.ActualWidth / 2, MainCanvas.ActualHeight / 2), view.IndexX, view.IndexY, xElementCount, yElementCount);
            if (calcPosition.X + xOffset < 0)
            {
                xOffset = xOffset + ((-calcPosition.X) + InterLeave);
            }
            // yOffset is a (column, offset) pair that applies only to views of that column. When Y
            // would fall short of InterLeave, the offset grows by −Y + InterLeave + |Y| mod
            // (Height + InterLeave), and a different column starts a fresh pair. Example: Y −20,
            // Height 40, InterLeave 10 gives an offset of 50 and a final Y of 30.
            if (calcPosition.Y + (yOffset.Key == view.IndexX ? yOffset.Value : 0.0) < InterLeave)
            {
                yOffset = yOffset.Key == (double)view.IndexX
                              ? new KeyValuePair<double, double>(view.IndexX,
                                                                 yOffset.Value + ((-calcPosition.Y) + InterLeave) +
                                                                 Math.Abs(calcPosition.Y) % (view.Item.Height + InterLeave))
                              : new KeyValuePair<double, double>(view.IndexX,
                                                                 (-calcPosition.Y) + InterLeave +
                                                                 Math.Abs(calcPosition.Y) % (view.Item.Height + InterLeave));
            }
            return new Point(calcPosition.X + xOffset, calcPosition.Y + (yOffset.Key == (double)view.IndexX ? yOffset.Value : 0.0));
        }

        /// <summary>
        /// Shrinks the zoom when the laid-out items no longer fit the parent size, unless the user
        /// has zoomed by hand or there are no views. The extent spans from the smallest to the
        /// largest item location on each axis, widened by half an item at each end. It is used only
        /// when all four extreme locations are positive.
        /// </summary>
        public void ZoomingCanvas()
        {
            if (!this.ZoomingControl.UserPreferences && !(views.Count == 0))
            {
                var itemViewMinLeft = views.FirstOrDefault(e => e.Location.X == views.Min(i => i.Location.X));
                var itemViewMaxLeft = views.FirstOrDefault(e => e.Location.X == views.Max(i => i.Location.X));
                var itemViewMinBot = views.FirstOrDefault(e => e.Location.Y == views.Min(i => i.Location.Y));
                var itemViewMaxBot= views.FirstOrDefault(e => e.Location.Y == views.Max(i => i.Location.Y));
                if (itemViewMinLeft != null && itemViewMaxLeft != null && itemViewMinBot != null && itemViewMaxBot != null)
                { 
                    if (itemViewMinLeft.Location.X > 0)
                    {
                        if (itemViewMaxLeft.Location.X > 0)
                        {
                            if (itemViewMinBot.Location.Y > 0)
                            {
                                if (itemViewMaxBot.Location.Y > 0)
                                {
                                    WorkspaceItemBase itemMinLeft = itemViewMinLeft.Item;
                                    WorkspaceItemBase itemMaxLeft = itemViewMaxLeft.Item;
                                    WorkspaceItemBase itemMinBot = itemViewMinBot.Item;
                                    WorkspaceItemBase itemMaxBot = itemViewMaxBot.Item;

                                    double actualWidth = (itemViewMaxLeft.Location.X + itemMaxLeft.Width / 2) - (itemViewMinLeft.Location.X - itemMinLeft.Width / 2);
                                    double actualHeight = (itemViewMaxBot.Location.Y + itemMaxBot.Height / 2) - (itemViewMinBot.Location.Y - itemMinBot.Height / 2);
                                    if (actualWidth > this.ParentWidth || actualHeight > this.parentHeight)
                                    {
                                        if (this.ZoomingControl.Value != this.ZoomingControl.MinZoom)
                                        {
                                            // The overshoot is divided by the zoom range in
                                            // percent and rounded to one decimal, and the larger
                                            // of the width and height steps wins. With MinZoom 0.1
                                            // and MaxZoom 1.5 the divisor is 140, so an overshoot
                                            // of 70 units gives 0.5 and the zoom drops from 1 to
                                            // 0.5.
                                            double leftValue = actualWidth > ParentWidth ? Math.Round((actualWidth - this.ParentWidth) / (this.ZoomingControl.MaxZoom * 100 - this.ZoomingControl.MinZoom * 100), 1) : 0;
                                            double botValue = actualHeight > this.parentHeight ? Math.Round((actualHeight - this.ParentHeight) / (this.ZoomingControl.MaxZoom * 100 - this.ZoomingControl.MinZoom * 100), 1) : 0;
                                            double point = leftValue >= botValue ? leftValue : botValue;
                                            
                                            // A step of zero would change nothing, and a step at
                                            // or above the current value would take the zoom to
                                            // zero or below, so MinZoom is subtracted instead. For
                                            // example, a step of 2.0 at zoom 1 becomes 0.1.
                                            double value = point >= this.ZoomingControl.Value || point == 0 ? this.ZoomingControl.MinZoom : point;

                                            this.ZoomingControl.Value = this.ZoomingControl.Value - value;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Animates each item from its previous location to its view's computed one. Selected items
        /// are skipped while dragging because they follow the mouse through their RenderTransform.
        /// Item.Location is set to the target before the animations start, so the next relocation
        /// starts from there.
        /// </summary>
        private void ApplyRelocation()
        {
            foreach (var view in views)
            {
                    if (!this.dragInProgress || !view.Selected)
                    {
                        // Duration.Plus returns its argument unchanged, so each animation lasts
                        // 100 ms.
                        DoubleAnimation oAnimationLeft = new DoubleAnimation(view.Item.Location.X, view.Location.X, Duration.Plus(new Duration(TimeSpan.FromMilliseconds(100))));
                        DoubleAnimation oAnimationTop = new DoubleAnimation(view.Item.Location.Y, view.Location.Y, Duration.Plus(new Duration(TimeSpan.FromMilliseconds(100))));
                        view.Item.Location = view.Location;
                        view.Item.BeginAnimation(Canvas.LeftProperty, oAnimationLeft);
                        view.Item.BeginAnimation(Canvas.TopProperty, oAnimationTop);
                    }
            }
        }

        /// <summary>
        /// Without Ctrl, a click selects only the clicked item, and a click on nothing clears the
        /// selection. With Ctrl, the clicked item is toggled, and a click on nothing changes
        /// nothing. SelectionChanged is raised and the adorners are redrawn in every case.
        /// </summary>
        private void SetSelection(WorkspaceRegExItem regExItem, bool ctrlPressed)
        {
            if (regExItem == null && !ctrlPressed)
            {
                this.ClearSelection();
            }
            else if (regExItem != null)
            {
                if (!ctrlPressed)
                {
                    this.ClearSelection();
                    this.SelectItem(regExItem);
                }
                else if (this.selectedItems.Contains(regExItem))
                {
                    this.UnselectItem(regExItem);
                }
                else
                {
                    this.SelectItem(regExItem);
                }
            }

            OnSelectionChanged(new SelectionChangedEventArgs(selectedItems));
            this.ApplayAdorners();
        }

        /// <summary>
        /// Deletes each selected item from the model and the canvas, then compacts the remaining
        /// indexes so no empty column or row is left, and relocates the items.
        /// </summary>
        private void RemoveSelected()
        {
            foreach (var item in selectedItems)
            {
                var view = views.Find(v => v.Item == item);
                DeleteView(view);
                MainCanvas.Children.Remove(item);
            }
            selectedItems.Clear();
            // The deleted views are gone from the list, so only the survivors are renumbered; for
            // example, columns 0, 2, 3 become 0, 1, 2.
            SetInitialIndixes();
            OnSelectionChanged(new SelectionChangedEventArgs(selectedItems));
            ReLocateItems();
        }

        private void UnselectItem(WorkspaceRegExItem regExItem)
        {
            // The press handler sets this flag just before selection runs, so clearing it here
            // keeps a deselecting Ctrl-click from turning into a drag.
            this.leftMuseButtonDown = false;
            regExItem.Selected = false;
            this.selectedItems.Remove(regExItem);
        }
        
        private void SelectItem(WorkspaceRegExItem regExItem)
        {
            regExItem.Selected = true;
            this.selectedItems.Add(regExItem);
        }

        private void ClearSelection()
        {
            this.selectedItems.ForEach(item => { item.Selected = false; });
            this.selectedItems.Clear();
        }

        /// <summary>
        /// Rebuilds the selection decoration. Overlays are removed from every view, then each
        /// selected item gets a SelectionAdorner wired to the canvas press handler and to the wheel
        /// and double-click handlers. Each adorner is recorded in its view's OverlayElements so
        /// ClearView can remove it later.
        /// </summary>
        private void ApplayAdorners()
        {
            foreach (var view in this.views)
            {
                this.ClearView(view);
            }

            foreach (var item in this.selectedItems)
            {
                var layer = AdornerLayer.GetAdornerLayer(item);
                var adorner = new SelectionAdorner(item);
                adorner.PreviewMouseLeftButtonDown +=
                    this.MainCanvas_PreviewMouseLeftButtonDown;
                adorner.PreviewMouseWheel += this.OverlayElementPreviewMouseWheel;
                adorner.PreviewMouseDown += this.overlayElement_PreviewMouseDown;
                layer.Add(adorner);
                this.views.Find(v => v.Item == item).OverlayElements.Add(adorner);
            }
        }

        /// <summary>
        /// A double click stops any pending or running drag, hides the drop outlines and releases
        /// the mouse before the edit dialog opens, then announces the pattern as changed. The item
        /// is the adorned element when the click hit an adorner.
        /// </summary>
        private void overlayElement_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                leftMuseButtonDown = false;
                HideDummyItems();
                DragBroken();
                Mouse.Capture(null);
                var overlayElement = e.Source as SelectionAdorner;
                var item = (overlayElement != null ? overlayElement.AdornedElement : e.Source) as WorkspaceRegExItem;
                this.EditInnerRegexp(item);
                OnRegExChanged(EventArgs.Empty);
            }
        }


        /// <summary>
        /// Reloads the item's regex by Id through the service and lets the user edit it. An
        /// accepted edit replaces the item's Trigger; a cancelled one leaves the item untouched.
        /// </summary>
        private void EditInnerRegexp(WorkspaceRegExItem item)
        {
            using (var svc = ServiceFactory.CreateRegexpService(true))
            {
                var regexObj = svc.GetById(item.Trigger.Id);
                List<RegexpRelationItem> retValue = null;
                if (!RegexpHelper.EditRegexpWithRel(false, ref retValue, ref regexObj))
                {
                    return;
                }
                item.Trigger = (Regexp)regexObj;
            }
        }

        private void ClearView(WorkspaceItemView view)
        {
            ClearView(view, false);
        }

        /// <summary>
        /// Takes a view's adorners off the item's adorner layer and unhooks the press and wheel
        /// handlers. For each removed adorner the item's RenderTransform is reset, which drops any
        /// drag offset. With draggedOnly, only DraggedElementAdorner elements are taken off the
        /// layer.
        /// </summary>
        private void ClearView(WorkspaceItemView view, bool draggedOnly)
        {
            foreach (var element in view.OverlayElements)
            {
                if (draggedOnly && !(element is DraggedElementAdorner))
                {
                    continue;
                }

                AdornerLayer.GetAdornerLayer(view.Item).Remove(element);
                element.PreviewMouseLeftButtonDown -= this.MainCanvas_PreviewMouseLeftButtonDown;
                element.PreviewMouseWheel -= this.OverlayElementPreviewMouseWheel;
                view.Item.RenderTransform = null;
            }
            view.OverlayElements.Clear();
        }

        /// <summary>
        /// Renumbers unselected views into dense columns 0, 1, … in IndexX order, with rows 0, 1, …
        /// in list order within each column; selected views keep their indexes. Example: unselected
        /// views in columns 2 and 5 move to columns 0 and 1.
        /// </summary>
        private void SetInitialIndixes()
        {
            int indexX = 0;
            foreach (var columns in this.views.FindAll(v => !v.Item.Selected).OrderBy(v => v.IndexX).GroupBy(v => v.IndexX))
            {
                int indexY = 0;
                foreach (var view in columns)
                {
                    view.IndexX = indexX;
                    view.IndexY = indexY++;
                }
                indexX++;
            }
        }

        /// <summary>
        /// Saves every view's indexes for DragBroken and replaces the selection adorners with a
        /// DraggedElementAdorner on each selected item.
        /// </summary>
        private void DragStarted()
        {
            this.dragInProgress = true;
            this.views.ForEach(v => v.SaveIndexes());
            this.views.ForEach(this.ClearView);
            foreach (var item in this.selectedItems)
            {
                var view = this.views.Find(v => v.Item == item);
                var element = new DraggedElementAdorner(item);
                AdornerLayer.GetAdornerLayer(item).Add(element);
                view.OverlayElements.Add(element);
            }
        }

        /// <summary>
        /// Moves the selected items with the mouse by translating them from the press point, then
        /// plans the layout again. Unselected views are compacted and a drop slot is searched; on
        /// success the selection is inserted there and outlined. The target stays in
        /// newIndexX/newIndexY, where CanDrop reads it on release.
        /// </summary>
        private void DragMoved()
        {
            Point point = Mouse.GetPosition(this.MainCanvas);
            foreach (var item in this.selectedItems)
            {
                double offsetX = point.X - this.startPoint.X;
                double offsetY = point.Y - this.startPoint.Y;
                item.Location = point;
                item.RenderTransform = new TranslateTransform(offsetX, offsetY);
            }

            // Compacting first removes the gaps the previous ResetIndexes opened, so shifts do not
            // pile up from one move to the next.
            this.SetInitialIndixes();
            if (FindNewLocation(point, out newIndexX, out newIndexY))
            {
                this.ResetIndexes(this.newIndexX, this.newIndexY);
                this.ShowDummyItems();
                // The pattern text is rebuilt from the tentative order, so the displayed
                // expression previews the drop.
                OnRegExChanged(EventArgs.Empty);
            }
            else
            {
                this.HideDummyItems();
            }
            this.ReLocateItems();
        }

        /// <summary>
        /// Cancels a drag by restoring the indexes saved in DragStarted, which puts the layout back
        /// where it was; does nothing when no drag is running.
        /// </summary>
        private void DragBroken()
        {
            if (!this.dragInProgress)
            {
                return;
            }

            this.dragInProgress = false;
            this.views.ForEach(v => v.RestoreIndexes());
            this.ReLocateItems();
            this.ApplayAdorners();
        }

        /// <summary>
        /// Ends a drag and keeps the indexes written by the last DragMoved. Relocation now includes
        /// the selected items, and ApplayAdorners drops their drag offset and restores the
        /// selection adorners.
        /// </summary>
        private void DragFinisged()
        {
            if (!this.dragInProgress)
            {
                return;
            }

            this.dragInProgress = false;
            this.ReLocateItems();
            this.ApplayAdorners();
        }

        private void HideDummyItems()
        {
            foreach (var dummyView in this.dummyItems)
            {
                this.MainCanvas.Children.Remove(dummyView);
            }
            this.dummyItems.Clear();
        }

        /// <summary>
        /// Draws a black outline the size of each selected item at its view's Location, replacing
        /// any earlier outlines.
        /// </summary>
        private void ShowDummyItems()
        {
            this.HideDummyItems();
            foreach (var view in this.views.FindAll(v => v.Selected))
            {
                var element = new Rectangle();
                element.Width = view.Item.Width;
                element.Height = view.Item.Height;
                element.Stroke = Brushes.Black;
                Canvas.SetTop(element, view.Location.Y);
                Canvas.SetLeft(element, view.Location.X);
                this.dummyItems.Add(element);
                this.MainCanvas.Children.Add(element);
            }
        }

        /// <summary>
        /// Moves the selection into the slot found by FindNewLocation, and does nothing without a
        /// column. Without a row, unselected columns at or after indexX move up by the selection
        /// count, and the selected views fill the gap as single-row columns in their old IndexX
        /// order. Example: with two selected and indexX 1, unselected columns 0, 1, 2 become 0, 3,
        /// 4, and the selection takes 1 and 2.
        /// </summary>
        private void ResetIndexes(int indexX, int indexY)
        {
            if (indexX != InvalidIndex)
            {
                if (indexY == InvalidIndex)
                {
                    views.FindAll(v => !v.Selected && v.IndexX >= indexX).ForEach(v => { v.IndexX = v.IndexX + selectedItems.Count; });
                    foreach (var view in this.views.FindAll(v => v.Selected).OrderBy(v => v.IndexX))
                    {
                        view.IndexX = indexX++;
                        view.IndexY = 0;
                    }
                }
                else
                {
                    // With a row, the selection is stacked into column indexX. Unselected views
                    // there at row indexY or higher move on by the selection count, and the
                    // selected views take rows indexY, indexY + 1, … in their old IndexY order.
                    views.FindAll(v => !v.Selected && v.IndexX == indexX && v.IndexY >= indexY).ForEach(v => { v.IndexY = v.IndexY + selectedItems.Count; });
                    int yInspex = indexY;
                    foreach (var view in this.views.FindAll(v => v.Selected).OrderBy(v => v.IndexY))
                    {
                        view.IndexX = indexX;
                        view.IndexY = yInspex++;
                    }
                }
            }
        }

        /// <summary>
        /// First tries a new column among unselected views inside the band around the canvas's
        /// vertical center. The view with the smallest IndexX whose Location.X plus half its width
        /// and gap lies left of the pointer gives the column. Failing that, the largest IndexX
        /// among views on the other side, plus one, is used. A found column returns true with
        /// indexY left as InvalidIndex.
        /// </summary>
        private bool FindNewLocation(Point position, out int indexX, out int indexY)
        {
            indexX = InvalidIndex;
            indexY = InvalidIndex;

            var frontViews =
                views.FindAll(
                    v => !v.Item.Selected &&
                        MainCanvas.ActualHeight / 2 - v.Item.Height / 2 < position.Y &&
                        MainCanvas.ActualHeight / 2 + v.Item.Height / 2 > position.Y &&
                        v.Item.Location.X + (InterLeave + v.Item.Width) / 2.0 < position.X).OrderBy(v => v.IndexX);

            var backViews =
                views.FindAll(
                    v => !v.Item.Selected &&
                        MainCanvas.ActualHeight / 2 - v.Item.Height / 2 < position.Y &&
                        MainCanvas.ActualHeight / 2 + v.Item.Height > position.Y &&
                        v.Item.Location.X + (v.Item.Width + InterLeave) / 2.0 > position.X).OrderBy(v => v.IndexX);

            if (frontViews.Count() > 0)
            {
                indexX = frontViews.First().IndexX;
            }
            else if (backViews.Count() > 0)
            {
                indexX = backViews.Last().IndexX + 1;
            }

            if (indexX != InvalidIndex)
            {
                return true;
            }

            // Row search runs only among views whose horizontal span, gap included, covers the
            // pointer. Views whose vertical midpoint is above the pointer's Y give their smallest
            // IndexY and its column. Otherwise the views below give their largest IndexY plus one.
            var topViews =
                views.FindAll(
                    v => !v.Item.Selected &&
                        v.Item.Location.Y + (v.Item.Height + InterLeave) / 2.0 < position.Y &&
                        v.Item.Location.X < position.X &&
                        v.Item.Location.X + (v.Item.Width + InterLeave) > position.X).OrderBy(v => v.IndexY);

            var bottomViews =
                views.FindAll(
                    v => !v.Item.Selected &&
                        v.Item.Location.Y + (v.Item.Height + InterLeave) / 2.0 > position.Y &&
                        v.Item.Location.X < position.X &&
                        v.Item.Location.X + v.Item.Width + InterLeave > position.X).OrderBy(v => v.IndexY);

            if (topViews.Count() > 0)
            {
                indexY = topViews.First().IndexY;
                indexX = topViews.First().IndexX;
            }
            else if (bottomViews.Count() > 0)
            {
                indexY = bottomViews.Last().IndexY + 1;
                indexX = bottomViews.Last().IndexX;
            }

            return indexX != InvalidIndex || indexY != InvalidIndex;
        }

        /// <summary>
        /// Runs the pattern case-insensitively against the host's sample text and returns the first
        /// match's text, which is empty when nothing matches. An invalid pattern or any other
        /// exception is logged and yields an empty string.
        /// </summary>
        private string GetMatchExample(string regexp)
        {
            try
            {
                return Regex.Match(this.SampleInput, regexp, RegexOptions.IgnoreCase).ToString();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Merges the selected items into one new pattern. Relation records are taken before
        /// RemoveSelected, because they are read from the selected views. The new item goes to the
        /// slot of the first selected view in list order, then the originals are removed and the
        /// remaining indexes are compacted around it. A cancelled dialog changes nothing.
        /// </summary>
        private void CreateCustomFilter()
        {
            var pattern = this.CreatePattern();
            var relations = CreateRelations();
            if (pattern == null)
            {
                return;
            }

            var lastView = views.Find(v => v.Selected);
            var item = this.CreateItem(pattern, lastView.IndexX, lastView.IndexY);

            RemoveSelected();
            OnTriggerChanged(new PatternChangedEventArgs(pattern, relations));
            OnBeforeRegexItemAdded(new RegexItemAddedEventArgs((WorkspaceRegExItem)item));
            SetSelection(item as WorkspaceRegExItem, false);
            ApplayAdorners();
        }

        public List<RegexpRelationItem> CreateRelations()
        {
            return CreateRelations(true);
        }

        
        /// <summary>
        /// Builds one relation per selected view, or per view when fromSelected is false. Columns
        /// are renumbered from 0 in descending IndexX order, the order BuildRegEx writes them, and
        /// rows from 0 in list order; for example, selected columns 4 and 2 get relation IndexX 0
        /// and 1. Each relation gets a new Guid, the item's trigger Id and its RegexProperties
        /// serialized as XML.
        /// </summary>
        public List<RegexpRelationItem> CreateRelations(bool fromSelected)
        {
            List<RegexpRelationItem> rels = new List<RegexpRelationItem>();
            var groups = views.FindAll(v => v.Selected || !fromSelected).GroupBy(v => v.IndexX).OrderByDescending(g => g.Key);
            int i = 0;
            XmlSerializer xmlSer = new XmlSerializer(typeof(RegexProperties));
            foreach (var group in groups)
            {
                int y = 0;
                foreach (var v in group)
                {
                    var trigger = ((WorkspaceRegExItem)v.Item).Trigger;
                    RegexProperties options = ((WorkspaceRegExItem)v.Item).Properties;
                    
                    string props;

                    using (StringWriter writer = new StringWriter())
                    {
                        xmlSer.Serialize(writer, options);
                        props = writer.ToString();
                    }

                    rels.Add(new RegexpRelationItem { Id = Guid.NewGuid(), ChildId = trigger.Id, IndexX = i, IndexY = y, Options = props });
                    y += 1;
                }

                i += 1;
            }

            return rels;
        }

        /// <summary>
        /// Prefills a new Regexp for the current project and user, with an expression built from
        /// the selected views only and a match example, then shows the create dialog. Cancel
        /// returns null. Any other result returns the dialog's Regexp, given a fresh Id if it still
        /// has Guid.Empty.
        /// </summary>
        private Regexp CreatePattern()
        {
            var pattern = new Regexp()
            {
                CategoryName = "User Input",
                ShowInUi = true,
                UseForMatch = false,
                ProjectId = Core.Entities.Security.Session.Current.CurrentProject.Id,
                CreatedBy = Core.Entities.Security.Session.Current.User.Id
            };

            using (RegexpCreateDialog dlg = new RegexpCreateDialog())
            {
                pattern.Expression = this.BuildRegEx(this.views.FindAll(v => v.Selected));
                pattern.MatchExample = GetMatchExample(pattern.Expression);
                dlg.Regexp = pattern;

                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                {
                    return null;
                }
                pattern = dlg.Regexp;

                if (pattern.Id == Guid.Empty)
                {
                    pattern.Id = Guid.NewGuid();
                }
            }
            return pattern;
        }

        /// <summary>
        /// Wheel zooming marks the zoom as user-chosen, which stops ZoomingCanvas from changing it.
        /// </summary>
        private void OverlayElementPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            this.ZoomingControl.Scale(e.Delta);
            this.ZoomingControl.UserPreferences = true;
        }

        /// <summary>
        /// Ctrl or Shift on its own toggles the clicked item; any other modifier state selects the
        /// item alone. Focus moves to this control so key presses are routed through it. The canvas
        /// captures the mouse so moves and the release arrive even off the canvas.
        /// </summary>
        private void MainCanvas_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.leftMuseButtonDown = true;
            Keyboard.Focus(this);
            var overlayElement = e.Source as SelectionAdorner;
            this.SetSelection(
                (overlayElement != null ? overlayElement.AdornedElement : e.Source) as WorkspaceRegExItem,
                Keyboard.Modifiers == ModifierKeys.Control || Keyboard.Modifiers == ModifierKeys.Shift);
            this.startPoint = e.GetPosition(this.MainCanvas);
            this.MainCanvas.CaptureMouse();
        }

        /// <summary>
        /// Releasing the button ends a running drag. The new layout is kept when a drop slot was
        /// found, and the old one is restored otherwise.
        /// </summary>
        private void MainCanvas_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.leftMuseButtonDown = false;
            this.HideDummyItems();
            if (this.CanDrop)
            {
                this.DragFinisged();
            }
            else
            {
                this.DragBroken();
            }
            Mouse.Capture(null);
        }

        /// <summary>
        /// Escape cancels a drag. Delete removes the selection unless a drag is running, in which
        /// case the method returns before the outlines are hidden. Other keys only hide the
        /// outlines.
        /// </summary>
        private void UserControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Escape:
                    this.DragBroken();
                    break;
                case Key.Delete:
                    if (dragInProgress)
                    {
                        return;
                    }
                    this.RemoveSelected();
                    break;
            }
            this.HideDummyItems();
        }

        /// <summary>
        /// A drag starts only when the button is down, a selection exists and the pointer has moved
        /// past the system minimum drag distance from the press point on either axis. After that,
        /// each move calls DragMoved. A pressed right button marks the zoom as user-chosen.
        /// </summary>
        private void MainCanvas_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            var point = e.GetPosition(this.MainCanvas);
            if (this.CanDrag)
            {
                if (!this.dragInProgress)
                {
                    if (Math.Abs(point.X - this.startPoint.X) > SystemParameters.MinimumHorizontalDragDistance ||
                        Math.Abs(point.Y - this.startPoint.Y) > SystemParameters.MinimumVerticalDragDistance)
                    {
                        this.DragStarted();
                    }
                }
                if (this.dragInProgress)
                {
                    this.DragMoved();
                }
            }
            if (e.RightButton == MouseButtonState.Pressed)
            {
                ZoomingControl.UserPreferences = true;
            }
        }

        /// <summary>
        /// Runs the one-time setup once the grid has loaded and the canvas has an actual size, then
        /// performs a first layout.
        /// </summary>
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            this.Initialize();
            this.ReLocateItems();
            this.MainCanvas.Measure(new Size(this.MainCanvas.ActualWidth, this.MainCanvas.ActualHeight));
        }

        /// <summary>
        /// Runs only once. The canvas gets a negative margin of its size plus InterLeave on each
        /// side, using its size at the first call, so whichever of Grid_Loaded or CreateItem runs
        /// first sets it. This control also subscribes to its own SelectionChanged to toggle the
        /// combine button, and the zoom range is set to 0.1–1.5, starting at 1.
        /// </summary>
        private void Initialize()
        {
            if (isInitialized)
            {
                return;
            }

            var centerX = MainCanvas.ActualWidth + InterLeave;
            var centerY = MainCanvas.ActualHeight + InterLeave;
            MainCanvas.Margin = new Thickness(-centerX, -centerY, -centerX, -centerY);

            SelectionChanged += RegExDesignerWorkspace_SelectionChanged;
            ZoomingControl.RoutedElement = MainCanvas;
            ZoomingControl.MinZoom = 0.1;
            ZoomingControl.MaxZoom = 1.5;
            ZoomingControl.Value = 1;
            isInitialized = true;
        }

        /// <summary>
        /// The combine button is visible only while CanCombineSelection holds.
        /// </summary>
        private void RegExDesignerWorkspace_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            CombineButton.Visibility = CanCombineSelection ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Checks the condition again before merging, and marks the press handled so it goes no
        /// further once the merge has run.
        /// </summary>
        private void CombineButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!CanCombineSelection)
            {
                return;
            }

            this.CreateCustomFilter();
            e.Handled = true;
        }
    }
}
