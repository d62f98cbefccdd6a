/*
 * Turns registered word ranges into DevExpress syntax highlight tokens that cover a rich-edit
 * document, and applies them. AddWord collects the words. Execute builds tokens from them once: it
 * fills the gaps with the default style, drops tokens that are out of range or overlap, and hands
 * the rest to the document. Tokens are cached, so word changes show only after
 * ClearHighlightPosition or ClearDictionary empties them, while ChangeHighligting edits cached
 * tokens in place.
 */
using System;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Services;
using System.Collections.Generic;
using System.Linq;
using BrivoRia.BusinessLayer;
using BrivoRia.BusinessLayer.Entities;

namespace BrivoRia.Hierarchy
{
    public class CustomSyntaxHighlightService : ISyntaxHighlightService
    {
        private readonly Document document;
        /// <summary>
        /// Indexed by the integer value of WordType; the WordType.None entry styles unhighlighted
        /// text, and a type value of 7 or more would throw here.
        /// </summary>
        private SyntaxHighlightProperties[] keyWordSettings =
        {
            new SyntaxHighlightProperties
            {
                BackColor = System.Drawing.Color.White,
                ForeColor = System.Drawing.Color.Black
            },
            new SyntaxHighlightProperties
            {
                BackColor = System.Drawing.Color.White,
                ForeColor = System.Drawing.Color.Blue
            },
            new SyntaxHighlightProperties
            {
                BackColor = System.Drawing.Color.White,
                ForeColor = System.Drawing.Color.DarkGoldenrod
            },
            new SyntaxHighlightProperties
            {
                BackColor = System.Drawing.Color.White,
                ForeColor = System.Drawing.Color.DeepPink
            },
            new SyntaxHighlightProperties
            {
                BackColor = System.Drawing.Color.LightSalmon,
                ForeColor = System.Drawing.Color.DarkBlue
            },
            new SyntaxHighlightProperties
            {
                BackColor = System.Drawing.Color.Orange,
                ForeColor = System.Drawing.Color.Black
            },
            new SyntaxHighlightProperties
            {
                BackColor = System.Drawing.Color.ForestGreen,
                ForeColor = System.Drawing.Color.Yellow
            }

        };

        /// <summary>
        /// Kept in insertion order; PrepareTokens walks it without sorting.
        /// </summary>
        private List<KeyWordDictionary> wordDictList = new List<KeyWordDictionary>();
        private List<SyntaxHighlightToken> tokens = new List<SyntaxHighlightToken>();

        public CustomSyntaxHighlightService(Document document)
        {
            this.document = document;
        }

        public void ClearDictionary()
        {
            wordDictList.Clear();
            ClearHighlightPosition();
        }

        public void ClearHighlightPosition()
        {
            tokens.Clear();
        }

        public void AddWord(string word, WordType type, int pos)
        {
            // Blank words are ignored; duplicates are kept.
            if (!string.IsNullOrWhiteSpace(word))
            {
                KeyWordDictionary dict = new KeyWordDictionary(word, type, pos);
                wordDictList.Add(dict);
            }
        }

        public void ChangeHighligting(string word, WordType type, int startPos)
        {
            // The word argument plays no part, and with no tokens built nothing changes; the new
            // style shows on the next Execute.
            foreach (var h in tokens.Where(i => i.Start == startPos))
            {
                h.Properties = keyWordSettings[(int)type];
            }
        }

        public KeyWordDictionary GetWordHighlightning(string word, int startPos)
        {
            // Returns null when nothing matches both position and text.
            return wordDictList.Where(w => w.StartPos == startPos && w.Word == word)
                .FirstOrDefault();
        }

        public void ClearSuggestingHighlighting()
        {
            // Cached tokens keep the suggestion style until they are cleared and rebuilt.
            foreach (var w in wordDictList)
            {
                if (w.TypeWord == WordType.Suggestion)
                    w.TypeWord = WordType.None;
            }
        }
        private void RemoveOverlappingTokens()
        {
            //1. Remove intersection tokens
            var sortedTokens =
                tokens.Select(t => new Tuple<int, int, SyntaxHighlightToken>(t.Start, t.End, t)).OrderBy(t => t.Item1).ToList();
            // Tokens with a negative bound, or a bound at or past the document length, are dropped
            // first.
            var forRemove = sortedTokens.Where(t => t.Item3.Start < 0 || t.Item3.End < 0 || t.Item3.Start >= document.Length || t.Item3.End >= document.Length).ToList();
            forRemove.ForEach(it => sortedTokens.Remove(it));
            var removedTokens = forRemove.Select(t => t.Item3).ToList();
            // In start order, each later token that starts before the current token's End is
            // discarded, so the earlier-starting token wins.
            for (var i = 0; i < sortedTokens.Count - 1; i++)
                for (var j = 1; (i + j) < sortedTokens.Count && sortedTokens[i].Item2 > sortedTokens[i + j].Item1; j++)
                {
                    if (!removedTokens.Contains(sortedTokens[i + j].Item3))
                        removedTokens.Add(sortedTokens[i + j].Item3);
                }
            removedTokens.ForEach(t => tokens.Remove(t));
        }

        private void PrepareTokens()
        {
            // start is the end of the last word placed; with a 20-character document and words at
            // 3 (length 4) and 10 (length 2), the tokens are (0,3) default, (3,4), (7,3) default,
            // (10,2) and (12,8) default.
            int start = 0;
            foreach (KeyWordDictionary wordToken in wordDictList.Where(i => i.TypeWord > WordType.None))
            {
                // Out-of-order or overlapping entries get no gap token; their overlaps are left to
                // RemoveOverlappingTokens.
                if (wordToken.StartPos > start)
                    tokens.Add(new SyntaxHighlightToken(start, wordToken.StartPos - start,
                        keyWordSettings[(int)WordType.None]));
                tokens.Add(new SyntaxHighlightToken(wordToken.StartPos, wordToken.Length,
                    keyWordSettings[(int)wordToken.TypeWord]));
                start = wordToken.StartPos + wordToken.Length;
            }
            if (start < document.Length)
                tokens.Add(new SyntaxHighlightToken(start, document.Length - start,
                    keyWordSettings[(int)WordType.None]));
            RemoveOverlappingTokens();
        }

        public void ForceExecute()
        {
            // Only delegates to Execute; it does not clear the cached tokens.
            Execute();
        }

        public void Execute()
        {
            if (tokens.Count == 0)
                PrepareTokens();
            document.ApplySyntaxHighlight(tokens);
        }
    }

    /// <summary>
    /// Orders tokens by ascending Start.
    /// </summary>
    public class SyntaxHighlightTokenComparer : IComparer<SyntaxHighlightToken>
    {
        public int Compare(SyntaxHighlightToken x, SyntaxHighlightToken y)
        {
            return x.Start - y.Start;
        }
    }
}
