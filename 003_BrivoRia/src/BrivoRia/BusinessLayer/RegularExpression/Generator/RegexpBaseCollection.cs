/*
 * Builds and holds the named regular-expression building blocks that the generator chooses from:
 * twelve fixed character-class entries, links wired by hand between them, and optional entries
 * made from RegexpTree objects. Both constructors go through SetDefaultBaseRegularExpressionSet.
 * It replaces the list, adds the fixed entries and links them. When it gets a tree dictionary
 * keyed by name, it also adds entries for known tree names and for the user categories, then
 * attaches each matching tree to its entry. Lookups scan the list in insertion order with
 * FirstOrDefault, so the entry added first wins when names or patterns repeat. The read methods
 * return either the live list or filtered copies of it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrivoRia.Core.Trees;

namespace BrivoRia.BusinessLayer.RegularExpression.Generator
{
    public class RegexpBaseCollection
    {
        #region Поля

        /// <summary>
        /// The single store behind every lookup. SetDefaultBaseRegularExpressionSet replaces it
        /// rather than clearing it, so a list returned earlier by GetBaseRegularExpression still
        /// points at the old instance after a rebuild.
        /// </summary>
        List<BaseRegularExpression> _baseExpression;

        #endregion

        #region Конструкторы

        /// <summary>
        /// Produces only the twelve fixed entries and their links. No dictionary is passed, so no
        /// entry gets a RegularExpression tree.
        /// </summary>
        public RegexpBaseCollection()
        {
            SetDefaultBaseRegularExpressionSet(null);
        }

        /// <summary>
        /// Keys the trees by Root.Name and drops trees whose Root is null. A null list makes Where
        /// throw ArgumentNullException.
        /// </summary>
        public RegexpBaseCollection(List<RegexpTree> allRegexpTrees)
        {
            Dictionary<string, RegexpTree> RegexpTreeDictionary = new Dictionary<string, RegexpTree>();
            
            foreach (var tree in allRegexpTrees.Where(d => d.Root != null))
            {
                // When names repeat, the first tree in list order is kept: trees named A, B, A
                // give the keys A and B, with A mapped to the first tree.
                if (!RegexpTreeDictionary.ContainsKey(tree.Root.Name))
                {
                    RegexpTreeDictionary.Add(tree.Root.Name, tree);
                }
            }
            SetDefaultBaseRegularExpressionSet(RegexpTreeDictionary);
        }

        #endregion

        #region Свойства

        /// <summary>
        /// Also serves as the Name of the fixed whitespace entry. So
        /// GetBaseExpressionByName(Whitespace) finds the entry named \s, and the separator filters
        /// compare entry names against this value.
        /// </summary>
        public string Whitespace
        {
            get
            {
                return "\\s";
            }
        }

        public string NotAlphanumeric
        {
            get
            {
                return "\\W";
            }
        }

        /// <summary>
        /// This is the Name of the fixed boundary entry, \b. GetNotCompatibleWordBoundary searches
        /// for the literal text WordBoundary instead, which this fixed entry does not carry.
        /// </summary>
        public string WordBoundary
        {
            get
            {
                return "\\b";
            }
        }

        /// <summary>
        /// The private name properties are the keys that the link section uses to find the fixed
        /// entries. They also decide which user tree the final loop attaches to each fixed entry,
        /// because trees are matched to entries by name.
        /// </summary>
        private string CapitalLetterRegexpName
        {
            get
            {
                return "Заглавная буква";
            }
        }

        private string LowerLetterRegexpName
        {
            get
            {
                return "Строчная буква";
            }
        }

        private string LetterRegexpName
        {
            get
            {
                return "Буква";
            }
        }

        private string PunctuationRegexpName
        {
            get
            {
                return "Пунктуация";
            }
        }

        private string SymbolRegexpName
        {
            get
            {
                return "Символ";
            }
        }

        private string DigitRegexpName
        {
            get
            {
                return "Цифра";
            }
        }

        private string DotRegexpName
        {
            get
            {
                return "Точка";
            }
        }

        private string UndefinedCharRegexpName
        {
            get
            {
                return "Любой один символ";
            }
        }

        private string UndefinedCharMoreThenOneRegexpName
        {
            get
            {
                return "Любой символ больше одного";
            }
        }

        #endregion

        #region Методы

        private List<BaseRegularExpression> GetDefaultBaseExpressions()
        {
            return _baseExpression;
        }

        /// <summary>
        /// Swaps the whole list reference. Only SetDefaultBaseRegularExpressionSet calls it.
        /// </summary>
        private void SetDefaultBaseExpressions(List<BaseRegularExpression> value)
        {
            _baseExpression = value;
        }

        /// <summary>
        /// Scans the list in insertion order. It returns null when no entry has the name, and the
        /// first match when several do, so a fixed entry hides a later tree entry with the same
        /// name.
        /// </summary>
        public BaseRegularExpression GetBaseExpressionByName(string name)
        {
            return GetDefaultBaseExpressions().FirstOrDefault(d => d.Name == name);
        }

        /// <summary>
        /// Scans by pattern text in the same order. Because the fixed entries come first, the
        /// pattern \. returns the Точка entry even if a user tree carries the same pattern.
        /// </summary>
        public BaseRegularExpression GetBaseExpressionByExpression(string expression)
        {
            return GetDefaultBaseExpressions().FirstOrDefault(d => d.Expression == expression);
        }

        /// <summary>
        /// Skips the add only when an existing entry compares equal to exp through the != operator
        /// of BaseRegularExpression. The check does not look at Name itself, so lookups by name
        /// still return the earliest matching entry.
        /// </summary>
        public void AddExpression(BaseRegularExpression exp)
        {
            var bExp = exp;
            if (GetDefaultBaseExpressions().All(d => d != bExp))
            {
                GetDefaultBaseExpressions().Add(bExp);
            }
        }

        /// <summary>
        /// Turns a tree into an entry, taking the type from the tree's category. Unlike the other
        /// overload it appends without any duplicate check. A tree with a null Root is ignored.
        /// </summary>
        public void AddExpression(RegexpTree regexp)
        {
            if (regexp.Root != null)
            {
                // Stays UserInput for any category text the switch does not list, including null.
                var type = RegexpType.UserInput;
                switch (regexp.Root.CategoryName)
                {
                    // The mapping is as written: Разделители maps to Unit and Линия maps to
                    // Delimeter.
                    case "Разделители":
                        type = RegexpType.Unit;
                        break;
                    case "Пользовательские":
                        type = RegexpType.Custom;
                        break;
                    // Both user categories become Custom here. SetDefaultBaseRegularExpressionSet,
                    // by contrast, adds such trees twice, once as UserInput and once as Custom.
                    case "Пользовательские условные":
                        type = RegexpType.Custom;
                        break;
                    case "Линия":
                        type = RegexpType.Delimeter;
                        break;
                    case "Базовые":
                        type = RegexpType.Basic;
                        break;
                    case "Числовые":
                        type = RegexpType.Numeric;
                        break;
                    case "Текстовые":
                        type = RegexpType.Text;
                        break;
                }

                // Always passes 0 as the last argument. It keeps the tree's own category text
                // alongside the mapped type.
                BaseRegularExpression newReguralExpression = new BaseRegularExpression(regexp.Root.Name, regexp.Root.CategoryName, regexp.Root.MatchExample, regexp.Root.BaseExpression, type, 0);
                // Links the source tree directly. SetDefaultBaseRegularExpressionSet links trees
                // only through the name match at its end.
                newReguralExpression.RegularExpression = regexp;
                GetDefaultBaseExpressions().Add(newReguralExpression);
            }
        }

        /// <summary>
        /// Rebuilds the fixed set only when the list is empty. Construction adds the fixed entries,
        /// so this can happen only if a caller emptied the returned list. The rebuild passes null,
        /// so tree-based entries are not restored. The live list is returned, and caller changes
        /// alter this collection.
        /// </summary>
        public List<BaseRegularExpression> GetBaseRegularExpression()
        {
            if (GetDefaultBaseExpressions().Count == 0)
            {
                SetDefaultBaseRegularExpressionSet(null);
            }
            return GetDefaultBaseExpressions();
        }

        /// <summary>
        /// Applies the same rebuild rule, then returns a new filtered list. For example,
        /// RegexpType.Basic gives the twelve fixed entries plus any entry later added from a tree
        /// with category Базовые.
        /// </summary>
        public List<BaseRegularExpression> GetBaseRegularExpressionByType(RegexpType type)
        {
            if (GetDefaultBaseExpressions().Count == 0)
            {
                SetDefaultBaseRegularExpressionSet(null);
            }
            return GetDefaultBaseExpressions().Where(d => d.Type == type).ToList();
        }

        /// <summary>
        /// Matches by Name, not by pattern, against \s, \W and \b. These are the Names of three
        /// fixed Basic entries, so the default set returns them in insertion order: \b, \s, \W.
        /// </summary>
        public List<BaseRegularExpression> GetAllWordSeparators()
        {
            // The local list hides the Whitespace property, hence this.Whitespace for the property
            // value.
            var Whitespace = new List<string>() { this.Whitespace, NotAlphanumeric, WordBoundary };
            return GetDefaultBaseExpressions().Where(d => d.Type == RegexpType.Basic && Whitespace.Contains(d.Name)).ToList();
        }

        /// <summary>
        /// Uses the same filter without \b, so the default set gives the \s and \W entries.
        /// </summary>
        public List<BaseRegularExpression> GetWordSeparators()
        {
            var WhitespaceNotAlphanumeric = new List<string>() { Whitespace, NotAlphanumeric };
            return GetDefaultBaseExpressions().Where(d => d.Type == RegexpType.Basic && WhitespaceNotAlphanumeric.Contains(d.Name)).ToList();
        }

        /// <summary>
        /// Uses the same three names as GetAllWordSeparators, so it returns an equal list.
        /// </summary>
        public List<BaseRegularExpression> GetWordBeginSeparators()
        {
            var Whitespace = new List<string>() { this.Whitespace, NotAlphanumeric, WordBoundary };
            return GetDefaultBaseExpressions().Where(d => d.Type == RegexpType.Basic && Whitespace.Contains(d.Name)).ToList();
        }

        /// <summary>
        /// Again uses the same three names, giving the same result as GetWordBeginSeparators.
        /// </summary>
        public List<BaseRegularExpression> GetWordEndSeparators()
        {
            var Whitespace = new List<string>() { this.Whitespace, NotAlphanumeric, WordBoundary };
            return GetDefaultBaseExpressions().Where(d => d.Type == RegexpType.Basic && Whitespace.Contains(d.Name)).ToList();
        }

        /// <summary>
        /// Looks for an entry of any type whose Name is the literal text WordBoundary. With the
        /// fixed set alone the result is empty. A match comes only from a tree named WordBoundary,
        /// added below as Unit or through AddExpression(RegexpTree).
        /// </summary>
        public List<BaseRegularExpression> GetNotCompatibleWordBoundary()
        {
            var notCompatibleName = new List<string>() { "WordBoundary" };
            return GetDefaultBaseExpressions().Where(d => notCompatibleName.Contains(d.Name)).ToList();
        }

        /// <summary>
        /// Order matters here. The link section finds entries by name, so they must be added first.
        /// The final attach loop must run after all entries exist, and passing null stops right
        /// after the links.
        /// </summary>
        private void SetDefaultBaseRegularExpressionSet(Dictionary<string, RegexpTree> allRegexpAdditionalTrees)
        {
            // A fresh list drops every earlier entry, including those added through AddExpression.
            // The links are then built on new instances, so Contains lists are not doubled on a
            // rebuild.
            SetDefaultBaseExpressions(new List<BaseRegularExpression>());
            #region Добавление базовых выражений

            // Each fixed entry has category Базовые, an empty match example and type Basic, with
            // the last argument as given. The class covers A-Z and А-Я plus Ё, which lies outside
            // the А-Я range.
            AddExpression(new BaseRegularExpression(CapitalLetterRegexpName, "Базовые", "", "[A-ZА-ЯЁ]", RegexpType.Basic, 0));
            AddExpression(new BaseRegularExpression(LowerLetterRegexpName, "Базовые", "", "[a-zа-яё]", RegexpType.Basic, 0));
            AddExpression(new BaseRegularExpression(LetterRegexpName, "Базовые", "", "[A-Za-zА-Яа-яЁё]", RegexpType.Basic, 0));
            AddExpression(new BaseRegularExpression(WordBoundary, "Базовые", "", "\\b", RegexpType.Basic, 0));
            AddExpression(new BaseRegularExpression(Whitespace, "Базовые", "", "\\s", RegexpType.Basic, 1));
            // Matches exactly one of !, ;, space, comma or dot. The spaces inside the brackets
            // belong to the class.
            AddExpression(new BaseRegularExpression(PunctuationRegexpName, "Базовые", "", "[!; , \\.]", RegexpType.Basic, 1));
            // Matches the range ! to @ in ASCII order plus ~, so digits, #, / and : also match.
            AddExpression(new BaseRegularExpression(SymbolRegexpName, "Базовые", "", "[!-\\@~]", RegexpType.Basic, 1));
            // Matches one non-whitespace character.
            AddExpression(new BaseRegularExpression(UndefinedCharRegexpName, "Базовые", "", "\\S", RegexpType.Basic, 2));
            AddExpression(new BaseRegularExpression(DotRegexpName, "Базовые", "", "\\.", RegexpType.Basic, 1));
            AddExpression(new BaseRegularExpression(NotAlphanumeric, "Базовые", "", "\\W", RegexpType.Basic, 2));
            // Matches one or more characters lazily, newlines included, because \S and \s together
            // cover every character.
            AddExpression(new BaseRegularExpression(UndefinedCharMoreThenOneRegexpName, "Базовые", "", "[\\S\\s]+?", RegexpType.Basic, 2));
            // Matches a slash or one digit, so each of 3, / and 4 in 3/4 matches on its own.
            AddExpression(new BaseRegularExpression(DigitRegexpName, "Базовые", "", "[/0-9]", RegexpType.Basic, 2));
            #endregion

            #region Иерархия

            // A name missing from the list makes the lookup return null. As the receiver that null
            // throws; as an argument it is added to Contains. Letter gets eight children.
            var letter = GetBaseExpressionByName(LetterRegexpName);
            letter.Contains.Add(GetBaseExpressionByName(Whitespace));
            letter.Contains.Add(GetBaseExpressionByName(UndefinedCharRegexpName));
            letter.Contains.Add(GetBaseExpressionByName(PunctuationRegexpName));
            letter.Contains.Add(GetBaseExpressionByName(NotAlphanumeric));
            letter.Contains.Add(GetBaseExpressionByName(DotRegexpName));
            letter.Contains.Add(GetBaseExpressionByName(DigitRegexpName));
            letter.Contains.Add(GetBaseExpressionByName(SymbolRegexpName));
            letter.Contains.Add(GetBaseExpressionByName(UndefinedCharMoreThenOneRegexpName));

            // The variable named symbol holds the Punctuation entry. It receives Dot and Symbol.
            var symbol = GetBaseExpressionByName(PunctuationRegexpName);
            symbol.Contains.Add(GetBaseExpressionByName(DotRegexpName));
            symbol.Contains.Add(GetBaseExpressionByName(SymbolRegexpName));

            // NotAlphanumeric gets Digit and the lazy any-character entry.
            var notAlphanumeric = GetBaseExpressionByName(NotAlphanumeric);
            notAlphanumeric.Contains.Add(GetBaseExpressionByName(DigitRegexpName));
            notAlphanumeric.Contains.Add(GetBaseExpressionByName(UndefinedCharMoreThenOneRegexpName));

            // The fixed \b entry gets six children, including both letter-case entries.
            var wordBoundary = GetBaseExpressionByName(WordBoundary);
            wordBoundary.Contains.Add(GetBaseExpressionByName(NotAlphanumeric));
            wordBoundary.Contains.Add(GetBaseExpressionByName(UndefinedCharMoreThenOneRegexpName));
            wordBoundary.Contains.Add(GetBaseExpressionByName(DigitRegexpName));
            wordBoundary.Contains.Add(GetBaseExpressionByName(Whitespace));
            wordBoundary.Contains.Add(GetBaseExpressionByName(CapitalLetterRegexpName));
            wordBoundary.Contains.Add(GetBaseExpressionByName(LowerLetterRegexpName));

            #endregion

            #region Добавление пользовательских выражений

            // The default constructor stops here with only the fixed set.
            if (allRegexpAdditionalTrees == null)
            {
                return;
            }

            // Each named tree is found by exact Root.Name. Every value has a non-null Root because
            // the constructor filtered them, and keys are unique, so at most one tree matches. A
            // match is added with the category and type chosen here, not the tree's own
            // CategoryName.
            var fileExtension = allRegexpAdditionalTrees.Values.FirstOrDefault(d => d.Root.Name == "FileExtension");
            if (fileExtension != null)
            {
                AddExpression(new BaseRegularExpression(fileExtension.Root.Name, "Линия", fileExtension.Root.MatchExample, fileExtension.Root.BaseExpression, RegexpType.Delimeter, 0));
            }

            var lotNumber = allRegexpAdditionalTrees.Values.FirstOrDefault(id => id.Root.Name == "LotNumber");
            if (lotNumber != null)
            {
                AddExpression(new BaseRegularExpression(lotNumber.Root.Name, "Линия", lotNumber.Root.MatchExample, lotNumber.Root.BaseExpression, RegexpType.Delimeter, 0));
            }

            var deliveryId = allRegexpAdditionalTrees.Values.FirstOrDefault(id => id.Root.Name == "DeliveryId");
            if (deliveryId != null)
            {
                AddExpression(new BaseRegularExpression(deliveryId.Root.Name, "Линия", deliveryId.Root.MatchExample, deliveryId.Root.BaseExpression, RegexpType.Delimeter, 0));
            }

            // Numeric trees get category Числовые and type Numeric. The last argument runs 0 to 4
            // over Number, Integer, Percent, Currency and Empty, in that order.
            var number = allRegexpAdditionalTrees.Values.FirstOrDefault(id => id.Root.Name == "Number");
            if (number != null)
            {
                AddExpression(new BaseRegularExpression(number.Root.Name, "Числовые", number.Root.MatchExample, number.Root.BaseExpression, RegexpType.Numeric, 0));
            }

            // number is reused for each numeric lookup. Each result is tested before use, so a
            // missing name is simply skipped.
            number = allRegexpAdditionalTrees.Values.FirstOrDefault(id => id.Root.Name == "Integer");
            if (number != null)
            {
                AddExpression(new BaseRegularExpression(number.Root.Name, "Числовые", number.Root.MatchExample, number.Root.BaseExpression, RegexpType.Numeric, 1));
            }

            number = allRegexpAdditionalTrees.Values.FirstOrDefault(id => id.Root.Name == "Percent");
            if (number != null)
            {
                AddExpression(new BaseRegularExpression(number.Root.Name, "Числовые", number.Root.MatchExample, number.Root.BaseExpression, RegexpType.Numeric, 2));
            }

            number = allRegexpAdditionalTrees.Values.FirstOrDefault(id => id.Root.Name == "Currency");
            if (number != null)
            {
                AddExpression(new BaseRegularExpression(number.Root.Name, "Числовые", number.Root.MatchExample, number.Root.BaseExpression, RegexpType.Numeric, 3));
            }

            number = allRegexpAdditionalTrees.Values.FirstOrDefault(id => id.Root.Name == "Empty");
            if (number != null)
            {
                AddExpression(new BaseRegularExpression(number.Root.Name, "Числовые", number.Root.MatchExample, number.Root.BaseExpression, RegexpType.Numeric, 4));
            }

            // SimpleWord is the only Text entry added in this method.
            var simpleWord = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "SimpleWord");
            if (simpleWord != null)
            {
                AddExpression(new BaseRegularExpression(simpleWord.Root.Name, "Текстовые", simpleWord.Root.MatchExample, simpleWord.Root.BaseExpression, RegexpType.Text, 2));
            }

            // Mask, MinMask and Measure get type Size while carrying category Линия.
            var mask = allRegexpAdditionalTrees.Values.FirstOrDefault(pd => pd.Root.Name == "Mask");
            if (mask != null)
            {
                AddExpression(new BaseRegularExpression(mask.Root.Name, "Линия", mask.Root.MatchExample, mask.Root.BaseExpression, RegexpType.Size, 0));
            }

            var minMask = allRegexpAdditionalTrees.Values.FirstOrDefault(pi => pi.Root.Name == "MinMask");
            if (minMask != null)
            {
                AddExpression(new BaseRegularExpression(minMask.Root.Name, "Линия", minMask.Root.MatchExample, minMask.Root.BaseExpression, RegexpType.Size, 0));
            }

            var measure = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "Measure");
            if (measure != null)
            {
                AddExpression(new BaseRegularExpression(measure.Root.Name, "Линия", measure.Root.MatchExample, measure.Root.BaseExpression, RegexpType.Size, 0));
            }

            // Within this method, this is the only entry that the literal-name search in
            // GetNotCompatibleWordBoundary can find.
            var boundary = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "WordBoundary");
            if (boundary != null)
            {
                AddExpression(new BaseRegularExpression(boundary.Root.Name, "Линия", boundary.Root.MatchExample, boundary.Root.BaseExpression, RegexpType.Unit, 0));
            }

            // Every block from here to the user-category loops follows one pattern: category
            // Линия, type Unit and last argument 0, added only when a tree with that exact name
            // exists.
            var normativeDocument = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "NormativeDocument");
            if (normativeDocument != null)
            {
                AddExpression(new BaseRegularExpression(normativeDocument.Root.Name, "Линия", normativeDocument.Root.MatchExample, normativeDocument.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var materialId = allRegexpAdditionalTrees.Values.FirstOrDefault(mt => mt.Root.Name == "MaterialId");
            if (materialId != null)
            {
                AddExpression(new BaseRegularExpression(materialId.Root.Name, "Линия", materialId.Root.MatchExample, materialId.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var unitPrice = allRegexpAdditionalTrees.Values.FirstOrDefault(up => up.Root.Name == "UnitPrice");
            if (unitPrice != null)
            {
                AddExpression(new BaseRegularExpression(unitPrice.Root.Name, "Линия", unitPrice.Root.MatchExample, unitPrice.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var vendorId = allRegexpAdditionalTrees.Values.FirstOrDefault(vw => vw.Root.Name == "VendorId");
            if (vendorId != null)
            {
                AddExpression(new BaseRegularExpression(vendorId.Root.Name, "Линия", vendorId.Root.MatchExample, vendorId.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var bf = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "PMK");
            if (bf != null)
            {
                AddExpression(new BaseRegularExpression(bf.Root.Name, "Линия", bf.Root.MatchExample, bf.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var iPermitNumber = allRegexpAdditionalTrees.Values.FirstOrDefault(wv => wv.Root.Name == "IPermitNumber");
            if (iPermitNumber != null)
            {
                AddExpression(new BaseRegularExpression(iPermitNumber.Root.Name, "Линия", iPermitNumber.Root.MatchExample, iPermitNumber.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var subCode = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "Supp3");
            if (subCode != null)
            {
                AddExpression(new BaseRegularExpression(subCode.Root.Name, "Линия", subCode.Root.MatchExample, subCode.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var weight = allRegexpAdditionalTrees.Values.FirstOrDefault(add => add.Root.Name == "Weight");
            if (weight != null)
            {
                AddExpression(new BaseRegularExpression(weight.Root.Name, "Линия", weight.Root.MatchExample, weight.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var bg = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "Reel");
            if (bg != null)
            {
                AddExpression(new BaseRegularExpression(bg.Root.Name, "Линия", bg.Root.MatchExample, bg.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var bh = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "Skid");
            if (bh != null)
            {
                AddExpression(new BaseRegularExpression(bh.Root.Name, "Линия", bh.Root.MatchExample, bh.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var bi = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "Canister");
            if (bi != null)
            {
                AddExpression(new BaseRegularExpression(bi.Root.Name, "Линия", bi.Root.MatchExample, bi.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var aux = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "UpsWeight");
            if (aux != null)
            {
                AddExpression(new BaseRegularExpression(aux.Root.Name, "Линия", aux.Root.MatchExample, aux.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var cpa = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "AmExempt1");
            if (cpa != null)
            {
                AddExpression(new BaseRegularExpression(cpa.Root.Name, "Линия", cpa.Root.MatchExample, cpa.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var bj = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "Raport");
            if (bj != null)
            {
                AddExpression(new BaseRegularExpression(bj.Root.Name, "Линия", bj.Root.MatchExample, bj.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var cpb = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "AmExempt1Ed");
            if (cpb != null)
            {
                AddExpression(new BaseRegularExpression(cpb.Root.Name, "Линия", cpb.Root.MatchExample, cpb.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var cpc = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "AmExempt2");
            if (cpc != null)
            {
                AddExpression(new BaseRegularExpression(cpc.Root.Name, "Линия", cpc.Root.MatchExample, cpc.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var cpd = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "AmExempt2Ed");
            if (cpd != null)
            {
                AddExpression(new BaseRegularExpression(cpd.Root.Name, "Линия", cpd.Root.MatchExample, cpd.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var cpe = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "AmExempt3");
            if (cpe != null)
            {
                AddExpression(new BaseRegularExpression(cpe.Root.Name, "Линия", cpe.Root.MatchExample, cpe.Root.BaseExpression, RegexpType.Unit, 0));
            }

            // The order of these blocks sets the order of entries in the list, and so in the
            // results of GetBaseRegularExpressionByType(RegexpType.Unit).
            var bk = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "AuxUnitsQty");
            if (bk != null)
            {
                AddExpression(new BaseRegularExpression(bk.Root.Name, "Линия", bk.Root.MatchExample, bk.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var cpf = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "AmExempt3Ed");
            if (cpf != null)
            {
                AddExpression(new BaseRegularExpression(cpf.Root.Name, "Линия", cpf.Root.MatchExample, cpf.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var tr = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "TruckTrailer");
            if (tr != null)
            {
                AddExpression(new BaseRegularExpression(tr.Root.Name, "Линия", tr.Root.MatchExample, tr.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var cpg = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "Quantity");
            if (cpg != null)
            {
                AddExpression(new BaseRegularExpression(cpg.Root.Name, "Линия", cpg.Root.MatchExample, cpg.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var cph = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "UnitQuantity");
            if (cph != null)
            {
                AddExpression(new BaseRegularExpression(cph.Root.Name, "Линия", cph.Root.MatchExample, cph.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var of = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "Offset");
            if (of != null)
            {
                AddExpression(new BaseRegularExpression(of.Root.Name, "Линия", of.Root.MatchExample, of.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var bl = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "StickPackPcs");
            if (bl != null)
            {
                AddExpression(new BaseRegularExpression(bl.Root.Name, "Линия", bl.Root.MatchExample, bl.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var cpi = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "ClientProdOrd");
            if (cpi != null)
            {
                AddExpression(new BaseRegularExpression(cpi.Root.Name, "Линия", cpi.Root.MatchExample, cpi.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var cpj = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "CPOType");
            if (cpj != null)
            {
                AddExpression(new BaseRegularExpression(cpj.Root.Name, "Линия", cpj.Root.MatchExample, cpj.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var cpk = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "Case");
            if (cpk != null)
            {
                AddExpression(new BaseRegularExpression(cpk.Root.Name, "Линия", cpk.Root.MatchExample, cpk.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var bb = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "CaseBox");
            if (bb != null)
            {
                AddExpression(new BaseRegularExpression(bb.Root.Name, "Линия", bb.Root.MatchExample, bb.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var bc = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "Pallet");
            if (bc != null)
            {
                AddExpression(new BaseRegularExpression(bc.Root.Name, "Линия", bc.Root.MatchExample, bc.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var bd = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "Drum");
            if (bd != null)
            {
                AddExpression(new BaseRegularExpression(bd.Root.Name, "Линия", bd.Root.MatchExample, bd.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var be = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "WoodenReel");
            if (be != null)
            {
                AddExpression(new BaseRegularExpression(be.Root.Name, "Линия", be.Root.MatchExample, be.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var cpm = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "ElectronicProtectiveLabel");
            if (cpm != null)
            {
                AddExpression(new BaseRegularExpression(cpm.Root.Name, "Линия", cpm.Root.MatchExample, cpm.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var bm = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "BUoms");
            if (bm != null)
            {
                AddExpression(new BaseRegularExpression(bm.Root.Name, "Линия", bm.Root.MatchExample, bm.Root.BaseExpression, RegexpType.Unit, 0));
            }

            var cpn = allRegexpAdditionalTrees.Values.FirstOrDefault(simpl => simpl.Root.Name == "ElectronicProtectiveSign");
            if (cpn != null)
            {
                AddExpression(new BaseRegularExpression(cpn.Root.Name, "Линия", cpn.Root.MatchExample, cpn.Root.BaseExpression, RegexpType.Unit, 0));
            }

            // Each tree in either user category is added here as UserInput with last argument 10
            // and category Пользовательские, whatever its exact category was. A tree in these
            // categories whose name also matched a block above gets another entry here.
            var uom = allRegexpAdditionalTrees.Values.Where(d => d.Root.CategoryName == "Пользовательские" || d.Root.CategoryName == "Пользовательские условные");
            foreach (var t in uom)
            {
                AddExpression(new BaseRegularExpression(t.Root.Name, "Пользовательские", t.Root.MatchExample, t.Root.BaseExpression, RegexpType.UserInput, 10));
            }

            // This second pass over the same filter adds the Custom entries, so each user tree
            // yields two entries with the same Name. GetBaseExpressionByName returns the UserInput
            // one, because it was added first.
            var trk = allRegexpAdditionalTrees.Values.Where(d => d.Root.CategoryName == "Пользовательские" || d.Root.CategoryName == "Пользовательские условные");
            foreach (var t in trk)
            {
                AddExpression(new BaseRegularExpression(t.Root.Name, "Пользовательские", t.Root.MatchExample, t.Root.BaseExpression, RegexpType.Custom, 0));
            }

            if (allRegexpAdditionalTrees != null)
            {
                // Attaches trees by name to every entry, fixed ones included. A tree whose
                // Root.Name equals a fixed name such as Буква therefore sets that fixed entry's
                // RegularExpression, and both copies of a user entry receive the same tree.
                foreach (var t in GetDefaultBaseExpressions())
                {
                    if (allRegexpAdditionalTrees.ContainsKey(t.Name))
                    {
                        t.RegularExpression = allRegexpAdditionalTrees[t.Name];
                    }
                }
            }
            #endregion
        }
        #endregion
    }
}
