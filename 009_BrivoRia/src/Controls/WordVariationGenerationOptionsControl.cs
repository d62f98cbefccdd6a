/*
 * Edits a WordVariationGenerationOptions object through five check boxes. Setting
 * VariationsGenerationOptions copies the object's flags into the boxes while a binding flag is
 * raised. User clicks copy all five boxes back into the object, then enable or disable the three
 * dependent boxes based on the first one. The object is modified in place, so the caller sees
 * changes through the reference it supplied.
 */
using System;
using System.Windows.Forms;
using BrivoRia.Entity;
using ProductMatch.Common.UI.Controls;

namespace BrivoRia.Controls
{
	public partial class WordVariationGenerationOptionsControl : BaseUserControl
	{
		/// <summary>
		/// Starts as a default instance, so the control works before any options are assigned.
		/// </summary>
		private WordVariationGenerationOptions _variationsGenerationOptions;


		/// <summary>
		/// True only while BindData is writing the check boxes.
		/// </summary>
		private bool _isBinding;

		private bool IsBinding { get { return _isBinding; } }

		public WordVariationGenerationOptionsControl()
		{
			InitializeComponent();

			_variationsGenerationOptions = new WordVariationGenerationOptions();
		}

		public WordVariationGenerationOptions VariationsGenerationOptions
		{
			get { return _variationsGenerationOptions; }
			set
			{
				_variationsGenerationOptions = value;
				// The value must not be null, because BindData reads its flags immediately.
				BindData();
			}
		}

		private void BindData()
		{
			StartBinding();

			bool enableGenerateProgrammaticallyVariations = _variationsGenerationOptions.GenerateDotNetVariations;
			VariationsGeneratedCheckEdit.Checked = enableGenerateProgrammaticallyVariations;
			GenerateAbbrevationsCheckEdit.Checked = _variationsGenerationOptions.GenerateAcronym;
			GeneratePluralsCheckEdit.Checked = _variationsGenerationOptions.GeneratePlurals;
			RemoveVowelsCheckEdit.Checked = _variationsGenerationOptions.RemoveVowels;
			VariationsMsSqlCheckEdit.Checked = _variationsGenerationOptions.GenerateSqlServerVariations;

			// Dependent boxes are disabled but keep their checked state, and that state is still
			// copied into the object.
			GenerateAbbrevationsCheckEdit.Enabled = enableGenerateProgrammaticallyVariations;
			GeneratePluralsCheckEdit.Enabled = enableGenerateProgrammaticallyVariations;
			RemoveVowelsCheckEdit.Enabled = enableGenerateProgrammaticallyVariations;

			EndBinding();
		}

		private void UpdateCheckBoxStates()
		{
			bool enableVariationsCheckBoxes = _variationsGenerationOptions.GenerateDotNetVariations;
			GenerateAbbrevationsCheckEdit.Enabled = enableVariationsCheckBoxes;
			GeneratePluralsCheckEdit.Enabled = enableVariationsCheckBoxes;
			RemoveVowelsCheckEdit.Enabled = enableVariationsCheckBoxes;
		}

		private void UpdateVariationGenerationOptions()
		{
			// All five flags are copied, whichever box raised the event.
			_variationsGenerationOptions.GenerateDotNetVariations = VariationsGeneratedCheckEdit.Checked;
			_variationsGenerationOptions.GenerateAcronym = GenerateAbbrevationsCheckEdit.Checked;
			_variationsGenerationOptions.GeneratePlurals = GeneratePluralsCheckEdit.Checked;
			_variationsGenerationOptions.RemoveVowels = RemoveVowelsCheckEdit.Checked;
			_variationsGenerationOptions.GenerateSqlServerVariations = VariationsMsSqlCheckEdit.Checked;
		}

		private void StartBinding() { _isBinding = true; }

		private void EndBinding() { _isBinding = false; }

		private void CheckEdit_CheckedChanged(object sender, EventArgs e)
		{
			// BindData's Checked assignments also raise this event. Without the guard, the first
			// assignment would copy still-stale boxes over the object; for example, a true
			// GeneratePlurals would be overwritten by an unchecked box before its own assignment
			// ran.
			if(IsBinding == false)
			{
				UpdateVariationGenerationOptions();
				// Runs after the copy, because it reads the master flag from the object rather
				// than from the box.
				UpdateCheckBoxStates();
			}
		}
	}
}
