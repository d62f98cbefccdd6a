/*
 * Splits a separator-joined text into a list of distinct strings and, for regular-expression
 * input, also records which numeric regex id each value came from, then can rebuild the text from
 * that state. The constructor stores the input type and creates the id map before Split, because
 * Split branches on Types and writes the map through Add(id, value).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;

namespace BrivoRia.Core.Common {
    /// <summary>
    /// make a own List type
    /// </summary>
    public class MultipleOutput : List<string> {
        /// <summary>
        /// Per-id value lists; unlike the base list, these are not deduplicated, so a value can
        /// repeat under one id and appear under several ids.
        /// </summary>
        private Dictionary<long, List<string>> _regexOut;
        private InputTypes _types;
        private static readonly ILog Log = LogManager.GetLogger(typeof(MultipleOutput));
        private Dictionary<long, List<string>> RegexOut {
            get { return _regexOut; }
            set { _regexOut = value; }
        }

        /// <summary>
        /// Skips strings already present, so the list holds each once. It hides rather than
        /// overrides List.Add, so calls made through a List&lt;string&gt; reference do not
        /// deduplicate.
        /// </summary>
        public new void Add(string newColumn) {
            // if this value is actualy included
            if (!Contains(newColumn)) {
                base.Add(newColumn);
            } else
                Log.Warn("Value is already existed");
        }
        /// <summary>
        /// add string to colection for specific regex
        /// </summary>
        /// <param name="id">id of regex</param>
        /// <param name="newColumn">values of string coming from regex</param>
        public void Add(long id, string newColumn) {
            // Blank values are dropped before either store is touched, so no id gets an entry for
            // them.
            if (String.IsNullOrWhiteSpace(newColumn))
                return;
            // does colection have regex id
            if (!RegexOut.ContainsKey(id)) {
                // not - add
                RegexOut.Add(id, new List<string>());
            }
            // add value from regex to collection for specific regex
            RegexOut[id].Add(newColumn);
            Add(newColumn);
        }

        /// <summary>
        /// An unknown id yields a new empty list that is not stored, so adding to it changes
        /// nothing here.
        /// </summary>
        public List<string> this[long id] {
            get {
                if (!RegexOut.ContainsKey(id))
                    return new List<string>();
                return RegexOut[id];
            }
        }
        /// <summary>
        /// get properties for regexes that involved in this output
        /// </summary>
        public List<long> RegexIds {
            get { return RegexOut.Keys.ToList(); }
        }

        public InputTypes Types {
            get { return _types; }
        }

        public MultipleOutput(string text, InputTypes types) {
            SetTypes(types);
            RegexOut = new Dictionary<long, List<string>>();
            Split(text);
        }

        private void SetTypes(InputTypes types) {
            _types = types;
        }

        /// <summary>
        /// add collection value int colection minus already exist values
        /// </summary>
        /// <param name="columnList">collection of strings</param>
        public void AddRange(IEnumerable<string> columnList) {
            // Each item goes through the deduplicating Add, so values already present or repeated
            // in columnList are skipped.
            if (columnList == null)
                throw new ArgumentNullException("columnList");
            foreach (string val in columnList) {
                Add(val);
            }
        }

        private void Split(string text) {

            if (string.IsNullOrEmpty(text)) return;
            Clear();

            try {
                switch (Types) {
                    case InputTypes.VocabularyWord:
                        var values = text.Split(new[] { Constant.ValuesSeparator }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string val in values) {
                            Add(val);
                        }
                        break;
                    case InputTypes.RegularExpression:
                        var entries = text.Split(new[] { Constant.ValuesSeparator }, StringSplitOptions.RemoveEmptyEntries);
                        bool untagged = false;
                        foreach (string s in entries) {
                            // An entry is read as value, open tag, numeric id, close tag: with the
                            // open tag at index 5 and the close tag at 8, the value is characters
                            // 0 to 4 and the id comes from Substring(6, 2).
                            int endId = s.IndexOf(Constant.RegexOpenTag);
                            int endReg = s.IndexOf(Constant.RegexCloseTag);
                            // An entry missing either tag is kept as a plain value. Clearing the
                            // map after the loop makes ToString fall back to a plain join.
                            if (endId == -1 || endReg == -1) { 
                                Add(s);
                                untagged = true;
                                continue;   
                            }
                            string val = endId != 0 ? s.Substring(0, endId) : string.Empty;
                            Add(val);
                            // A non-numeric id makes Int64.Parse throw; the catch then empties the
                            // map, while values already added to the plain list stay.
                            Add(Int64.Parse(s.Substring(endId + 1, endReg - endId - 1)), val);
                        }
                        if (untagged)
                            RegexOut.Clear();
                        break;
                    default:
                        // Caught below, so construction still succeeds with an empty map.
                        throw new ArgumentOutOfRangeException();
                }
            }
            catch (Exception ex) {
                Log.Error(ex);
                RegexOut.Clear();
            }
        }
        /// <summary>
        /// With ids present, values are written grouped by id through Constant.RegexPattern with
        /// value, id and both tags as arguments, so a value under two ids is written twice and the
        /// order follows the dictionary, not the input.
        /// </summary>
        public override string ToString() {
            switch (Types) {
                case InputTypes.VocabularyWord:
                    return string.Join(Constant.ValuesSeparator, this.ToArray());
                case InputTypes.RegularExpression:
                    if (RegexOut.Count == 0)
                        return string.Join(Constant.ValuesSeparator, this.ToArray());
                    List<string> list = new List<string>();
                    foreach (var regExOut in RegexOut) {
                        string val = string.Empty;
                        if (regExOut.Value != null)
                            foreach (var s in regExOut.Value) {
                                // Separator and tag text are stripped so Split can read the result
                                // back without breaking an entry apart.
                                val = s.Replace(Constant.ValuesSeparator, string.Empty).Replace(Constant.RegexOpenTag, string.Empty).Replace(Constant.RegexCloseTag, string.Empty);
                                list.Add(string.Format(Constant.RegexPattern, val, regExOut.Key, Constant.RegexOpenTag, Constant.RegexCloseTag));
                            }
                    }
                    return string.Join(Constant.ValuesSeparator, list.ToArray());
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        /// <summary>
        /// Returns each id whose value list holds the exact string; empty when none does, including
        /// after the map was cleared.
        /// </summary>
        public List<long> GetKeysByColumn(string colunm) {
            List<long> retVal = new List<long>();
            foreach (var val in RegexOut) {
                if (!val.Value.Contains(colunm))
                    continue;
                if (retVal.Contains(val.Key))
                    continue;
                retVal.Add(val.Key);
            }
            return retVal;
        }
    }
}
