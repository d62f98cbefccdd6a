/*
 * Records one analyser hit: the vocabulary word, trigger and property it belongs to, the rule
 * behind it if there was one, and where the matched text lies. Every member is a plain settable
 * value except FinishPos, which is derived from the span.
 */
using System;

namespace BrivoRia.Core.Entities
{
    public sealed class AnalyserMatch
    {
        /// <summary>
        /// The Guid fields read Guid.Empty and the ints zero until set, since nothing here
        /// initialises them.
        /// </summary>
        private Guid vocabularyWordId;
        private Guid triggerId;
        private Guid propertyId;
        private int index;
        private int startPos;
        private int length;
        private string text;
        private Guid? ruleId;

        public Guid VocabularyWordId
        {
            get
            {
                return vocabularyWordId;
            }
            set
            {
                vocabularyWordId = value;
            }
        }

        public Guid TriggerId
        {
            get
            {
                return triggerId;
            }
            set
            {
                triggerId = value;
            }
        }

        /// <summary>
        /// The rule that produced the hit; null when it came without one.
        /// </summary>
        public Guid? RuleId
        {
            get
            {
                return ruleId;
            }
            set
            {
                ruleId = value;
            }
        }

        public Guid PropertyId
        {
            get
            {
                return propertyId;
            }
            set
            {
                propertyId = value;
            }
        }

        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }

        public int StartPos
        {
            get
            {
                return startPos;
            }
            set
            {
                startPos = value;
            }
        }

        /// <summary>
        /// FinishPos has no field of its own, so it follows any change to StartPos or Length:
        /// StartPos 4 with Length 3 gives 7.
        /// </summary>
        public int FinishPos
        {
            get
            {
                return this.StartPos + this.Length;
            }
        }

        /// <summary>
        /// Nothing checks Length against Text, so the two can disagree if set apart.
        /// </summary>
        public int Length
        {
            get
            {
                return length;
            }
            set
            {
                length = value;
            }
        }

        public string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;
            }
        }
    }
}
