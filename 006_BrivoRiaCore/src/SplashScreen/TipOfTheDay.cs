/*
 * Keeps a fixed list of 20 usage tips and a cursor into that list. GetRandomTip moves the cursor
 * to a random index, so NextTip and PreviousTip continue from the tip last shown. Both of those
 * methods wrap around the ends of the list. The cursor starts at 0, so CurrentTip returns the
 * first tip before any other call.
 */
using System;
using System.Collections.Generic;

namespace BrivoRia.Core.SplashScreen
{
    public class TipOfTheDay
    {
        /// <summary>
        /// Always an index from 0 to _tips.Count - 1, because every method that moves it either
        /// wraps or picks from that range.
        /// </summary>
        private int _currentTip;
        /// <summary>
        /// Filled once by the constructor and never shrunk, so its count stays at 20.
        /// </summary>
        private List<string> _tips = new List<string>();

        public TipOfTheDay()
        {
            CreateTips();
        }

        public string CurrentTip
        {
            // Reads the tip at the cursor without moving it.
            get { return _tips[_currentTip]; }
        }

        private void CreateTips()
        {
            _tips.Add("Use single right click to identify and remove blanks from your database.");
            _tips.Add("Use the keyboard shortcut F8 to toggle edit mode");
            _tips.Add("Use the right click menu to discover more options fast!");
            _tips.Add("Use the right click menu to remove infrequent values.");
            _tips.Add("Right clicking a textual value will display other potentially matching records.");
            _tips.Add("Hit F9 to discover potential matches for your text values.");
            _tips.Add("You can create a new column by right clicking on a column heading.");
            _tips.Add("You can use the right click menu to delete any single or multiple columns.");
            _tips.Add("You can use the right click menu to mass edit a single or multiple columns fast.");
            _tips.Add("You can use SpellCheck in any column.");
            _tips.Add("You can switch to Review tab after finish editing or merging columns for overview.");
            _tips.Add("Try the 'Drivers Fixer' and 'Routes Finder' tools to automatically map and merge columns to the NAV format.");
            _tips.Add("Use 'Routes Finder' and 'Drivers Fixer' for large datasources.");
            _tips.Add("Use the mass edit (CTRL-E) to access find and replace options for any column.");
            _tips.Add("The app works well with spacebar if you keep it pressed and use arrow keys to navigate.");
            _tips.Add("You can group compatible accounts together using the 'Accounts Fixer' tool under 'Tools' menu.");
            _tips.Add("You can click Check For Updates to get latest version directly from the app.");
            _tips.Add("The updates_logs.txt will help with troubleshooting and diagnostics.");
            _tips.Add("You can access 24/7 customer support portal directly from your Options at support.vendor.example");
            _tips.Add("Look through the Options menu to adjust the app to your workflow.");
        }

        /// <summary>
        /// Random.Next(20) returns a value from 0 to 19, so the index is always valid. Storing it
        /// lets NextTip and PreviousTip step from the tip just shown.
        /// </summary>
        public string GetRandomTip()
        {
            var random = new Random();

            int tipID = random.Next(_tips.Count);

            _currentTip = tipID;

            return _tips[tipID];
        }

        /// <summary>
        /// For example, at index 19 the increment gives 20, which is not below the count, so the
        /// cursor wraps to 0 and the first tip is returned.
        /// </summary>
        public string NextTip()
        {
            _currentTip++;

            if (_currentTip >= _tips.Count)
                _currentTip = 0;

            return CurrentTip;
        }

        /// <summary>
        /// For example, at index 0 the cursor becomes -1 and wraps to 19, the last tip.
        /// </summary>
        public string PreviousTip()
        {
            _currentTip--;

            if (_currentTip < 0)
                _currentTip = _tips.Count - 1;

            return CurrentTip;
        }
    }
}
