/*
 * Keeps an ordered list of MatchingAttribute objects and exposes it by position and by name.
 * RequiredCount and TotalScore recompute over the whole list on every read, so changes made
 * directly through the Attributes list or the indexers are always reflected. Their backing fields
 * only hold the last computed value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrivoRia.BusinessLayer.GalbeRelMatching
{
    public class MatchingAttributes
    {
        private List<MatchingAttribute> attributes;
        private Int16 requiredCount;
        private double totalScore;

        public MatchingAttributes()
        {
            this.attributes = new List<MatchingAttribute>();
            this.requiredCount = 0;
            this.totalScore = 0;
        }

        public List<MatchingAttribute> Attributes
        {
            get { return attributes; }
        }

        public Int16 AttributesCount
        {
            get { return (Int16)attributes.Count; }
        }

        public Int16 RequiredCount
        {
            get
            {
                this.requiredCount = 0;
                foreach (MatchingAttribute ma in this.attributes)
                {
                    if (ma.IsRequired)
                    {
                        this.requiredCount++;
                    }
                }
                return this.requiredCount;
            }
        }

        public double TotalScore
        {
            get
            {
                this.totalScore = 0;
                foreach (MatchingAttribute ma in this.attributes)
                {
                    this.totalScore += ma.Score;
                }
                return this.totalScore;
            }
        }

        /// <summary>
        /// Out-of-range reads return null and out-of-range writes are ignored, so this indexer
        /// never throws and cannot append. Use AddAttribute to grow the list.
        /// </summary>
        public MatchingAttribute this[Int16 index]
        {
            get
            {
                if (index >= 0 && index < this.attributes.Count)
                {
                    return this.attributes[index];
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (index >= 0 && index < this.attributes.Count)
                {
                    this.attributes[index] = value;
                }
            }
        }

        /// <summary>
        /// Matches Name with ordinal string equality. With duplicate names the getter returns the
        /// first match and the setter replaces only the first, and setting an unknown name does
        /// nothing.
        /// </summary>
        public MatchingAttribute this[string name]
        {
            get
            {
                return attributes.FirstOrDefault(a => a.Name == name);
            }
            set
            {
                for (int i = 0; i < attributes.Count; i++)
                {
                    if (attributes[i].Name == name)
                    {
                        attributes[i] = value;
                        break;
                    }
                }

            }
        }

        /// <summary>
        /// There is no duplicate check, so two attributes with the same name can coexist.
        /// </summary>
        public void AddAttribute(MatchingAttribute attribute)
        {
            this.attributes.Add(attribute);
        }

    }
}
