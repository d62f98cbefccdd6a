/*
 * Places workspace item views arranged in a grid around a center point. The cell size is the first
 * view's item width and height plus a spacing gap.
 */
using System.Collections.Generic;
using System.Windows;
using BrivoRia.WPFControls.RegEx;

namespace BrivoRia.Utils
{
    public class PositionCalculator
    {
        public double InterLeave { get; set; }
        public double ElementWith { get; private set; }
        public double ElementHeight { get; private set; }

        public double FullElementWith
        {
            get { return ElementWith + InterLeave; }
        }

        public double FullElementHeight
        {
            get { return ElementHeight + InterLeave; }
        }

        public PositionCalculator(List<WorkspaceItemView> viewCollection, double interleave)
        {
            InterLeave = interleave;
            // With no views the size stays zero, and a NaN width or height on the first item also
            // counts as zero.
            if (viewCollection.Count == 0)
                return;

            ElementWith = double.NaN.Equals(viewCollection[0].Item.Width) ? 0 : viewCollection[0].Item.Width;
            ElementHeight = double.NaN.Equals(viewCollection[0].Item.Height) ? 0 : viewCollection[0].Item.Height;
        }

        /// <summary>
        /// Example: width 100, gap 10, four columns, center X 500: index 0 gives 500 - 110 × (1 -
        /// 2) + 10 = 620 and index 3 gives 290, so higher indexes move toward lower coordinates in
        /// steps of 110.
        /// </summary>
        public Point CalcPosition(Point center, int indexX, int indexY, int xElementCount, int yElementsCount)
        {
            return new Point
                       {
                           X = center.X - FullElementWith * (indexX + 1 - xElementCount / (double)2) + InterLeave,
                           Y = center.Y - FullElementHeight * (indexY + 1 - yElementsCount / (double)2) + InterLeave
                       };
        }
    }
}
