/*
 * Lets a user turn a list of sample strings into regular expressions and check them in a grid with
 * a toolbar. The caller fills ValuesExpression and calls RefreshDatasource. Run Generating loads
 * stored expressions through the regexp service. If no item contains a digit it builds word-count
 * patterns; otherwise it tokenises each item against the stored expressions. Either way it writes
 * a Pattern onto each item and a combined main expression into the memo. Run Match applies each
 * item's pattern, and Test Main Expression applies the main expression; each button enables the
 * next, and SetMode disables them again.
 */
using System;using System.Collections.Generic;using System.ComponentModel;using System.Drawing;using System.Linq;using System.Text;using System.Text.RegularExpressions;using System.Windows.Forms;using BrivoRia.BusinessLayer.RegularExpression;using BrivoRia.BusinessLayer.RegularExpression.Generator;using BrivoRia.BusinessLayer.Services;using BrivoRia.Core.Helpers;using BrivoRia.Dictionaries.Entity;using BrivoRia.Storage.MsSqlStorage;using DevExpress.XtraBars;using DevExpress.XtraEditors;using DevExpress.XtraGrid.Views.Base;using DevExpress.XtraGrid.Views.Grid;using BrivoRia.BusinessLayer.Entities;using BrivoRia.Core.Entities.Data;using BrivoRia.Core.Trees;using BrivoRia.Dictionaries;using BrivoRia.Properties;using RegexProperties = BrivoRia.Core.Entities.Data.PropertyObjects.RegexProperties;

namespace BrivoRia.RegularExpressions
{
    public class GeneratePattern : UserControl
    {
        /// <summary>
        /// Rows shown in the grid. Every generator and matcher reads and writes these objects in
        /// place, and the grid shows the changes only after RefreshDataSource. A caller that
        /// replaces or fills this list should call RefreshDatasource afterwards.
        /// </summary>
        public List<ValueExpression> ValuesExpression = new List<ValueExpression>();
        /// <summary>
        /// Set by bbiRun_ItemClick and read by barButtonItem1_ItemClick. It stays null until a
        /// generation run has happened.
        /// </summary>
        private string MainExpressionString { get; set; }
        /// <summary>
        /// Used only in Test mode by bbiMatch_ItemClick. When it is null or empty, that mode clears
        /// nothing and matches nothing.
        /// </summary>
        public string ResultRegularExpression { get; set; }
        /// <summary>
        /// Prefix put in front of the generated main expression, ahead of the whitespace group
        /// added in bbiRun_ItemClick.
        /// </summary>
        public string ConstantPartOfExpression { get; set; }

        private ModePatternControlType mode;
        /// <summary>
        /// Setting the mode reapplies button and column visibility at once. Until it is set, the
        /// field holds the enum's default value.
        /// </summary>
        public ModePatternControlType Mode
        {
            get { return mode; }
            set 
            {
                mode = value;
                SetMode(Mode);
            }
        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar MainBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraGrid.GridControl GridGenerateRegexp;
        private System.Windows.Forms.BindingSource bsGeneratePattren;
        private DevExpress.XtraGrid.Views.Grid.GridView gvNumericExpression;
        private DevExpress.XtraGrid.Columns.GridColumn colNum;
        private DevExpress.XtraGrid.Columns.GridColumn colItemName;
        private DevExpress.XtraGrid.Columns.GridColumn colRawData;
        private DevExpress.XtraGrid.Columns.GridColumn colNumericExpression;
        private DevExpress.XtraGrid.Columns.GridColumn colRegexpGenerate;
        private DevExpress.XtraGrid.Columns.GridColumn colResult;
        private DevExpress.XtraGrid.Columns.GridColumn colApproval;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ItemApproval;
        private DevExpress.XtraBars.BarButtonItem bbiEdit;
        private DevExpress.XtraBars.BarButtonItem bbiRun;
        private DevExpress.XtraGrid.Columns.GridColumn colIsSkiped;
        private DevExpress.XtraGrid.Columns.GridColumn colIsIntersect;
        private DevExpress.XtraBars.BarButtonItem bbiMatch;
        private DevExpress.XtraBars.BarButtonItem bbiEditExpression;
        private DevExpress.XtraEditors.MemoEdit PatternMemoEdit;
        private DevExpress.XtraEditors.LabelControl PatternLabelControl;
        private DevExpress.XtraBars.BarButtonItem bbiTestExpression;

        /// <summary>
        /// InitializeComponent must run first, because SetMode and RefreshDatasource touch the
        /// controls it creates.
        /// </summary>
        public GeneratePattern()
        {
            InitializeComponent();
            SetMode(Mode);
            RefreshDatasource();
        }

        /// <summary>
        /// Applies the per-mode visibility in the switch, then overrides part of it for every mode.
        /// The approval, skip and intersect columns and the Edit button end up hidden. Match, Test
        /// and Edit Expression end up disabled, so each call puts the toolbar back to its start
        /// state. Column order is then rebuilt from 0, and hidden columns get index -1.
        /// </summary>
        private void SetMode(ModePatternControlType mode)
        {
            switch (mode)
            {
                case ModePatternControlType.Generate:
                    {
                        bbiEdit.Visibility = BarItemVisibility.Always;
                        bbiRun.Visibility = BarItemVisibility.Always;
                        bbiMatch.Visibility = BarItemVisibility.Always;
                        colApproval.Visible = true;
                        colIsIntersect.Visible = true;
                        colIsSkiped.Visible = true;
                        break;
                    }
                case ModePatternControlType.Constructor:
                    {
                        bbiEdit.Visibility = BarItemVisibility.Never;
                        bbiRun.Visibility = BarItemVisibility.Never;
                        bbiMatch.Visibility = BarItemVisibility.Always;
                        colApproval.Visible = false;
                        colIsIntersect.Visible = false;
                        colIsSkiped.Visible = false;
                        break;
                    }
                case ModePatternControlType.Test:
                    {
                        bbiEdit.Visibility = BarItemVisibility.Never;
                        bbiRun.Visibility = BarItemVisibility.Never;
                        bbiMatch.Visibility = BarItemVisibility.Always;
                        colApproval.Visible = false;
                        colIsIntersect.Visible = false;
                        colIsSkiped.Visible = false;
                        break;
                    }
            }

            colApproval.Visible = false;
            colIsIntersect.Visible = false;
            colIsSkiped.Visible = false;
            bbiEdit.Visibility = BarItemVisibility.Never;
            bbiMatch.Enabled = false;
            bbiTestExpression.Enabled = false;
            bbiEditExpression.Enabled = false;
            var visibleIndex = 0;
            colNum.VisibleIndex = visibleIndex++;
            colRawData.VisibleIndex = visibleIndex++;
            colNumericExpression.VisibleIndex = visibleIndex++;
            colRegexpGenerate.VisibleIndex = visibleIndex++;
            colResult.VisibleIndex = visibleIndex++;
            colApproval.VisibleIndex = colApproval.Visible ? visibleIndex++ : -1;
            colIsSkiped.VisibleIndex = colIsIntersect.Visible ? visibleIndex++ : -1;
            colIsIntersect.VisibleIndex = colIsSkiped.Visible ? visibleIndex++ : -1;

        }

        /// <summary>
        /// Rebinds the grid to the current ValuesExpression list. It also calls SetMode, so buttons
        /// enabled by earlier runs are disabled again.
        /// </summary>
        public void RefreshDatasource()
        {
            bsGeneratePattren.DataSource = ValuesExpression;
            GridGenerateRegexp.RefreshDataSource();
            SetMode(Mode);
        }

        /// <summary>
        /// The number column has no bound field, so its text is drawn here as the 1-based row
        /// handle. Negative handles belong to special rows such as the auto-filter row and are
        /// skipped. Example: handle 0 shows "1".
        /// </summary>
        private void gvNumericExpression_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column == colNum && e.RowHandle >= 0)
            {
                e.DisplayText = (e.RowHandle + 1).ToString();
            }
        }

        /// <summary>
        /// Grows a row to fit long raw data, up to 100 pixels. The height is the larger of the
        /// measured text height and one line's height times 7 × data length / column width,
        /// truncated to an integer. Example: data of 250 characters in a 125-pixel column gives
        /// 7×250/125 = 14 lines; at 13 pixels a line that is 182, which is capped to 100.
        /// </summary>
        private void gvNumericExpression_CalcRowHeight(object sender, RowHeightEventArgs e)
        {
            var row = gvNumericExpression.GetRow(e.RowHandle);
            if (row != null && row is SourceRowData)
            {
                var item = (SourceRowData) row;
                var graphics = gvNumericExpression.GetViewInfo().GInfo.Graphics;
                var textSize = gvNumericExpression.PaintAppearance.Row.CalcTextSizeInt(graphics, item.DataRow.Data + item.DataRow.Data,
                    colRawData.Width);
                var height = Math.Max(textSize.Height,
                    gvNumericExpression.PaintAppearance.Row.CalcTextSizeInt(gvNumericExpression.GetViewInfo().GInfo.Graphics, "",
                        100).Height*(int) (7d*item.DataRow.Data.Length/colRawData.Width));
                e.RowHeight = height > 100 ? 100 : height;
            }
        }

        /// <summary>
        /// Collects the ValueExpression objects behind the selected rows and skips handles whose
        /// row is null. Each selected row is repainted on the way. With no selection the list is
        /// empty.
        /// </summary>
        private List<ValueExpression> GetSelectedElement()
        {
            var editElements = new List<ValueExpression>();

            if (gvNumericExpression.GetSelectedRows().Count() > 0)
            {
                foreach (var row in gvNumericExpression.GetSelectedRows())
                {
                    var expression = (ValueExpression) gvNumericExpression.GetRow(row);
                    if (expression != null)
                    {
                        editElements.Add(expression);
                    }
                    gvNumericExpression.RefreshRow(row);
                }
            }
            return editElements;
        }

        /// <summary>
        /// The dialog receives the same row objects the grid shows, so edits it makes show up in
        /// the grid.
        /// </summary>
        private void bbiEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            var dialog = new EditNumericExpressionDialog();
            dialog.editElements = GetSelectedElement();
            dialog.ShowDialog();
        }

        /// <summary>
        /// Used when no item contains a digit. Each item is split on space, hyphen and slash, and
        /// its Pattern becomes a repeated letter-and-whitespace group plus a closing word group.
        /// The word count is passed as the last argument to AddQuantifiers. The returned main
        /// pattern uses the largest word count across all items. Example: "dark blue-grey" splits
        /// into three words, so that item passes 3.
        /// </summary>
        private string GenerateRegexpWithoutNumbers(List<RegexpTree> allRegexpTrees)
        {
            char[] sepezeters = {' ', '-', '/'};
            var baseRegexpes = new RegexpBaseCollection(allRegexpTrees);
            var properties = new RegexProperties();
            RegexHelper.ApplyRegexPropertiesToRegex(new Regexp().Expression, properties);
            var preExpression = new RegexpRelationItem();
            var wordExpression = new RegexpTree().CreateItem();
           
            var iEP = 0;
            foreach (var item in ValuesExpression)
            {
                
                var words = item.ExpressionString.Split(sepezeters, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length > iEP)
                {
                    iEP = words.Length;
                }
                item.Pattern = RegexpConstuctor.AddQuantifiers("(([A-Za-z-/]+)\\s+)", 0, 0, words.Length)+"(([A-Za-z-/]+)\\W?\\s?)";
            }

            var regexpPattern = new RegexpPattern(new Regexp());
            return RegexpConstuctor.AddQuantifiers("(([A-Za-z-/]+)\\s+)", 0, 0, iEP)+"(([A-Za-z-/]+)\\W?\\s?)";
        }

        private string CheckExistingRegexp(List<Regexp> allRegexp)
        {
            return string.Empty;
        }

        /// <summary>
        /// Used when some item contains a digit. For each item it finds every match of every stored
        /// expression (ExpressionTokens) and splits the text into literal pieces (WordSplit). It
        /// picks a set of tokens that covers the text (BestExpressionTokens), flags gaps and
        /// overlaps, and joins the chosen tokens into the item's Pattern. Finally it merges the
        /// expression-backed tokens of all items into one main pattern, which it returns.
        /// </summary>
        private string GenerateComplexRegularExpression(List<Regexp> baseRegexp)
        {
            var prevIndex = 0;
            var indexPos = 0;
            var lastIndex = 0;
            var lp = 0;
           
            var regexpBaseCollection = new RegexpBaseCollection();
            var deldeteList = new List<WordTokens>();
            var separatorsRegex = new Regex(BrivoRia.Dictionaries.Entity.CharSeparators.GetAllSeparatorsRegex());
            foreach (var item in ValuesExpression)
            {
                // The lists are cleared so that repeated runs do not stack tokens from earlier
                // runs.
                item.ExpressionTokens.Clear();
                item.WordSplit.Clear();
                item.BestExpressionTokens.Clear();
                foreach (var element in baseRegexp)
                {
                    // Each stored expression is wrapped by MakeWordLimiter and matched
                    // case-insensitively. Every non-empty match becomes a token that records its
                    // text, its start offset in the item string and the expression it came from.
                    var procent = new Regex(RegexpConstuctor.MakeWordLimiter(element.Expression, 0, 0),
                        RegexOptions.IgnoreCase);
                    var matches = procent.Matches(item.ExpressionString);
                    if (matches != null && matches.Count > 0)
                    {
                        foreach (Match m in matches)
                        {
                            if (!string.IsNullOrEmpty(m.Value))
                            {
                                var words = new WordTokens(new Literal(m.Value), m.Index, element);
                                var expression = regexpBaseCollection.GetBaseExpressionByExpression(element.Expression);
                                // Priority and child count are copied only when the collection
                                // finds an entry. Otherwise they keep their defaults, which
                                // matters for the ordering used further down.
                                if (expression != null)
                                {
                                    words.RegexpPriority = expression.Priority;
                                    words.RegexpChilds = expression.Contains.Count;
                                }
                                item.ExpressionTokens.Add(words);
                            }
                        }
                    }
                }
                // Literal pass: prevIndex is the offset reached so far. Searching for each word
                // from prevIndex keeps a repeated word from resolving to its earlier occurrence.
                var expressionWords = item.ExpressionString.Split(CharSeparators.GetWhitespaceArray(), StringSplitOptions.RemoveEmptyEntries);
                prevIndex = 0;
                foreach (var word in expressionWords)
                {
                    indexPos = item.ExpressionString.IndexOf(word, prevIndex, StringComparison.Ordinal);

                    // Whitespace between the previous word and this one becomes its own literal
                    // piece, so the pieces together span the string.
                    if (prevIndex < indexPos)
                    {
                        var str = item.ExpressionString.Substring(prevIndex, indexPos - prevIndex);
                        if (!string.IsNullOrEmpty(str))
                        {
                            item.WordSplit.Add(new WordTokens(new Literal(str), prevIndex, null));
                            prevIndex += str.Length;
                        }
                    }

                    double dValue;
                    // Numeric words are compared with their parsed-and-reformatted form. When the
                    // two agree, no piece is added, since the number is expected to come from an
                    // expression match. When they differ, only the text around the formatted
                    // number is kept. Parsing and formatting use the current culture.
                    if (double.TryParse(word, out dValue))
                    {
                        var temp = dValue.ToString();
                        if (string.Compare(word, temp) != 0)
                        {
                            var pos = word.LastIndexOf(temp, StringComparison.Ordinal);
                            if (pos == -1)
                            {
                                item.WordSplit.Add(new WordTokens(new Literal(word), indexPos, null));
                            }
                            else if (pos == 0)
                            {
                                // The formatted number is at the start of the word. Example: "5.0"
                                // formats as "5", so ".0" is added at indexPos + 1.
                                if (word.Length > temp.Length)
                                {
                                    item.WordSplit.Add(new WordTokens(new Literal(word.Substring(temp.Length, word.Length - temp.Length)), indexPos + temp.Length, null));
                                }
                                else
                                {
                                    item.WordSplit.Add(new WordTokens(new Literal(word), indexPos, null));
                                }
                            }
                            else
                            {
                                // The formatted number sits inside the word. Example: "007"
                                // formats as "7", found at 2, so "00" is added at indexPos. No
                                // tail remains because 3 is not greater than 1 + 2.
                                item.WordSplit.Add(new WordTokens(new Literal(word.Substring(0,pos)), indexPos, null));
                                if (word.Length > temp.Length + pos)
                                {
                                    item.WordSplit.Add(new WordTokens(new Literal(word.Substring(temp.Length + pos, word.Length - temp.Length - pos)), indexPos + temp.Length + pos, null));
                                }
                            }
                        }
                        prevIndex += word.Length;
                        continue;
                    }
                    // count is the offset reached inside the current word. Each separator match
                    // yields the text before it, the separator itself and the text up to the next
                    // separator or the word's end. Example: "ab/cd" yields "ab", "/" and "cd" at
                    // offsets 0, 2 and 3 from the word start.
                    int count = 0;
                    var separators = separatorsRegex.Matches(word);
                    if (separators != null && separators.Count > 0)
                    {
                        for (var j = 0; j < separators.Count; j++)
                        {
                            if (count < separators[j].Index)
                            {
                                var temp = word.Substring(count, separators[j].Index - count);
                                if(!string.IsNullOrEmpty(temp))
                                {
                                    item.WordSplit.Add(new WordTokens(new Literal(temp), indexPos + count, null));
                                    prevIndex += temp.Length;
                                    count += temp.Length;
                                }
                            }
                            if (!string.IsNullOrEmpty(separators[j].Value))
                            {
                                item.WordSplit.Add(new WordTokens(new Literal(separators[j].Value), indexPos + separators[j].Index,
                                null));
                                prevIndex += separators[j].Value.Length;
                                count += separators[j].Value.Length;
                                if (word.Length > separators[j].Length + separators[j].Index)
                                {
                                    // The tail starts one character after the separator's index.
                                    // Its length runs to the next separator, or to the end of the
                                    // word for the last match.
                                    var temp =word.Substring(separators[j].Index+1, j==separators.Count-1? word.Length - separators[j].Index - separators[j].Value.Length : separators[j+1].Index - separators[j].Index - separators[j].Value.Length);
                                    if (!string.IsNullOrEmpty(temp))
                                    {
                                        item.WordSplit.Add(new WordTokens(new Literal(temp), indexPos + separators[j].Index + separators[j].Value.Length, null));
                                        prevIndex += temp.Length;
                                        count += temp.Length;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        item.WordSplit.Add(new WordTokens(new Literal(word), indexPos, null));
                        prevIndex += word.Length;

                    }
                }
                // A matched token is kept when its text contains some literal piece, ignoring
                // case. It is also kept when no literal piece starts within its span. The All
                // checks keep each token in the list once.
                foreach (var eWord in item.ExpressionTokens)
                {
                    foreach (var sWord in item.WordSplit)
                    {
                        if (eWord.Word.IndexOf(sWord.Word, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            if (item.BestExpressionTokens.All(d => d != eWord))
                            {
                                item.BestExpressionTokens.Add(eWord);
                            }
                        }
                        else if (
                            !(item.WordSplit.Any(ew => ew.Position >= eWord.Position && ew.Position <= eWord.NextPosition)))
                        {
                            if (item.BestExpressionTokens.All(d => d != eWord))
                            {
                                item.BestExpressionTokens.Add(eWord);
                            }
                        }
                    }
                }
                
                // Literal pieces that end beyond the furthest chosen token are appended, so the
                // tail of the string is covered even where no expression matched.
                lastIndex = item.BestExpressionTokens.Any()
                    ? item.BestExpressionTokens.Select(s => s.NextPosition).Max()
                    : 0;
                foreach (var sWord in item.WordSplit.Where(w=>w.NextPosition>lastIndex))
                {
                    if (item.BestExpressionTokens.All(d => d != sWord))
                    {
                        item.BestExpressionTokens.Add(sWord);
                    }
                }

                // Gap filling: walking the chosen tokens by start offset, any gap before a token
                // is filled from its start. The filler is first a literal piece starting there,
                // then the longest expression token starting there, and last a raw substring up to
                // the token. OrderBy buffers the list when iteration starts, so tokens added here
                // are not visited in this pass.
                prevIndex = 0;
                foreach (var temp1 in item.BestExpressionTokens.OrderBy(i => i.Position))
                {
                    if (temp1.Position > prevIndex)
                    {
                        while (temp1.Position > prevIndex)
                        {
                           
                            var word = item.WordSplit.FirstOrDefault(w => w.Position == prevIndex);
                            if (word == null)
                            {
                                word = item.ExpressionTokens.OrderByDescending(t => t.Word.Length).FirstOrDefault(w => w.Position == prevIndex);
                            }

                            if (word != null)
                            {
                                if (item.BestExpressionTokens.All(d => d != word))
                                {
                                    item.BestExpressionTokens.Add(word);
                                }
                                prevIndex += word.Word.Length;
                            }
                            else
                            {
                                word = new WordTokens(new Literal(item.ExpressionString.Substring(prevIndex, temp1.Position - prevIndex)), prevIndex, null);
                                item.BestExpressionTokens.Add(word);
                                prevIndex += word.Word.Length;
                            }
                        }
                    }
                    else
                    {
                        // For a token that starts at or before the covered offset, the covered
                        // offset moves past its end and never moves backwards.
                        prevIndex = temp1.NextPosition >= prevIndex ? temp1.NextPosition + 1 : prevIndex;
                    }
                }
                // Every character offset from each token's Position through its NextPosition is
                // collected once. IsSkip is set when the count of covered offsets differs from the
                // string length. IsIntersectionRegexp is combined with |, so once it is true it
                // stays true for the item.
                var listOfSymbolPos = new List<int>();
                foreach (var bWord in item.BestExpressionTokens)
                {
                    item.IsIntersectionRegexp = item.IsIntersectionRegexp |
                                            item.BestExpressionTokens.Any(i => i!=bWord && (i.Position>= bWord.Position && i.NextPosition <= bWord.Position));
                    for (var i = bWord.Position; i < bWord.NextPosition + 1; i++)
                    {
                        if (listOfSymbolPos.All(p => !(p == i)))
                        {
                            listOfSymbolPos.Add(i);
                        }
                    }

                }
                item.IsSkip = listOfSymbolPos.Count != item.ExpressionString.Length;
               deldeteList.Clear();
                // At each start offset, expression-backed tokens are ordered by child count and
                // then priority. The first one in the highest category present (Numeric, then
                // Delimeters, Units, Basic) is kept and the others there are removed. Example:
                // Units token A with Basic tokens B and C keeps A and drops B and C. Literal
                // tokens are never removed, and offsets with none of these categories keep every
                // token.
                foreach (var bWordPos in item.BestExpressionTokens.Select(i => i.Position).Distinct().ToList())
                {
                    var temp = item.BestExpressionTokens.Where(i => i.Position == bWordPos && i.BaseRegexp != null).OrderBy(c=>c.RegexpChilds).ThenBy(p=>p.RegexpPriority).ToList();
                    var isFinded = false;
                    if (temp.Any(i => i.BaseRegexp.CategoryName == "Numeric"))
                    {
                        temp.Remove(temp.FirstOrDefault(i => i.BaseRegexp.CategoryName == "Numeric"));
                        isFinded = true;
                    }
                    else if (temp.Any(i => i.BaseRegexp.CategoryName == "Delimeters"))
                    {
                        temp.Remove(temp.FirstOrDefault(i => i.BaseRegexp.CategoryName == "Delimeters"));
                        isFinded = true;
                    }
                    else if (temp.Any(i => i.BaseRegexp.CategoryName == "Units"))
                    {
                        temp.Remove(temp.FirstOrDefault(i => i.BaseRegexp.CategoryName == "Units"));
                        isFinded = true;
                    }
                    else if (temp.Any(i => i.BaseRegexp.CategoryName == "Basic"))
                    {
                        temp.Remove(temp.FirstOrDefault(i => i.BaseRegexp.CategoryName == "Basic"));
                        isFinded = true;
                    }
                    if (isFinded)
                    {
                        deldeteList.AddRange(temp);
                    }
                }
                if (deldeteList.Count > 0)
                {
                    item.BestExpressionTokens.RemoveAll(x => deldeteList.Contains(x));
                }

                // Pattern building: lp is the end of the last emitted group, and start offsets
                // before it are skipped as already consumed. At each remaining offset the
                // expressions of its tokens are joined with MakeOrFunction; escaped literal text
                // is used only when none of them has an expression. lp2 keeps the furthest end
                // seen so far.
                item.Pattern = "";
                lp = 0;
              
                int lp2 = 0;
                foreach (var posWord in item.BestExpressionTokens.Select(i => i.Position).Distinct().OrderBy(p => p))
                {
                    if (posWord >= lp)
                    {
                        var bw = item.BestExpressionTokens.Where(i => i.Position == posWord).ToList();
                        var expressions = new List<string>();
                        if (bw.Any())
                        {
                            foreach (var eWord in bw.Where(i => !string.IsNullOrEmpty(i.Expression)))
                            {
                                expressions.Add(eWord.Expression);
                                lp2 = eWord.NextPosition > lp2 ? eWord.NextPosition : lp2;
                            }
                            if (expressions.Count == 0)
                            {
                                foreach (var lWord in bw.Where(i => string.IsNullOrEmpty(i.Expression)))
                                {
                                    expressions.Add(RegexpConstuctor.AddEscapeCharacter(lWord.Word));
                                    lp2 = lWord.NextPosition > lp2 ? lWord.NextPosition : lp2;
                                }
                            }
                        }
                        if (expressions.Count > 0)
                        {
                            item.Pattern = RegexpConstuctor.AddGroup(item.Pattern,
                                RegexpConstuctor.MakeOrFunction(expressions), item.Pattern.Length);
                            lp = lp2;
                        }
                    }
                }
                
            }

            // Expression-backed tokens from all items are merged, keyed by expression text; the
            // first token with a given expression wins. Their offsets come from different item
            // strings but are ordered together.
            Dictionary<string, WordTokens> list = new Dictionary<string, WordTokens>();
            foreach (var item in ValuesExpression)
            {
                foreach (var t in item.BestExpressionTokens)
                {
                    if (!string.IsNullOrEmpty(t.Expression) && !list.ContainsKey(t.Expression))
                    {
                        list.Add(t.Expression, t);
                    }
                }
            }
            string mainPattern = "";
            lp = 0;
            int lp3 = 0;
            int[] positions = list.Values.Select(i => i.Position).Distinct().OrderBy(p => p).ToArray();
            for (int i = 0; i < positions.Length; i++)
            {
                if (positions[i] >= lp)
                {
                    // The longest token at an offset leads. If another token starts exactly where
                    // it ends, only its expression is used, so the next group follows on.
                    // Otherwise every expression-backed token at that offset joins the alternation
                    // and lp3 moves to the furthest end among them.
                    var words = list.Values.Where(t => t.Position == positions[i]).OrderByDescending(p => p.Word.Length).ToArray();
                    var word = words[0];
                    var expressions = new List<string>();
                    expressions.Add(word.Expression);
                    if (positions.Contains(word.NextPosition))
                    {
                        lp3 = word.NextPosition;
                    }
                    else
                    {
                        foreach (var eWord in words.Where(t => !string.IsNullOrEmpty(t.Expression)))
                        {
                            expressions.Add(eWord.Expression);
                            lp3 = eWord.NextPosition > lp3 ? eWord.NextPosition : lp3;
                        }
                    }
                    if (expressions.Count == 0)
                    {
                        foreach (var lWord in words.Where(t => string.IsNullOrEmpty(t.Expression)))
                        {
                            expressions.Add(RegexpConstuctor.AddEscapeCharacter(lWord.Word));
                            lp3 = lWord.NextPosition > lp3 ? lWord.NextPosition : lp3;
                        }
                    }
                    if (expressions.Count > 0)
                    {
                        mainPattern = RegexpConstuctor.AddGroup(mainPattern,
                            RegexpConstuctor.MakeOrFunction(expressions), mainPattern.Length);
                        lp = lp3;
                    }
                }
            }
            return mainPattern;

        }

        /// <summary>
        /// Generation entry point. It loads every stored expression and the expression trees
        /// through a service that is disposed after use, then enables Run Match.
        /// </summary>
        private void bbiRun_ItemClick(object sender, ItemClickEventArgs e)
        {
            string result = string.Empty;
            var existNumber = false;
            var numericRegexpes = new List<Regexp>();
            var basicUnitRegexpes = new List<Regexp>();
            var unitBaseRegexpes = new List<Regexp>();
            var allRegexpes = new List<Regexp>();
            var regexpTreeDictionary = new Dictionary<Guid, RegexpTree>();
            bbiMatch.Enabled = true;
            using (IRegexpService serv = ServiceFactory.CreateRegexpService(true))
            {
                serv.GetVisibleRegexpList(BrivoRia.Core.Entities.Security.Session.Current.CurrentProject.Id);
                allRegexpes = serv.GetAllRegexpes();
                numericRegexpes.AddRange(allRegexpes.Where(r => r.ProjectId == null && r.Expression!=String.Empty));
                basicUnitRegexpes.AddRange(allRegexpes.Where(r => r.ProjectId != null && r.UseForMatch == false && r.Expression != String.Empty));
                unitBaseRegexpes.AddRange(allRegexpes.Where(r => r.ProjectId != null && r.UseForMatch==true && r.Expression != String.Empty));
                regexpTreeDictionary = serv.GetRegexpTrees();
            }
           
            foreach (var item in ValuesExpression)
            {
                // A single numeric character in any item selects the token-based generator for all
                // items. Char.IsNumber also accepts non-ASCII numerals.
                existNumber = existNumber || item.ExpressionString.Any(c => Char.IsNumber(c));
            }

            result = existNumber ? GenerateComplexRegularExpression(allRegexpes) : GenerateRegexpWithoutNumbers(regexpTreeDictionary.Values.ToList());

            // The main expression is the constant prefix, a group of optional whitespace and the
            // generated part, in that order.
            MainExpressionString = ConstantPartOfExpression + RegexpConstuctor.AddGroup(string.Empty, "\\s*", string.Empty.Length) + result;
            PatternMemoEdit.Text = MainExpressionString;

            GridGenerateRegexp.RefreshDataSource();
        }

        /// <summary>
        /// Opens the token viewer on the focused row's three token lists, so the choices made for
        /// that item can be inspected. Nothing happens when the focused row is not a
        /// ValueExpression.
        /// </summary>
        private void GridGenerateRegexp_DoubleClick(object sender, EventArgs e)
        {
            var expression = gvNumericExpression.GetFocusedRow() as ValueExpression;
            if (expression != null)
            {
                var expressionDialog = new ExpressionToken();
                expressionDialog.ExpressionTokens = expression.ExpressionTokens;
                expressionDialog.WordList = expression.WordSplit;
                expressionDialog.BestTokens = expression.BestExpressionTokens;
                expressionDialog.ShowDialog();
            }
        }

        /// <summary>
        /// Enables Test Main Expression after the first match run. In Generate mode each item is
        /// matched against its own Pattern. In Test mode every item is matched against
        /// ResultRegularExpression, which is also copied into each Pattern. Constructor mode only
        /// refreshes the grid. ResultString is the concatenation of all match values.
        /// </summary>
        private void bbiMatch_ItemClick(object sender, ItemClickEventArgs e)
        {
            bbiTestExpression.Enabled = true;
            switch (Mode)
            {
                case ModePatternControlType.Generate:
                    {
                        foreach (var item in ValuesExpression)
                        {
                            // The one-second timeout makes a pattern that backtracks too long
                            // throw RegexMatchTimeoutException while the matches are counted or
                            // read, instead of hanging the UI. An empty Pattern matches an empty
                            // string at every position, giving an empty result.
                            var regex = new Regex(item.Pattern, RegexOptions.IgnoreCase, TimeSpan.FromSeconds(1));
                            var matches = regex.Matches(item.ExpressionString);
                            item.ResultString = "";
                            if (matches.Count > 0)
                            {
                                foreach (Match m in matches)
                                {
                                    item.ResultString += m.Value;
                                }
                            }
                        }
                        break;
                    }
                case ModePatternControlType.Test:
                    {
                        // The regex is built once outside the loop because the same pattern
                        // applies to every item.
                        if (!string.IsNullOrEmpty(ResultRegularExpression))
                        {
                            var regex = new Regex(ResultRegularExpression, RegexOptions.IgnoreCase,
                                TimeSpan.FromSeconds(1));
                            foreach (var item in ValuesExpression)
                            {
                                item.Pattern = ResultRegularExpression;
                                var matches = regex.Matches(item.ExpressionString);
                                item.ResultString = "";
                                if (matches.Count > 0)
                                {
                                    foreach (Match m in matches)
                                    {
                                        item.ResultString += m.Value;
                                    }
                                }
                            }
                        }
                        break;
                    }
            }
            GridGenerateRegexp.RefreshDataSource();
        }

        /// <summary>
        /// Opens the pattern designer with an empty example list; the dialog is disposed when it
        /// closes.
        /// </summary>
        private void bbiEditExpression_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (var pattern = new PatternDesinger(false))
            {
                var items = new List<RawData>();
                pattern.MatchDatasExample = items;
                pattern.ShowDialog();
            }
        }

        /// <summary>
        /// Click handler for Test Main Expression, and it enables Edit Expression. In Generate mode
        /// it matches the combined main expression against each item's raw Data rather than
        /// ExpressionString. Run Generating must have produced MainExpressionString first, because
        /// a null pattern makes the Regex constructor throw.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            bbiEditExpression.Enabled = true;
            switch (Mode)
            {
                case ModePatternControlType.Generate:
                    {
                        var regex = new Regex(MainExpressionString,
                            RegexOptions.IgnoreCase, TimeSpan.FromSeconds(1));
                        foreach (var item in ValuesExpression)
                        {
                            var matches = regex.Matches(item.Data);
                            item.ResultString = "";
                            if (matches.Count > 0)
                            {
                                foreach (Match m in matches)
                                {
                                    item.ResultString += m.Value;
                                }
                            }
                        }
                        break;
                    }
            }
            GridGenerateRegexp.RefreshDataSource();
        }

        /// <summary>
        /// Disposes the container that owns the bar manager and binding source, then the base
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar, grid and memo. It binds the columns to the row fields Data,
        /// ExpressionString, Pattern, ResultString, IsSkip and IsIntersectionRegexp, and wires
        /// every handler. Test Main Expression is wired to barButtonItem1_ItemClick. The grid view
        /// is read-only, so rows change only through the code above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.MainBar = new DevExpress.XtraBars.Bar();
            this.bbiEdit = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRun = new DevExpress.XtraBars.BarButtonItem();
            this.bbiMatch = new DevExpress.XtraBars.BarButtonItem();
            this.bbiTestExpression = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEditExpression = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.GridGenerateRegexp = new DevExpress.XtraGrid.GridControl();
            this.bsGeneratePattren = new System.Windows.Forms.BindingSource(this.components);
            this.gvNumericExpression = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colNum = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRawData = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNumericExpression = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegexpGenerate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colResult = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colApproval = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ItemApproval = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colIsSkiped = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsIntersect = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PatternLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.PatternMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridGenerateRegexp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsGeneratePattren)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvNumericExpression)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemApproval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PatternMemoEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.MainBar});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bbiEdit,
            this.bbiRun,
            this.bbiMatch,
            this.bbiEditExpression,
            this.bbiTestExpression});
            this.barManager1.MaxItemId = 5;
            // 
            // MainBar
            // 
            this.MainBar.BarName = "Tools";
            this.MainBar.DockCol = 0;
            this.MainBar.DockRow = 0;
            this.MainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.MainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRun),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiMatch),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiTestExpression),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiEditExpression)});
            this.MainBar.OptionsBar.AllowQuickCustomization = false;
            this.MainBar.OptionsBar.DisableClose = true;
            this.MainBar.OptionsBar.DisableCustomization = true;
            this.MainBar.OptionsBar.DrawDragBorder = false;
            this.MainBar.OptionsBar.DrawSizeGrip = true;
            this.MainBar.OptionsBar.UseWholeRow = true;
            this.MainBar.Text = "Tools";
            // 
            // bbiEdit
            // 
            this.bbiEdit.Caption = "Edit expression";
            this.bbiEdit.Glyph = Resources.edit2;
            this.bbiEdit.Id = 0;
            this.bbiEdit.Name = "bbiEdit";
            this.bbiEdit.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.bbiEdit.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bbiEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiEdit_ItemClick);
            // 
            // bbiRun
            // 
            this.bbiRun.Caption = "Run Generating";
            this.bbiRun.Glyph = Resources.run;
            this.bbiRun.Id = 1;
            this.bbiRun.Name = "bbiRun";
            this.bbiRun.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.bbiRun.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiRun_ItemClick);
            // 
            // bbiMatch
            // 
            this.bbiMatch.Caption = "Run Match";
            this.bbiMatch.Glyph = Resources.execute;
            this.bbiMatch.Id = 2;
            this.bbiMatch.Name = "bbiMatch";
            this.bbiMatch.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.bbiMatch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiMatch_ItemClick);
            // 
            // bbiTestExpression
            // 
            this.bbiTestExpression.Caption = "Test Main Expression";
            this.bbiTestExpression.Id = 4;
            this.bbiTestExpression.Name = "bbiTestExpression";
            this.bbiTestExpression.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // bbiEditExpression
            // 
            this.bbiEditExpression.Caption = "Edit Expression";
            this.bbiEditExpression.Glyph = Resources.edit1;
            this.bbiEditExpression.Id = 3;
            this.bbiEditExpression.Name = "bbiEditExpression";
            this.bbiEditExpression.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.bbiEditExpression.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiEditExpression_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(712, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 271);
            this.barDockControlBottom.Size = new System.Drawing.Size(712, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 240);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(712, 31);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 240);
            // 
            // GridGenerateRegexp
            // 
            this.GridGenerateRegexp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GridGenerateRegexp.Cursor = System.Windows.Forms.Cursors.Default;
            this.GridGenerateRegexp.DataSource = this.bsGeneratePattren;
            this.GridGenerateRegexp.Location = new System.Drawing.Point(0, 31);
            this.GridGenerateRegexp.MainView = this.gvNumericExpression;
            this.GridGenerateRegexp.MenuManager = this.barManager1;
            this.GridGenerateRegexp.Name = "GridGenerateRegexp";
            this.GridGenerateRegexp.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ItemApproval});
            this.GridGenerateRegexp.Size = new System.Drawing.Size(712, 190);
            this.GridGenerateRegexp.TabIndex = 4;
            this.GridGenerateRegexp.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvNumericExpression});
            this.GridGenerateRegexp.DoubleClick += new System.EventHandler(this.GridGenerateRegexp_DoubleClick);
            // 
            // gvNumericExpression
            // 
            this.gvNumericExpression.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colNum,
            this.colItemName,
            this.colRawData,
            this.colNumericExpression,
            this.colRegexpGenerate,
            this.colResult,
            this.colApproval,
            this.colIsSkiped,
            this.colIsIntersect});
            this.gvNumericExpression.GridControl = this.GridGenerateRegexp;
            this.gvNumericExpression.Name = "gvNumericExpression";
            this.gvNumericExpression.OptionsBehavior.ReadOnly = true;
            this.gvNumericExpression.OptionsCustomization.AllowGroup = false;
            this.gvNumericExpression.OptionsDetail.EnableMasterViewMode = false;
            this.gvNumericExpression.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gvNumericExpression.OptionsFilter.AllowMRUFilterList = false;
            this.gvNumericExpression.OptionsView.ShowAutoFilterRow = true;
            this.gvNumericExpression.OptionsView.ShowGroupPanel = false;
            this.gvNumericExpression.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvNumericExpression_CustomDrawCell);
            this.gvNumericExpression.CalcRowHeight += new DevExpress.XtraGrid.Views.Grid.RowHeightEventHandler(this.gvNumericExpression_CalcRowHeight);
            // 
            // colNum
            // 
            this.colNum.Caption = "№";
            this.colNum.MaxWidth = 40;
            this.colNum.Name = "colNum";
            this.colNum.Visible = true;
            this.colNum.VisibleIndex = 0;
            this.colNum.Width = 30;
            // 
            // colItemName
            // 
            this.colItemName.Caption = "ItemName";
            this.colItemName.FieldName = "ItemName";
            this.colItemName.Name = "colItemName";
            this.colItemName.Width = 125;
            // 
            // colRawData
            // 
            this.colRawData.Caption = "Raw Data";
            this.colRawData.FieldName = "Data";
            this.colRawData.Name = "colRawData";
            this.colRawData.Visible = true;
            this.colRawData.VisibleIndex = 1;
            this.colRawData.Width = 125;
            // 
            // colNumericExpression
            // 
            this.colNumericExpression.Caption = "Numeric Expression";
            this.colNumericExpression.FieldName = "ExpressionString";
            this.colNumericExpression.Name = "colNumericExpression";
            this.colNumericExpression.Visible = true;
            this.colNumericExpression.VisibleIndex = 2;
            this.colNumericExpression.Width = 125;
            // 
            // colRegexpGenerate
            // 
            this.colRegexpGenerate.Caption = "Regexp";
            this.colRegexpGenerate.FieldName = "Pattern";
            this.colRegexpGenerate.Name = "colRegexpGenerate";
            this.colRegexpGenerate.Visible = true;
            this.colRegexpGenerate.VisibleIndex = 3;
            this.colRegexpGenerate.Width = 125;
            // 
            // colResult
            // 
            this.colResult.Caption = "Result";
            this.colResult.FieldName = "ResultString";
            this.colResult.Name = "colResult";
            this.colResult.Visible = true;
            this.colResult.VisibleIndex = 4;
            this.colResult.Width = 125;
            // 
            // colApproval
            // 
            this.colApproval.Caption = "Approval";
            this.colApproval.ColumnEdit = this.ItemApproval;
            this.colApproval.Name = "colApproval";
            this.colApproval.Visible = true;
            this.colApproval.VisibleIndex = 5;
            this.colApproval.Width = 129;
            // 
            // ItemApproval
            // 
            this.ItemApproval.AutoHeight = false;
            this.ItemApproval.Caption = "Check";
            this.ItemApproval.Name = "ItemApproval";
            // 
            // colIsSkiped
            // 
            this.colIsSkiped.Caption = "Skiped";
            this.colIsSkiped.ColumnEdit = this.ItemApproval;
            this.colIsSkiped.FieldName = "IsSkip";
            this.colIsSkiped.Name = "colIsSkiped";
            this.colIsSkiped.Visible = true;
            this.colIsSkiped.VisibleIndex = 6;
            // 
            // colIsIntersect
            // 
            this.colIsIntersect.Caption = "Intersect";
            this.colIsIntersect.ColumnEdit = this.ItemApproval;
            this.colIsIntersect.FieldName = "IsIntersectionRegexp";
            this.colIsIntersect.Name = "colIsIntersect";
            this.colIsIntersect.Visible = true;
            this.colIsIntersect.VisibleIndex = 7;
            // 
            // PatternLabelControl
            // 
            this.PatternLabelControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.PatternLabelControl.Location = new System.Drawing.Point(3, 240);
            this.PatternLabelControl.Name = "PatternLabelControl";
            this.PatternLabelControl.Size = new System.Drawing.Size(77, 13);
            this.PatternLabelControl.TabIndex = 9;
            this.PatternLabelControl.Text = "Main expression";
            // 
            // PatternMemoEdit
            // 
            this.PatternMemoEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PatternMemoEdit.Location = new System.Drawing.Point(88, 226);
            this.PatternMemoEdit.MenuManager = this.barManager1;
            this.PatternMemoEdit.Name = "PatternMemoEdit";
            this.PatternMemoEdit.Properties.ReadOnly = true;
            this.PatternMemoEdit.Size = new System.Drawing.Size(621, 40);
            this.PatternMemoEdit.TabIndex = 14;
            // 
            // GeneratePattern
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PatternMemoEdit);
            this.Controls.Add(this.PatternLabelControl);
            this.Controls.Add(this.GridGenerateRegexp);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "GeneratePattern";
            this.Size = new System.Drawing.Size(712, 271);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridGenerateRegexp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsGeneratePattren)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvNumericExpression)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemApproval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PatternMemoEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
