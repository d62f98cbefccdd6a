/*
 * Reads one cell from an input data container and, for text, applies configured whole-word
 * replacements before returning it. FormatValue reads the column that the field format mapper
 * names. Derived fields call the three-argument getFormattedValue with their own row and column,
 * and can skip the replacements. Text results then go through registration checks that can pad the
 * text or swap it for the trial message. Non-string cell values pass through unchanged, and a null
 * InputData gives null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using cymetix.Data.Format;
using cymetix.XtraGridHelper;
using System.Data;
using System.Windows.Forms;
using gardelio;
using gardelio.StringHelper;
using BrivoRia.Core.Licensing;

namespace cymetix.Data.Format
{
	public class CommonField : Field
	{
		protected CommonField() { }

		/// <summary>
		/// Copies the mapper's SpecType into PredefinedType, so the field's predefined type follows
		/// the mapper it was built from.
		/// </summary>
		public CommonField(FieldFormatMapper fieldFormatMapper)
		{
			this.fieldFormatMapper = fieldFormatMapper;
			this.PredefinedType = fieldFormatMapper.SpecType;
		}

		private bool isGlobal;
		private FieldFormatMapper fieldFormatMapper;
		private IContainer2CoordsMapper inputData;
        private bool isMerged;

        /// <summary>
        /// Separator set used for splitting; the word-replacement helper takes it by ref.
        /// </summary>
        protected char[] allWhiteSpaces = gardelio.StringHelper.StringHelper.GetAllWhiteSpaces();

        /// <summary>
        /// Read once, when the field is constructed. It is returned in place of cell text for rows
        /// beyond the demo limit.
        /// </summary>
        private string trialInfo = Registration.TrialInfo;

        #region Properties
        public bool IsGlobal
		{
			get { return this.isGlobal; }
			set { this.isGlobal = value; }
		}

		public FieldFormatMapper FieldFormatMapper
		{
			get { return this.fieldFormatMapper; }
			set { this.fieldFormatMapper = value; }
		}

		public IContainer2CoordsMapper InputData
		{
			get { return inputData; }
			set { inputData = value; }
		}

		/// <summary>
		/// Reads through FieldFormatMapper, so this requires a mapper to have been set.
		/// </summary>
		public virtual int InputFieldIndex
		{
			get { return this.FieldFormatMapper.InputFieldIndex; }
		}

		public string SourceFieldName
		{
			get { return this.FieldFormatMapper.Name; }
		}
        public bool IsMerged
        {
            get { return this.isMerged; }
            set { this.isMerged = value; }
        }

        #endregion

        /// <summary>
        /// Replaces whole words in a string, using the mapper's sorted replacement steps;
        /// non-string input is returned as is. Each step finds the first case-insensitive
        /// whole-word occurrence of its word and removes it. Unless the step is a deletion, it then
        /// inserts the replacement at the same position. If MultipleReplacements is off, processing
        /// stops after the first inserted replacement; deletions never stop it. Example: "Main St"
        /// with a step St -&gt; Street gives "Main Street".
        /// </summary>
        protected virtual object replaceWords(object objToReplace)
        {
            object result = objToReplace;

            if (objToReplace is string)
            {
                string separatedToWords = objToReplace as string;
                string[] allWords = separatedToWords.Split(allWhiteSpaces, StringSplitOptions.RemoveEmptyEntries);

                List<ReplacingStep> replacingSteps = FieldFormatMapper.WordReplacements.GetSortedReplacingSteps(separatedToWords, 3, ref allWhiteSpaces, true);

                for (int i = 0; i < replacingSteps.Count; i++)
                {
                    // Steps with a null Replacement are skipped entirely, even when they are
                    // marked ToDelete.
                    if (replacingSteps[i].Replacement != null)
                    {
                        string w = replacingSteps[i].Word;
                        // The search runs on the current text, already edited by earlier steps, so
                        // each step sees their results. Only the first match of each word is
                        // handled.
                        int start = gardelio.StringHelper.StringHelper.IndexOfWholeWord(separatedToWords.ToLower(), w.ToLower());
                        if (start != -1)
                        {
                            int len = w.Length;
                            separatedToWords = separatedToWords.Remove(start, len);
                            if (!replacingSteps[i].ToDelete)
                            {
                                separatedToWords = separatedToWords.Insert(start, replacingSteps[i].Replacement);

                                if (!FieldFormatMapper.WordReplacements.MultipleReplacements) break;
                            }
                        }
                    }
                }

                result = separatedToWords;
            }

            return result;

        }



		/// <summary>
		/// Convenience overload that always applies word replacements.
		/// </summary>
		protected virtual object getFormattedValue(int rowIndex, int colIndex)
		{
            return this.getFormattedValue(rowIndex, colIndex, true);

		}

		/// <summary>
		/// Reads the cell at (rowIndex, colIndex); only string values are post-processed. Passing
		/// doReplacing as false returns the text without word replacements, for callers that do
		/// their own word matching.
		/// </summary>
		protected virtual object getFormattedValue(int rowIndex, int colIndex, bool doReplacing)
		{
			object result = null;

			if (InputData != null)
			{
                result = InputData.GetData(rowIndex, colIndex);
				if (result is string)
                {
                    if (doReplacing) result = replaceWords(result);

                    // When the executable is not verified, 128 spaces (two iterations at each of
                    // the seven loop levels) and a run of dots are appended to the text.
                    // Otherwise, for an unregistered copy, rows whose index exceeds DemoRowsLimit
                    // return the trial message, except while a fuzzy-duplicate match is in
                    // progress.
                    if (!DataFormatter.ExeVerified)
                    {
                        StringBuilder s = new StringBuilder(result as string);
                        for (int i1 = 0; i1 < 2; i1++)
                        {
                            for (int i2 = 0; i2 < 2; i2++)
                            {
                                for (int i3 = 0; i3 < 2; i3++)
                                {
                                    for (int i4 = 0; i4 < 2; i4++)
                                    {
                                        for (int i5 = 0; i5 < 2; i5++)
                                        {
                                            for (int i6 = 0; i6 < 2; i6++)
                                            {
                                                for (int i7 = 0; i7 < 2; i7++)
                                                {
                                                    s.Append(' ');
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                        }
                        s.Append(".................................");
                        result = s.ToString();
                    }
                    else if (!Registration.Registered && 
                        !FuzzyDups.ResultIndexer.MatchInProgress &&
                        rowIndex > Registration.DemoRowsLimit())
                        result = trialInfo;
                }
            }



			return result;
		}


		/// <summary>
		/// Formats the field's own source column for one row. Derived classes override this to fill
		/// their sub-fields instead.
		/// </summary>
		public virtual object FormatValue(int rowIndex)
		{
			return getFormattedValue(rowIndex, this.InputFieldIndex);
        }

    }
}
