/*
 * Shows a tabbed settings dialog that copies a DictionarySettings object into its editors on Load
 * and writes the edited values back into the same object when OK is clicked. The caller is
 * expected to assign DSettings and Type before the form loads: Type decides which tab pages are
 * shown, and DSettings is both the source and the target of every value. Separator strings are
 * handled differently from the other settings: they are edited in a nested SelectSeparatorsDialog
 * and written into DSettings at once, without waiting for OK. Several numeric settings are loaded
 * and saved only while their checkbox is ticked, so an unticked value keeps whatever DSettings
 * held before. Click handlers on the min/max spin edits keep each pair's bounds consistent with
 * the other editor's current value.
 */
using System;
using System.Windows.Forms;
using BrivoRia.Dictionaries.Entity;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Options;
using BrivoRia.Utils;
using System.Linq;

namespace BrivoRia.Dictionaries
{
    /// <summary>
    /// Dialog that edits one DictionarySettings instance in place; it returns nothing of its own
    /// beyond the mutated DSettings.
    /// </summary>
    public class DictionarySettingsDialog : BrivoRia.Dialogs.BaseDialog
    {

        #region Private Members

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.GroupControl grLetter;
        private DevExpress.XtraEditors.GroupControl grNumber;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.CheckEdit ceZeroStart;
        private DevExpress.XtraEditors.CheckEdit ceAlphanumeric;
        private DevExpress.XtraEditors.SpinEdit seMinLen;
        private DevExpress.XtraEditors.SpinEdit seMaxLen;
        private DevExpress.XtraEditors.SpinEdit seMinNum;
        private DevExpress.XtraEditors.SpinEdit seMaxNum;
        private DevExpress.XtraEditors.CheckEdit ceMinNum;
        private DevExpress.XtraEditors.CheckEdit ceMaxNum;
        private DevExpress.XtraTab.XtraTabControl DictionarySettings;
        private DevExpress.XtraTab.XtraTabPage TabWord;
        private DevExpress.XtraTab.XtraTabPage TabNumeric;
        private DevExpress.XtraTab.XtraTabPage TabAlgorithm;
        private DevExpress.XtraEditors.GroupControl gcEqualNumberAlgorithm;
        private DevExpress.XtraEditors.CheckEdit ceNumericMatch;
        private DevExpress.XtraEditors.GroupControl grEqualTextAlgorithm;
        private DevExpress.XtraEditors.CheckEdit cePorter;
        private DevExpress.XtraEditors.CheckEdit ceJaroWinkler;
        private DevExpress.XtraEditors.CheckEdit ceSoundex;
        private DevExpress.XtraTab.XtraTabPage TabRegexp;
        private DevExpress.XtraEditors.GroupControl grRegexp;
        private DevExpress.XtraEditors.CheckEdit ceSizeRegexp;
        private DevExpress.XtraEditors.CheckEdit ceUserRegexp;
        private DevExpress.XtraEditors.CheckEdit ceNumericExpression;
        private DevExpress.XtraEditors.CheckEdit ceWordWithNumeric;
        /// <summary>
        /// Shared by two settings: Load fills it from Soundex or SoundexN depending on flags, and
        /// OkButton_Click writes it back only to SoundexN.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit seSoundexN;
        private DevExpress.XtraEditors.CheckEdit ceSoundexN;
        private DevExpress.XtraEditors.SpinEdit seJaroWinklerN;
        private DevExpress.XtraEditors.CheckEdit ceJaroWinklerN;
        private DevExpress.XtraEditors.SpinEdit seJaroWinkler;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SpinEdit seNumericExpression;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraTab.XtraTabPage TabShowResult;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.SpinEdit seShowAfter;
        private DevExpress.XtraEditors.SpinEdit seShowBefore;
        private DevExpress.XtraEditors.SpinEdit seMaxHeightRawData;
        private DevExpress.XtraEditors.CheckEdit ceShowAfter;
        private DevExpress.XtraEditors.CheckEdit ceShowBefore;
        private DevExpress.XtraEditors.CheckEdit ceMaxHeightRawData;
        private DevExpress.XtraEditors.CheckEdit ceShowContex;
        private DevExpress.XtraEditors.SpinEdit seEditAfter;
        private DevExpress.XtraEditors.SpinEdit seEditBefore;
        private DevExpress.XtraEditors.CheckEdit ceEditAfter;
        private DevExpress.XtraEditors.CheckEdit ceEditKeyWord;
        private DevExpress.XtraEditors.CheckEdit ceEditBefore;
        private DevExpress.XtraEditors.CheckEdit ceAttrributeName;
        private DevExpress.XtraTab.XtraTabPage TabAttributes;
        private DevExpress.XtraEditors.GroupControl groupControl4;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// A ButtonEdit with text editing disabled; its text is only a printable view of a
        /// separator string kept in DSettings, and its ellipsis button opens the separator editor.
        /// </summary>
        private DevExpress.XtraEditors.ButtonEdit SeparatorsAttrValuesSpinEdit;
        private DevExpress.XtraEditors.SpinEdit seAttrValueLengthMin;
        private DevExpress.XtraEditors.SpinEdit seAttrValueLengthMax;
        private DevExpress.XtraEditors.CheckEdit ceWordAttrValue;
        private DevExpress.XtraEditors.CheckEdit ceOnlyNumericAttr;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.ButtonEdit SeparatorsAttributesSpinEdit;
        private DevExpress.XtraEditors.SpinEdit seAttrLengthMin;
        private DevExpress.XtraEditors.SpinEdit seAttrLengthMax;
        private DevExpress.XtraEditors.ButtonEdit SeparatorsWordsSpinEdit;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.ButtonEdit SeparatorsNumericsSpinEdit;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.CheckEdit ceHaveNumericInName;
        private DevExpress.XtraEditors.CheckEdit ceMetaphone;
        private DevExpress.XtraEditors.SpinEdit seLevenstein;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit ceLevenstein;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.SpinEdit seMaxWords;
        private DevExpress.XtraEditors.LabelControl labelControl2;

        #endregion
        
        /// <summary>
        /// Object read by the Load handler and overwritten field by field in OkButton_Click. The
        /// type is written fully qualified because inside this class the simple name
        /// DictionarySettings refers to the tab-control field. Assign it before the form loads, or
        /// the Load handler shows the constructor's default instance.
        /// </summary>
        public BrivoRia.Dictionaries.Entity.DictionarySettings DSettings
        {
            get;set;
        }
        
        /// <summary>
        /// Chooses which type-specific tab pages the Load handler reveals; a value not matched by
        /// its switch leaves only the Show result page visible.
        /// </summary>
        public BrivoRia.BusinessLayer.Entities.DictionaryType Type
        {
            get;set;
        }
        
        public DictionarySettingsDialog()
        {
            // Must run first so every editor field exists before anything touches it.
            InitializeComponent();
            
            // A fresh default instance keeps the Load handler from dereferencing null when a
            // caller never assigns DSettings.
            DSettings = new BrivoRia.Dictionaries.Entity.DictionarySettings();            
        }


        /// <summary>
        /// Opens the separator picker modally over this form and returns the picker's string on OK;
        /// on any other result the input comes back unchanged, so cancelling the picker never
        /// clears a setting. The using block disposes the picker after either return.
        /// </summary>
        private string EditSeparators(string separators)
        {
            using (SelectSeparatorsDialog form = new SelectSeparatorsDialog())
            {
                form.SeparatorsString = separators;

                if (form.ShowDialog(this) != DialogResult.OK)
                    return separators;

                return form.SeparatorsString;
            }
        }

        #region Private Methods

        #region Initialize

        /// <summary>
        /// Pushes DSettings into the editors; it runs once when the form is first shown, so
        /// DSettings and Type must be set before ShowDialog.
        /// </summary>
        private void DictionarySettingsForm_Load(object sender, EventArgs e)
        {
            //common
            TabShowResult.PageVisible = true;
            //invisible: depends on the selected dic type
            TabAlgorithm.PageVisible = false;
            // Every type-dependent page is hidden first so that only the pages chosen in the
            // switch below end up visible.
            TabAttributes.PageVisible = false;
            TabRegexp.PageVisible = false;
            TabNumeric.PageVisible = false;
            TabWord.PageVisible = false;

            // The Algorithms page is shared by the Vocabulary and Numeric types; Attributes and
            // Regexp show only their own page.
            switch (Type)
            {
                case DictionaryType.Attributes:                    
                    TabAttributes.PageVisible = true;
                    TabAttributes.Visible = true;
                    break;
                case DictionaryType.Vocabulary:                    
                    TabAlgorithm.PageVisible = true;
                    TabWord.PageVisible = true;
                    TabWord.Visible = true;
                    break;
                case DictionaryType.Numeric:                    
                    TabAlgorithm.PageVisible = true;                                       
                    TabNumeric.PageVisible = true;
                    TabNumeric.Visible = true;  
                    break;
                case DictionaryType.Regexp:                                       
                    TabRegexp.PageVisible = true;                                       
                    TabRegexp.Visible = true;   
                    break;
            }     
            //tab word
            ceWordWithNumeric.Checked = DSettings.IsWithNumeric;
            // The spin edits are capped at 255 in InitializeComponent, matching the byte casts
            // used when these values are saved.
            seMinLen.Value = DSettings.MinLetter;
            seMaxLen.Value = DSettings.MaxLetter;
            // The stored separator string stays in DSettings; the editor only receives a printable
            // form and is never read back.
            SeparatorsWordsSpinEdit.Text = BrivoRia.Utils.SeparatorsHelper.PrepareSeparatorsStringForPrint(DSettings.WordSeparatorsString);

            seMaxWords.Value = DSettings.MaxUsedTogetherWord;
            //tab numeric   
            ceAlphanumeric.Checked = DSettings.IsAlphaNumeric;
            ceZeroStart.Checked = DSettings.IsFirstZereo;
            ceMinNum.Checked = DSettings.UseMinNumberLength;
            ceMaxNum.Checked = DSettings.UseMaxNumberLength;
            seMinNum.Value = DSettings.MinExpressionLength;
            seMaxNum.Value = DSettings.MaxExpressionLength;
            SeparatorsNumericsSpinEdit.Text = BrivoRia.Utils.SeparatorsHelper.PrepareSeparatorsStringForPrint(DSettings.NumericSeparatorsString);
            //tab attributes
            seAttrLengthMax.Value = DSettings.MaxAttributeLength;
            seAttrLengthMin.Value = DSettings.MinAttributeLength;
            ceOnlyNumericAttr.Checked = DSettings.UseOnlyNumericAttrValue;
            ceHaveNumericInName.Checked = DSettings.NameHasNumeric;
            //tab attrVal
            ceWordAttrValue.Checked = DSettings.UseOnlyTextAttrValue;
            seAttrValueLengthMax.Value = DSettings.MaxAttrValueLength;
            seAttrValueLengthMin.Value = DSettings.MinAttrValueLength;
            SeparatorsAttributesSpinEdit.Text = BrivoRia.Utils.SeparatorsHelper.PrepareSeparatorsStringForPrint(DSettings.AttributesNameSeparatorsString);
            SeparatorsAttrValuesSpinEdit.Text = BrivoRia.Utils.SeparatorsHelper.PrepareSeparatorsStringForPrint(DSettings.AttributesValueSeparatorsString);
            //algorithm
            ceSoundex.Checked = DSettings.IsSoundex;
            ceJaroWinkler.Checked = DSettings.IsJaroWinkler;
            cePorter.Checked = DSettings.IsPorter;
            ceLevenstein.Checked = DSettings.IsLevenstein;
            ceMetaphone.Checked = DSettings.IsMetaphone3;
            // The stored doubles are converted to decimal because SpinEdit.Value is decimal; the
            // similarity editors allow 0 to 1 in steps of 0.05.
            seJaroWinkler.Value = (decimal)DSettings.JaroWinklerW;
            if (DSettings.IsJaroWinkler)
            { seJaroWinkler.Enabled = true;}
            else
            { seJaroWinkler.Enabled = false;}
            //levenstein
            seLevenstein.Value = (decimal)DSettings.Levenstein;
            // Sets the same state ceLevenstein_CheckedChanged would set; it is repeated here
            // because the Checked assignment above fires that handler only when the value actually
            // changes.
            if (DSettings.IsLevenstein)
            { seLevenstein.Enabled = true; }
            else
            { seLevenstein.Enabled = false; }

            // This Enabled state is provisional: the numeric-expression block below sets
            // seSoundexN again. For example, with IsSoundex true and IsNumericExpression false,
            // the editor is enabled here, then disabled, and still shows the Soundex value.
            if (DSettings.IsSoundex)
            {
                seSoundexN.Enabled = true;
                seSoundexN.Value = (decimal)DSettings.Soundex;
            }
            else
            {
                seSoundexN.Enabled = false;
            }
            ceNumericMatch.Checked = DSettings.IsNumericMatch;
            ceNumericExpression.Checked = DSettings.IsNumericExpression;
            ceJaroWinklerN.Checked = DSettings.IsJaroWinklerN;           
            ceSoundexN.Checked = DSettings.IsSoundexN;
            ceAttrributeName.Checked = DSettings.IsIncludeAttributeName;
            // The SoundexN and JaroWinklerN editors only become active under Numeric Expression;
            // when it is off, all three editors are disabled and keep their previous values.
            if (DSettings.IsNumericExpression)
            {
                seNumericExpression.Enabled = true;
                seNumericExpression.Value = (decimal)DSettings.NumericExpression;
                if (DSettings.IsSoundexN)
                {
                    seSoundexN.Enabled = true;
                    seSoundexN.Value = (decimal)DSettings.SoundexN;
                }
                else
                {
                    seSoundexN.Enabled = false;
                }
                if (DSettings.IsJaroWinklerN)
                {
                    seJaroWinklerN.Enabled = true;
                    seJaroWinklerN.Value = (decimal)DSettings.JaroWinklerN;
                }
                else
                {
                    seJaroWinklerN.Enabled = false;
                }
            }
            else
            {
                seNumericExpression.Enabled = false;
                seSoundexN.Enabled = false;
                seJaroWinklerN.Enabled = false;
            }
            //show result
            ceMaxHeightRawData.Checked = DSettings.IsMultiline;                        
            // When the flag is off, the spin edit keeps its designer value of 0 instead of the
            // stored height; the other show/edit pairs below follow the same pattern.
            if (DSettings.IsMultiline) { seMaxHeightRawData.Value = DSettings.MaxRawDataRowHeight; }

            ceShowBefore.Checked = DSettings.IsShowBefore;            
            if (DSettings.IsShowBefore) { seShowBefore.Value = DSettings.NumCharactersShowBefore; }

            ceShowAfter.Checked = DSettings.IsShowAfter;            
            if (DSettings.IsShowAfter) { seShowAfter.Value = DSettings.NumCharactersShowAfter; }

            ceEditBefore.Checked = DSettings.IsEditBefore;
            if (DSettings.IsEditBefore) { seEditBefore.Value = DSettings.NumCharactersEditBefore; }

            ceEditAfter.Checked = DSettings.IsEditAfter;
            if (DSettings.IsEditAfter) { seEditAfter.Value = DSettings.NumCharactersEditAfter; }

            this.Hide();
        }
        #endregion
        #region OnOk
        /// <summary>
        /// Copies every editor back into DSettings, whichever tabs were visible, so settings on
        /// hidden pages are also rewritten from their controls.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            //word
            DSettings.IsWithNumeric = ceWordWithNumeric.Checked;
            // The decimal-to-byte casts stay in range because these editors have MaxValue 255 and
            // a whole-number mask.
            DSettings.MaxLetter = (byte)seMaxLen.Value;
            DSettings.MinLetter = (byte)seMinLen.Value;            
            DSettings.MaxUsedTogetherWord = (int)seMaxWords.Value;
            //numeric  attribute 
            DSettings.IsAlphaNumeric = ceAlphanumeric.Checked;
            DSettings.IsFirstZereo = ceZeroStart.Checked;
            DSettings.UseMinNumberLength = ceMinNum.Checked;
            DSettings.UseMaxNumberLength = ceMaxNum.Checked;
            // Guarded writes leave the stored value untouched while the checkbox is clear. For
            // example, if MaxExpressionLength is 10 and the user clears the box and spins to 20,
            // DSettings keeps 10 and only UseMaxNumberLength changes.
            if (ceMaxNum.Checked)
            { DSettings.MaxExpressionLength = (byte)seMaxNum.Value; }
            if (ceMinNum.Checked)
            { DSettings.MinExpressionLength = (byte)seMinNum.Value; } 
            //attribut
            DSettings.MaxAttributeLength = (byte)seAttrLengthMax.Value;
            DSettings.MinAttributeLength = (byte)seAttrLengthMin.Value;
            DSettings.UseOnlyNumericAttrValue = ceOnlyNumericAttr.Checked;
            DSettings.NameHasNumeric = ceHaveNumericInName.Checked;
            //attr_value
            DSettings.UseOnlyTextAttrValue = ceWordAttrValue.Checked;
            DSettings.MaxAttrValueLength = (byte)seAttrValueLengthMax.Value;
            DSettings.MinAttrValueLength = (byte)seAttrValueLengthMin.Value;
            //algorithm            
            DSettings.IsSoundex = ceSoundex.Checked;
            DSettings.IsJaroWinkler = ceJaroWinkler.Checked;
            DSettings.IsPorter = cePorter.Checked;
            DSettings.IsLevenstein = ceLevenstein.Checked;
            DSettings.IsMetaphone3 = ceMetaphone.Checked;
            // Thresholds are saved only for enabled algorithms, so turning an algorithm off keeps
            // its last threshold for the next time it is enabled.
            if (ceJaroWinkler.Checked)
            { DSettings.JaroWinklerW = (double)seJaroWinkler.Value; }
            if (ceLevenstein.Checked)
            { DSettings.Levenstein = (double)seLevenstein.Value; }
            DSettings.IsNumericMatch = ceNumericMatch.Checked;            
            DSettings.IsNumericExpression = ceNumericExpression.Checked;
            DSettings.IsJaroWinklerN = ceJaroWinklerN.Checked;
            DSettings.IsSoundexN = ceSoundexN.Checked;
            DSettings.IsIncludeAttributeName = ceAttrributeName.Checked;
            if (ceNumericExpression.Checked)
            { DSettings.NumericExpression = (double)seNumericExpression.Value; }            
            // The shared seSoundexN value is stored only as SoundexN, and only while ceSoundexN is
            // ticked.
            if (ceSoundexN.Checked) { DSettings.SoundexN = (double)seSoundexN.Value; }
            if (ceJaroWinklerN.Checked) { DSettings.JaroWinklerN = (double)seJaroWinklerN.Value; }
            
            // Each display flag is saved unconditionally, but its numeric companion is saved only
            // when the flag is set, mirroring how the Load handler reads them.
            DSettings.IsMultiline = ceMaxHeightRawData.Checked;
            if (ceMaxHeightRawData.Checked)
            { DSettings.MaxRawDataRowHeight = (int)seMaxHeightRawData.Value; }

            DSettings.IsShowBefore = ceShowBefore.Checked;
            if (ceShowBefore.Checked)
            { DSettings.NumCharactersShowBefore = (int)seShowBefore.Value; }

            DSettings.IsShowAfter = ceShowAfter.Checked;
            if (ceShowAfter.Checked)
            { DSettings.NumCharactersShowAfter = (int)seShowAfter.Value; }

            DSettings.IsEditBefore = ceEditBefore.Checked;
            if (ceEditBefore.Checked)
            { DSettings.NumCharactersEditBefore = (int)seEditBefore.Value; }

            DSettings.IsEditAfter = ceEditAfter.Checked;
            if (ceEditAfter.Checked)
            { DSettings.NumCharactersEditAfter = (int)seEditAfter.Value; }
            
        }

        #endregion
        /// <summary>
        /// Clicking the max editor makes the current minimum its lower bound. For example, with min
        /// at 4, max cannot be spun below 4. The bound is refreshed only on Click, so it reflects
        /// the minimum at the moment of the click.
        /// </summary>
        private void seMaxLen_Click(object sender, EventArgs e)
        {
            seMaxLen.Properties.MinValue = seMinLen.Value;
        }

        /// <summary>
        /// The counterpart of seMaxLen_Click: the current maximum becomes the ceiling of the min
        /// editor.
        /// </summary>
        private void seMinLen_Click(object sender, EventArgs e)
        {
            seMinLen.Properties.MaxValue = seMaxLen.Value;
        }

        /// <summary>
        /// The bound is applied only while the minimum is in use; otherwise the max editor keeps
        /// whatever MinValue it last had.
        /// </summary>
        private void seMaxNum_Click(object sender, EventArgs e)
        {
            if (ceMinNum.Checked)
            {seMaxNum.Properties.MinValue = seMinNum.Value;}
        }

        /// <summary>
        /// The ceiling is applied only while the maximum is in use, matching the guarded save in
        /// OkButton_Click.
        /// </summary>
        private void seMinNum_Click(object sender, EventArgs e)
        {
            if (ceMaxNum.Checked)
            { seMinNum.Properties.MaxValue = seMaxNum.Value; }
        }
          


        /// <summary>
        /// The attribute-name length pair uses the same click-time bounding as the letter pair,
        /// without a checkbox guard.
        /// </summary>
        private void seAttrLengthMax_Click(object sender, EventArgs e)
        {
            seAttrLengthMax.Properties.MinValue = seAttrLengthMin.Value;
        }

        private void seAttrLengthMin_Click(object sender, EventArgs e)
        {
            seAttrLengthMin.Properties.MaxValue = seAttrLengthMax.Value;
        }

        /// <summary>
        /// Attribute-value lengths follow the same pattern: the current minimum becomes the max
        /// editor's lower bound.
        /// </summary>
        private void seAttrValueLengthMax_Click(object sender, EventArgs e)
        {
            seAttrValueLengthMax.Properties.MinValue = seAttrValueLengthMin.Value;
        }

        private void seAttrValueLengthMin_Click(object sender, EventArgs e)
        {
            seAttrValueLengthMin.Properties.MaxValue = seAttrValueLengthMax.Value;
        }

        private void grLetter_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }

        /// <summary>
        /// Writes the picked separators into DSettings immediately, outside OkButton_Click, then
        /// refreshes the display text from the stored string.
        /// </summary>
        private void SeparatorsAttributesSpinEdit_Properties_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            DSettings.AttributesNameSeparatorsString = EditSeparators(DSettings.AttributesNameSeparatorsString);
            SeparatorsAttributesSpinEdit.Text = BrivoRia.Utils.SeparatorsHelper.PrepareSeparatorsStringForPrint(DSettings.AttributesNameSeparatorsString);
        }

        /// <summary>
        /// Same immediate write-then-refresh flow for attribute-value separators.
        /// </summary>
        private void SeparatorsAttrValuesSpinEdit_Properties_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            DSettings.AttributesValueSeparatorsString = EditSeparators(DSettings.AttributesValueSeparatorsString);
            SeparatorsAttrValuesSpinEdit.Text = BrivoRia.Utils.SeparatorsHelper.PrepareSeparatorsStringForPrint(DSettings.AttributesValueSeparatorsString);
        }

        /// <summary>
        /// Same immediate write-then-refresh flow for word separators.
        /// </summary>
        private void SeparatorsWordsSpinEdit_Properties_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            DSettings.WordSeparatorsString = EditSeparators(DSettings.WordSeparatorsString);
            SeparatorsWordsSpinEdit.Text = BrivoRia.Utils.SeparatorsHelper.PrepareSeparatorsStringForPrint(DSettings.WordSeparatorsString);
        }

        /// <summary>
        /// Same immediate write-then-refresh flow for numeric separators.
        /// </summary>
        private void SeparatorsNumericsSpinEdit_Properties_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            DSettings.NumericSeparatorsString = EditSeparators(DSettings.NumericSeparatorsString);
            SeparatorsNumericsSpinEdit.Text = BrivoRia.Utils.SeparatorsHelper.PrepareSeparatorsStringForPrint(DSettings.NumericSeparatorsString);
        }

        /// <summary>
        /// Levenstein is the only algorithm whose threshold editor follows its checkbox live; the
        /// other editors get their Enabled state only in the Load handler.
        /// </summary>
        private void ceLevenstein_CheckedChanged(object sender, EventArgs e)
        {
            seLevenstein.Enabled = ceLevenstein.Checked;
        }       

        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is released here; base.Dispose(disposing) must still
            // run so that the base form frees its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            this.grLetter = new DevExpress.XtraEditors.GroupControl();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.SeparatorsWordsSpinEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.seMinLen = new DevExpress.XtraEditors.SpinEdit();
            this.seMaxLen = new DevExpress.XtraEditors.SpinEdit();
            this.ceWordWithNumeric = new DevExpress.XtraEditors.CheckEdit();
            this.grNumber = new DevExpress.XtraEditors.GroupControl();
            this.SeparatorsNumericsSpinEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.seMinNum = new DevExpress.XtraEditors.SpinEdit();
            this.seMaxNum = new DevExpress.XtraEditors.SpinEdit();
            this.ceMinNum = new DevExpress.XtraEditors.CheckEdit();
            this.ceMaxNum = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.ceZeroStart = new DevExpress.XtraEditors.CheckEdit();
            this.ceAlphanumeric = new DevExpress.XtraEditors.CheckEdit();
            this.DictionarySettings = new DevExpress.XtraTab.XtraTabControl();
            this.TabWord = new DevExpress.XtraTab.XtraTabPage();
            this.TabNumeric = new DevExpress.XtraTab.XtraTabPage();
            this.TabRegexp = new DevExpress.XtraTab.XtraTabPage();
            this.grRegexp = new DevExpress.XtraEditors.GroupControl();
            this.ceSizeRegexp = new DevExpress.XtraEditors.CheckEdit();
            this.ceUserRegexp = new DevExpress.XtraEditors.CheckEdit();
            this.TabAttributes = new DevExpress.XtraTab.XtraTabPage();
            this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
            this.label3 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.SeparatorsAttrValuesSpinEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.seAttrValueLengthMin = new DevExpress.XtraEditors.SpinEdit();
            this.seAttrValueLengthMax = new DevExpress.XtraEditors.SpinEdit();
            this.ceWordAttrValue = new DevExpress.XtraEditors.CheckEdit();
            this.ceOnlyNumericAttr = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SeparatorsAttributesSpinEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.seAttrLengthMin = new DevExpress.XtraEditors.SpinEdit();
            this.seAttrLengthMax = new DevExpress.XtraEditors.SpinEdit();
            this.ceHaveNumericInName = new DevExpress.XtraEditors.CheckEdit();
            this.TabAlgorithm = new DevExpress.XtraTab.XtraTabPage();
            this.gcEqualNumberAlgorithm = new DevExpress.XtraEditors.GroupControl();
            this.seSoundexN = new DevExpress.XtraEditors.SpinEdit();
            this.ceSoundexN = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.seNumericExpression = new DevExpress.XtraEditors.SpinEdit();
            this.seJaroWinklerN = new DevExpress.XtraEditors.SpinEdit();
            this.ceJaroWinklerN = new DevExpress.XtraEditors.CheckEdit();
            this.ceNumericExpression = new DevExpress.XtraEditors.CheckEdit();
            this.ceAttrributeName = new DevExpress.XtraEditors.CheckEdit();
            this.ceNumericMatch = new DevExpress.XtraEditors.CheckEdit();
            this.grEqualTextAlgorithm = new DevExpress.XtraEditors.GroupControl();
            this.ceMetaphone = new DevExpress.XtraEditors.CheckEdit();
            this.seLevenstein = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.ceLevenstein = new DevExpress.XtraEditors.CheckEdit();
            this.seJaroWinkler = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.cePorter = new DevExpress.XtraEditors.CheckEdit();
            this.ceJaroWinkler = new DevExpress.XtraEditors.CheckEdit();
            this.ceSoundex = new DevExpress.XtraEditors.CheckEdit();
            this.TabShowResult = new DevExpress.XtraTab.XtraTabPage();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.seEditAfter = new DevExpress.XtraEditors.SpinEdit();
            this.seEditBefore = new DevExpress.XtraEditors.SpinEdit();
            this.ceEditAfter = new DevExpress.XtraEditors.CheckEdit();
            this.ceEditKeyWord = new DevExpress.XtraEditors.CheckEdit();
            this.ceEditBefore = new DevExpress.XtraEditors.CheckEdit();
            this.seShowAfter = new DevExpress.XtraEditors.SpinEdit();
            this.seShowBefore = new DevExpress.XtraEditors.SpinEdit();
            this.seMaxHeightRawData = new DevExpress.XtraEditors.SpinEdit();
            this.ceShowAfter = new DevExpress.XtraEditors.CheckEdit();
            this.ceShowContex = new DevExpress.XtraEditors.CheckEdit();
            this.ceShowBefore = new DevExpress.XtraEditors.CheckEdit();
            this.ceMaxHeightRawData = new DevExpress.XtraEditors.CheckEdit();
            this.seMaxWords = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grLetter)).BeginInit();
            this.grLetter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SeparatorsWordsSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seMinLen.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seMaxLen.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceWordWithNumeric.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grNumber)).BeginInit();
            this.grNumber.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SeparatorsNumericsSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seMinNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seMaxNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceMinNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceMaxNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceZeroStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceAlphanumeric.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DictionarySettings)).BeginInit();
            this.DictionarySettings.SuspendLayout();
            this.TabWord.SuspendLayout();
            this.TabNumeric.SuspendLayout();
            this.TabRegexp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grRegexp)).BeginInit();
            this.grRegexp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceSizeRegexp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceUserRegexp.Properties)).BeginInit();
            this.TabAttributes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
            this.groupControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SeparatorsAttrValuesSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAttrValueLengthMin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAttrValueLengthMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceWordAttrValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceOnlyNumericAttr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SeparatorsAttributesSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAttrLengthMin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAttrLengthMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceHaveNumericInName.Properties)).BeginInit();
            this.TabAlgorithm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcEqualNumberAlgorithm)).BeginInit();
            this.gcEqualNumberAlgorithm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seSoundexN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceSoundexN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seNumericExpression.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seJaroWinklerN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceJaroWinklerN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceNumericExpression.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceAttrributeName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceNumericMatch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grEqualTextAlgorithm)).BeginInit();
            this.grEqualTextAlgorithm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceMetaphone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seLevenstein.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLevenstein.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seJaroWinkler.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cePorter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceJaroWinkler.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceSoundex.Properties)).BeginInit();
            this.TabShowResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seEditAfter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seEditBefore.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceEditAfter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceEditKeyWord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceEditBefore.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seShowAfter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seShowBefore.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seMaxHeightRawData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceShowAfter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceShowContex.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceShowBefore.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceMaxHeightRawData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seMaxWords.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(211, 404);
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(285, 404);
            // 
            // grLetter
            // 
            this.grLetter.Controls.Add(this.labelControl2);
            this.grLetter.Controls.Add(this.seMaxWords);
            this.grLetter.Controls.Add(this.label6);
            this.grLetter.Controls.Add(this.label5);
            this.grLetter.Controls.Add(this.SeparatorsWordsSpinEdit);
            this.grLetter.Controls.Add(this.label1);
            this.grLetter.Controls.Add(this.seMinLen);
            this.grLetter.Controls.Add(this.seMaxLen);
            this.grLetter.Controls.Add(this.ceWordWithNumeric);
            this.grLetter.Location = new System.Drawing.Point(12, 10);
            this.grLetter.Name = "grLetter";
            this.grLetter.Size = new System.Drawing.Size(330, 195);
            this.grLetter.TabIndex = 2;
            this.grLetter.Text = "Letters";
            this.grLetter.Paint += new System.Windows.Forms.PaintEventHandler(this.grLetter_Paint);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 81);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(57, 13);
            this.label6.TabIndex = 19;
            this.label6.Text = "Min letters";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 56);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(61, 13);
            this.label5.TabIndex = 19;
            this.label5.Text = "Max letters";
            // 
            // SeparatorsWordsSpinEdit
            // 
            this.SeparatorsWordsSpinEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.SeparatorsWordsSpinEdit.EditValue = "";
            this.SeparatorsWordsSpinEdit.Location = new System.Drawing.Point(7, 125);
            this.SeparatorsWordsSpinEdit.Name = "SeparatorsWordsSpinEdit";
            toolTipTitleItem1.Text = "Select separators";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "If the rule contains multiple vocabulary words, multiply the score by number of t" +
                "he words.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.SeparatorsWordsSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, superToolTip1, true)});
            this.SeparatorsWordsSpinEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.SeparatorsWordsSpinEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.SeparatorsWordsSpinEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.SeparatorsWordsSpinEdit.Properties.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.SeparatorsWordsSpinEdit_Properties_ButtonPressed);
            this.SeparatorsWordsSpinEdit.Size = new System.Drawing.Size(314, 20);
            this.SeparatorsWordsSpinEdit.TabIndex = 18;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 105);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(139, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "Separators used for words:";
            // 
            // seMinLen
            // 
            this.seMinLen.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seMinLen.Location = new System.Drawing.Point(95, 74);
            this.seMinLen.Name = "seMinLen";
            this.seMinLen.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seMinLen.Properties.Mask.EditMask = "n0";
            this.seMinLen.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.seMinLen.Size = new System.Drawing.Size(100, 20);
            this.seMinLen.TabIndex = 13;
            this.seMinLen.Click += new System.EventHandler(this.seMinLen_Click);
            // 
            // seMaxLen
            // 
            this.seMaxLen.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seMaxLen.Location = new System.Drawing.Point(95, 49);
            this.seMaxLen.Name = "seMaxLen";
            this.seMaxLen.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seMaxLen.Properties.Mask.EditMask = "n0";
            this.seMaxLen.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.seMaxLen.Size = new System.Drawing.Size(100, 20);
            this.seMaxLen.TabIndex = 12;
            this.seMaxLen.Click += new System.EventHandler(this.seMaxLen_Click);
            // 
            // ceWordWithNumeric
            // 
            this.ceWordWithNumeric.Location = new System.Drawing.Point(7, 25);
            this.ceWordWithNumeric.Name = "ceWordWithNumeric";
            this.ceWordWithNumeric.Properties.Caption = "Numeric data";
            this.ceWordWithNumeric.Size = new System.Drawing.Size(182, 19);
            this.ceWordWithNumeric.TabIndex = 2;
            // 
            // grNumber
            // 
            this.grNumber.Controls.Add(this.SeparatorsNumericsSpinEdit);
            this.grNumber.Controls.Add(this.label4);
            this.grNumber.Controls.Add(this.seMinNum);
            this.grNumber.Controls.Add(this.seMaxNum);
            this.grNumber.Controls.Add(this.ceMinNum);
            this.grNumber.Controls.Add(this.ceMaxNum);
            this.grNumber.Controls.Add(this.labelControl4);
            this.grNumber.Controls.Add(this.labelControl5);
            this.grNumber.Controls.Add(this.ceZeroStart);
            this.grNumber.Controls.Add(this.ceAlphanumeric);
            this.grNumber.Location = new System.Drawing.Point(12, 10);
            this.grNumber.Name = "grNumber";
            this.grNumber.Size = new System.Drawing.Size(330, 181);
            this.grNumber.TabIndex = 2;
            this.grNumber.Text = "Numbers";
            // 
            // SeparatorsNumericsSpinEdit
            // 
            this.SeparatorsNumericsSpinEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.SeparatorsNumericsSpinEdit.EditValue = "";
            this.SeparatorsNumericsSpinEdit.Location = new System.Drawing.Point(7, 150);
            this.SeparatorsNumericsSpinEdit.Name = "SeparatorsNumericsSpinEdit";
            toolTipTitleItem2.Text = "Select separators";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "If the rule contains multiple vocabulary words, multiply the score by number of t" +
                "he words.";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.SeparatorsNumericsSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, superToolTip2, true)});
            this.SeparatorsNumericsSpinEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.SeparatorsNumericsSpinEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.SeparatorsNumericsSpinEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.SeparatorsNumericsSpinEdit.Properties.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.SeparatorsNumericsSpinEdit_Properties_ButtonPressed);
            this.SeparatorsNumericsSpinEdit.Size = new System.Drawing.Size(314, 20);
            this.SeparatorsNumericsSpinEdit.TabIndex = 20;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 130);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(139, 13);
            this.label4.TabIndex = 19;
            this.label4.Text = "Separators used for words:";
            // 
            // seMinNum
            // 
            this.seMinNum.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seMinNum.Location = new System.Drawing.Point(214, 102);
            this.seMinNum.Name = "seMinNum";
            this.seMinNum.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seMinNum.Properties.Mask.EditMask = "n0";
            this.seMinNum.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.seMinNum.Size = new System.Drawing.Size(100, 20);
            toolTipTitleItem3.Text = "Min value";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Use value from 0 to 255";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.seMinNum.SuperTip = superToolTip3;
            this.seMinNum.TabIndex = 13;
            this.seMinNum.Click += new System.EventHandler(this.seMinNum_Click);
            // 
            // seMaxNum
            // 
            this.seMaxNum.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seMaxNum.Location = new System.Drawing.Point(214, 76);
            this.seMaxNum.Name = "seMaxNum";
            this.seMaxNum.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seMaxNum.Properties.Mask.EditMask = "n0";
            this.seMaxNum.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.seMaxNum.Size = new System.Drawing.Size(100, 20);
            toolTipTitleItem4.Text = "Max value";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Use value from 0 to 255";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.seMaxNum.SuperTip = superToolTip4;
            this.seMaxNum.TabIndex = 12;
            this.seMaxNum.Click += new System.EventHandler(this.seMaxNum_Click);
            // 
            // ceMinNum
            // 
            this.ceMinNum.Location = new System.Drawing.Point(7, 100);
            this.ceMinNum.Name = "ceMinNum";
            this.ceMinNum.Properties.Caption = "Min expression length";
            this.ceMinNum.Size = new System.Drawing.Size(182, 19);
            this.ceMinNum.TabIndex = 11;
            // 
            // ceMaxNum
            // 
            this.ceMaxNum.Location = new System.Drawing.Point(7, 75);
            this.ceMaxNum.Name = "ceMaxNum";
            this.ceMaxNum.Properties.Caption = "Max expression length";
            this.ceMaxNum.Size = new System.Drawing.Size(182, 19);
            this.ceMaxNum.TabIndex = 10;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(160, 54);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(24, 13);
            this.labelControl4.TabIndex = 5;
            this.labelControl4.Text = "0258";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(160, 28);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(49, 13);
            this.labelControl5.TabIndex = 5;
            this.labelControl5.Text = "SN123304";
            // 
            // ceZeroStart
            // 
            this.ceZeroStart.Location = new System.Drawing.Point(7, 50);
            this.ceZeroStart.Name = "ceZeroStart";
            this.ceZeroStart.Properties.Caption = "Zero started";
            this.ceZeroStart.Size = new System.Drawing.Size(182, 19);
            this.ceZeroStart.TabIndex = 2;
            // 
            // ceAlphanumeric
            // 
            this.ceAlphanumeric.Location = new System.Drawing.Point(7, 25);
            this.ceAlphanumeric.Name = "ceAlphanumeric";
            this.ceAlphanumeric.Properties.Caption = "Alphanumeric";
            this.ceAlphanumeric.Size = new System.Drawing.Size(182, 19);
            this.ceAlphanumeric.TabIndex = 1;
            // 
            // DictionarySettings
            // 
            this.DictionarySettings.Location = new System.Drawing.Point(6, 4);
            this.DictionarySettings.MultiLine = DevExpress.Utils.DefaultBoolean.True;
            this.DictionarySettings.Name = "DictionarySettings";
            this.DictionarySettings.SelectedTabPage = this.TabWord;
            this.DictionarySettings.Size = new System.Drawing.Size(358, 394);
            this.DictionarySettings.TabIndex = 9;
            this.DictionarySettings.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.TabWord,
            this.TabNumeric,
            this.TabRegexp,
            this.TabAttributes,
            this.TabAlgorithm,
            this.TabShowResult});
            // 
            // TabWord
            // 
            this.TabWord.Controls.Add(this.grLetter);
            this.TabWord.Name = "TabWord";
            this.TabWord.Size = new System.Drawing.Size(352, 344);
            this.TabWord.Text = "Word";
            // 
            // TabNumeric
            // 
            this.TabNumeric.Controls.Add(this.grNumber);
            this.TabNumeric.Name = "TabNumeric";
            this.TabNumeric.Size = new System.Drawing.Size(352, 344);
            this.TabNumeric.Text = "Numeric Attributes";
            // 
            // TabRegexp
            // 
            this.TabRegexp.Controls.Add(this.grRegexp);
            this.TabRegexp.Name = "TabRegexp";
            this.TabRegexp.Size = new System.Drawing.Size(352, 344);
            this.TabRegexp.Text = "RegExp";
            // 
            // grRegexp
            // 
            this.grRegexp.Controls.Add(this.ceSizeRegexp);
            this.grRegexp.Controls.Add(this.ceUserRegexp);
            this.grRegexp.Location = new System.Drawing.Point(12, 10);
            this.grRegexp.Name = "grRegexp";
            this.grRegexp.Size = new System.Drawing.Size(330, 220);
            this.grRegexp.TabIndex = 5;
            this.grRegexp.Text = "Regexp";
            // 
            // ceSizeRegexp
            // 
            this.ceSizeRegexp.Location = new System.Drawing.Point(5, 51);
            this.ceSizeRegexp.Name = "ceSizeRegexp";
            this.ceSizeRegexp.Properties.Caption = "Use default attribut library regexp";
            this.ceSizeRegexp.Size = new System.Drawing.Size(198, 19);
            this.ceSizeRegexp.TabIndex = 1;
            // 
            // ceUserRegexp
            // 
            this.ceUserRegexp.Location = new System.Drawing.Point(5, 25);
            this.ceUserRegexp.Name = "ceUserRegexp";
            this.ceUserRegexp.Properties.Caption = "Use users project regexp";
            this.ceUserRegexp.Size = new System.Drawing.Size(182, 19);
            this.ceUserRegexp.TabIndex = 0;
            // 
            // TabAttributes
            // 
            this.TabAttributes.Controls.Add(this.groupControl4);
            this.TabAttributes.Controls.Add(this.groupControl3);
            this.TabAttributes.Name = "TabAttributes";
            this.TabAttributes.Size = new System.Drawing.Size(352, 344);
            this.TabAttributes.Text = "Identified Attributes";
            // 
            // groupControl4
            // 
            this.groupControl4.Controls.Add(this.label3);
            this.groupControl4.Controls.Add(this.label10);
            this.groupControl4.Controls.Add(this.label9);
            this.groupControl4.Controls.Add(this.SeparatorsAttrValuesSpinEdit);
            this.groupControl4.Controls.Add(this.seAttrValueLengthMin);
            this.groupControl4.Controls.Add(this.seAttrValueLengthMax);
            this.groupControl4.Controls.Add(this.ceWordAttrValue);
            this.groupControl4.Controls.Add(this.ceOnlyNumericAttr);
            this.groupControl4.Location = new System.Drawing.Point(12, 161);
            this.groupControl4.Name = "groupControl4";
            this.groupControl4.Size = new System.Drawing.Size(330, 175);
            this.groupControl4.TabIndex = 14;
            this.groupControl4.Text = "Attribute value options";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 129);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(181, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Separators used for attribute value:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 82);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(89, 13);
            this.label10.TabIndex = 16;
            this.label10.Text = "Max length value";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(8, 108);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(85, 13);
            this.label9.TabIndex = 16;
            this.label9.Text = "Min length value";
            // 
            // SeparatorsAttrValuesSpinEdit
            // 
            this.SeparatorsAttrValuesSpinEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.SeparatorsAttrValuesSpinEdit.EditValue = "";
            this.SeparatorsAttrValuesSpinEdit.Location = new System.Drawing.Point(7, 150);
            this.SeparatorsAttrValuesSpinEdit.Name = "SeparatorsAttrValuesSpinEdit";
            toolTipTitleItem5.Text = "Select separators";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "If the rule contains multiple vocabulary words, multiply the score by number of t" +
                "he words.";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.SeparatorsAttrValuesSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, "", null, superToolTip5, true)});
            this.SeparatorsAttrValuesSpinEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.SeparatorsAttrValuesSpinEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.SeparatorsAttrValuesSpinEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.SeparatorsAttrValuesSpinEdit.Properties.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.SeparatorsAttrValuesSpinEdit_Properties_ButtonPressed);
            this.SeparatorsAttrValuesSpinEdit.Size = new System.Drawing.Size(314, 20);
            this.SeparatorsAttrValuesSpinEdit.TabIndex = 15;
            // 
            // seAttrValueLengthMin
            // 
            this.seAttrValueLengthMin.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seAttrValueLengthMin.Location = new System.Drawing.Point(160, 103);
            this.seAttrValueLengthMin.Name = "seAttrValueLengthMin";
            this.seAttrValueLengthMin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seAttrValueLengthMin.Properties.Mask.EditMask = "n0";
            this.seAttrValueLengthMin.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.seAttrValueLengthMin.Size = new System.Drawing.Size(100, 20);
            this.seAttrValueLengthMin.TabIndex = 13;
            this.seAttrValueLengthMin.Click += new System.EventHandler(this.seAttrValueLengthMin_Click);
            // 
            // seAttrValueLengthMax
            // 
            this.seAttrValueLengthMax.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seAttrValueLengthMax.Location = new System.Drawing.Point(160, 76);
            this.seAttrValueLengthMax.Name = "seAttrValueLengthMax";
            this.seAttrValueLengthMax.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seAttrValueLengthMax.Properties.Mask.EditMask = "n0";
            this.seAttrValueLengthMax.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.seAttrValueLengthMax.Size = new System.Drawing.Size(100, 20);
            this.seAttrValueLengthMax.TabIndex = 12;
            this.seAttrValueLengthMax.Click += new System.EventHandler(this.seAttrValueLengthMax_Click);
            // 
            // ceWordAttrValue
            // 
            this.ceWordAttrValue.Location = new System.Drawing.Point(7, 49);
            this.ceWordAttrValue.Name = "ceWordAttrValue";
            this.ceWordAttrValue.Properties.Caption = "Only text value";
            this.ceWordAttrValue.Size = new System.Drawing.Size(182, 19);
            this.ceWordAttrValue.TabIndex = 2;
            // 
            // ceOnlyNumericAttr
            // 
            this.ceOnlyNumericAttr.Location = new System.Drawing.Point(7, 25);
            this.ceOnlyNumericAttr.Name = "ceOnlyNumericAttr";
            this.ceOnlyNumericAttr.Properties.Caption = "Onlu numeric value";
            this.ceOnlyNumericAttr.Size = new System.Drawing.Size(182, 19);
            this.ceOnlyNumericAttr.TabIndex = 2;
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.label8);
            this.groupControl3.Controls.Add(this.label7);
            this.groupControl3.Controls.Add(this.label2);
            this.groupControl3.Controls.Add(this.SeparatorsAttributesSpinEdit);
            this.groupControl3.Controls.Add(this.seAttrLengthMin);
            this.groupControl3.Controls.Add(this.seAttrLengthMax);
            this.groupControl3.Controls.Add(this.ceHaveNumericInName);
            this.groupControl3.Location = new System.Drawing.Point(12, 10);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(330, 145);
            this.groupControl3.TabIndex = 14;
            this.groupControl3.Text = "Attribute options";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 56);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(131, 13);
            this.label8.TabIndex = 16;
            this.label8.Text = "Min length Attribute name";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 31);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(135, 13);
            this.label7.TabIndex = 16;
            this.label7.Text = "Max length Attribute name";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 98);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(188, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "Separators used for divide attributes:";
            // 
            // SeparatorsAttributesSpinEdit
            // 
            this.SeparatorsAttributesSpinEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.SeparatorsAttributesSpinEdit.EditValue = "";
            this.SeparatorsAttributesSpinEdit.Location = new System.Drawing.Point(7, 118);
            this.SeparatorsAttributesSpinEdit.Name = "SeparatorsAttributesSpinEdit";
            toolTipTitleItem6.Text = "Select separators";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "If the rule contains multiple vocabulary words, multiply the score by number of t" +
                "he words.";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            this.SeparatorsAttributesSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, "", null, superToolTip6, true)});
            this.SeparatorsAttributesSpinEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.SeparatorsAttributesSpinEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.SeparatorsAttributesSpinEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.SeparatorsAttributesSpinEdit.Properties.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.SeparatorsAttributesSpinEdit_Properties_ButtonPressed);
            this.SeparatorsAttributesSpinEdit.Size = new System.Drawing.Size(314, 20);
            this.SeparatorsAttributesSpinEdit.TabIndex = 15;
            // 
            // seAttrLengthMin
            // 
            this.seAttrLengthMin.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seAttrLengthMin.Location = new System.Drawing.Point(160, 53);
            this.seAttrLengthMin.Name = "seAttrLengthMin";
            this.seAttrLengthMin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seAttrLengthMin.Properties.Mask.EditMask = "n0";
            this.seAttrLengthMin.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.seAttrLengthMin.Size = new System.Drawing.Size(100, 20);
            this.seAttrLengthMin.TabIndex = 13;
            this.seAttrLengthMin.Click += new System.EventHandler(this.seAttrLengthMin_Click);
            // 
            // seAttrLengthMax
            // 
            this.seAttrLengthMax.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seAttrLengthMax.Location = new System.Drawing.Point(160, 28);
            this.seAttrLengthMax.Name = "seAttrLengthMax";
            this.seAttrLengthMax.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seAttrLengthMax.Properties.Mask.EditMask = "n0";
            this.seAttrLengthMax.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.seAttrLengthMax.Size = new System.Drawing.Size(100, 20);
            this.seAttrLengthMax.TabIndex = 12;
            this.seAttrLengthMax.Click += new System.EventHandler(this.seAttrLengthMax_Click);
            // 
            // ceHaveNumericInName
            // 
            this.ceHaveNumericInName.Location = new System.Drawing.Point(8, 76);
            this.ceHaveNumericInName.Name = "ceHaveNumericInName";
            this.ceHaveNumericInName.Properties.Caption = "Have Numeric ";
            this.ceHaveNumericInName.Size = new System.Drawing.Size(182, 19);
            this.ceHaveNumericInName.TabIndex = 2;
            // 
            // TabAlgorithm
            // 
            this.TabAlgorithm.Controls.Add(this.gcEqualNumberAlgorithm);
            this.TabAlgorithm.Controls.Add(this.grEqualTextAlgorithm);
            this.TabAlgorithm.Name = "TabAlgorithm";
            this.TabAlgorithm.Size = new System.Drawing.Size(352, 344);
            this.TabAlgorithm.Text = "Algorithms";
            // 
            // gcEqualNumberAlgorithm
            // 
            this.gcEqualNumberAlgorithm.Controls.Add(this.seSoundexN);
            this.gcEqualNumberAlgorithm.Controls.Add(this.ceSoundexN);
            this.gcEqualNumberAlgorithm.Controls.Add(this.labelControl16);
            this.gcEqualNumberAlgorithm.Controls.Add(this.labelControl17);
            this.gcEqualNumberAlgorithm.Controls.Add(this.labelControl6);
            this.gcEqualNumberAlgorithm.Controls.Add(this.seNumericExpression);
            this.gcEqualNumberAlgorithm.Controls.Add(this.seJaroWinklerN);
            this.gcEqualNumberAlgorithm.Controls.Add(this.ceJaroWinklerN);
            this.gcEqualNumberAlgorithm.Controls.Add(this.ceNumericExpression);
            this.gcEqualNumberAlgorithm.Controls.Add(this.ceAttrributeName);
            this.gcEqualNumberAlgorithm.Controls.Add(this.ceNumericMatch);
            this.gcEqualNumberAlgorithm.Location = new System.Drawing.Point(12, 180);
            this.gcEqualNumberAlgorithm.Name = "gcEqualNumberAlgorithm";
            this.gcEqualNumberAlgorithm.Size = new System.Drawing.Size(330, 157);
            this.gcEqualNumberAlgorithm.TabIndex = 6;
            this.gcEqualNumberAlgorithm.Text = "Equal number algorithm";
            this.gcEqualNumberAlgorithm.Visible = false;
            // 
            // seSoundexN
            // 
            this.seSoundexN.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seSoundexN.Location = new System.Drawing.Point(150, 75);
            this.seSoundexN.Name = "seSoundexN";
            this.seSoundexN.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seSoundexN.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.seSoundexN.Properties.Mask.EditMask = "n0";
            this.seSoundexN.Properties.MaxValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seSoundexN.Size = new System.Drawing.Size(54, 20);
            this.seSoundexN.TabIndex = 16;
            // 
            // ceSoundexN
            // 
            this.ceSoundexN.Location = new System.Drawing.Point(20, 75);
            this.ceSoundexN.Name = "ceSoundexN";
            this.ceSoundexN.Properties.Caption = "Soundex";
            this.ceSoundexN.Size = new System.Drawing.Size(182, 19);
            this.ceSoundexN.TabIndex = 15;
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(207, 53);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(64, 13);
            this.labelControl16.TabIndex = 5;
            this.labelControl16.Text = "Convergence";
            // 
            // labelControl17
            // 
            this.labelControl17.Location = new System.Drawing.Point(207, 103);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(64, 13);
            this.labelControl17.TabIndex = 5;
            this.labelControl17.Text = "Convergence";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(207, 78);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(103, 13);
            this.labelControl6.TabIndex = 5;
            this.labelControl6.Text = "Significant characters";
            // 
            // seNumericExpression
            // 
            this.seNumericExpression.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seNumericExpression.Location = new System.Drawing.Point(150, 50);
            this.seNumericExpression.Name = "seNumericExpression";
            this.seNumericExpression.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seNumericExpression.Properties.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.seNumericExpression.Properties.Mask.EditMask = "n";
            this.seNumericExpression.Properties.MaxValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seNumericExpression.Size = new System.Drawing.Size(54, 20);
            this.seNumericExpression.TabIndex = 14;
            // 
            // seJaroWinklerN
            // 
            this.seJaroWinklerN.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seJaroWinklerN.Location = new System.Drawing.Point(150, 100);
            this.seJaroWinklerN.Name = "seJaroWinklerN";
            this.seJaroWinklerN.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seJaroWinklerN.Properties.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.seJaroWinklerN.Properties.Mask.EditMask = "n";
            this.seJaroWinklerN.Properties.MaxValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seJaroWinklerN.Size = new System.Drawing.Size(54, 20);
            this.seJaroWinklerN.TabIndex = 14;
            // 
            // ceJaroWinklerN
            // 
            this.ceJaroWinklerN.Location = new System.Drawing.Point(20, 100);
            this.ceJaroWinklerN.Name = "ceJaroWinklerN";
            this.ceJaroWinklerN.Properties.Caption = "JaroWinkler";
            this.ceJaroWinklerN.Size = new System.Drawing.Size(182, 19);
            this.ceJaroWinklerN.TabIndex = 13;
            // 
            // ceNumericExpression
            // 
            this.ceNumericExpression.Location = new System.Drawing.Point(7, 50);
            this.ceNumericExpression.Name = "ceNumericExpression";
            this.ceNumericExpression.Properties.Caption = "Numeric Expression";
            this.ceNumericExpression.Size = new System.Drawing.Size(182, 19);
            this.ceNumericExpression.TabIndex = 0;
            // 
            // ceAttrributeName
            // 
            this.ceAttrributeName.Location = new System.Drawing.Point(7, 125);
            this.ceAttrributeName.Name = "ceAttrributeName";
            this.ceAttrributeName.Properties.Caption = "Include attribute name";
            this.ceAttrributeName.Size = new System.Drawing.Size(182, 19);
            this.ceAttrributeName.TabIndex = 0;
            // 
            // ceNumericMatch
            // 
            this.ceNumericMatch.Location = new System.Drawing.Point(7, 25);
            this.ceNumericMatch.Name = "ceNumericMatch";
            this.ceNumericMatch.Properties.Caption = "Numeric Match";
            this.ceNumericMatch.Size = new System.Drawing.Size(182, 19);
            this.ceNumericMatch.TabIndex = 0;
            // 
            // grEqualTextAlgorithm
            // 
            this.grEqualTextAlgorithm.Controls.Add(this.ceMetaphone);
            this.grEqualTextAlgorithm.Controls.Add(this.seLevenstein);
            this.grEqualTextAlgorithm.Controls.Add(this.labelControl1);
            this.grEqualTextAlgorithm.Controls.Add(this.ceLevenstein);
            this.grEqualTextAlgorithm.Controls.Add(this.seJaroWinkler);
            this.grEqualTextAlgorithm.Controls.Add(this.labelControl15);
            this.grEqualTextAlgorithm.Controls.Add(this.cePorter);
            this.grEqualTextAlgorithm.Controls.Add(this.ceJaroWinkler);
            this.grEqualTextAlgorithm.Controls.Add(this.ceSoundex);
            this.grEqualTextAlgorithm.Location = new System.Drawing.Point(12, 10);
            this.grEqualTextAlgorithm.Name = "grEqualTextAlgorithm";
            this.grEqualTextAlgorithm.Size = new System.Drawing.Size(330, 161);
            this.grEqualTextAlgorithm.TabIndex = 6;
            this.grEqualTextAlgorithm.Text = "Equal text algorithm";
            // 
            // ceMetaphone
            // 
            this.ceMetaphone.Location = new System.Drawing.Point(7, 78);
            this.ceMetaphone.Name = "ceMetaphone";
            this.ceMetaphone.Properties.Caption = "Metaphone";
            this.ceMetaphone.Size = new System.Drawing.Size(182, 19);
            this.ceMetaphone.TabIndex = 16;
            // 
            // seLevenstein
            // 
            this.seLevenstein.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seLevenstein.Location = new System.Drawing.Point(127, 54);
            this.seLevenstein.Name = "seLevenstein";
            this.seLevenstein.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seLevenstein.Properties.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.seLevenstein.Properties.Mask.EditMask = "n";
            this.seLevenstein.Properties.MaxValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seLevenstein.Size = new System.Drawing.Size(54, 20);
            this.seLevenstein.TabIndex = 15;
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.LineVisible = true;
            this.labelControl1.Location = new System.Drawing.Point(191, 55);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(130, 20);
            this.labelControl1.TabIndex = 14;
            this.labelControl1.Text = "Similarity";
            // 
            // ceLevenstein
            // 
            this.ceLevenstein.Location = new System.Drawing.Point(7, 52);
            this.ceLevenstein.Name = "ceLevenstein";
            this.ceLevenstein.Properties.Caption = "Levenstein";
            this.ceLevenstein.Size = new System.Drawing.Size(165, 19);
            this.ceLevenstein.TabIndex = 13;
            this.ceLevenstein.CheckedChanged += new System.EventHandler(this.ceLevenstein_CheckedChanged);
            // 
            // seJaroWinkler
            // 
            this.seJaroWinkler.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seJaroWinkler.Location = new System.Drawing.Point(127, 26);
            this.seJaroWinkler.Name = "seJaroWinkler";
            this.seJaroWinkler.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seJaroWinkler.Properties.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.seJaroWinkler.Properties.Mask.EditMask = "n";
            this.seJaroWinkler.Properties.MaxValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seJaroWinkler.Size = new System.Drawing.Size(54, 20);
            this.seJaroWinkler.TabIndex = 12;
            // 
            // labelControl15
            // 
            this.labelControl15.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl15.LineVisible = true;
            this.labelControl15.Location = new System.Drawing.Point(191, 27);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(130, 20);
            this.labelControl15.TabIndex = 5;
            this.labelControl15.Text = "Similarity";
            // 
            // cePorter
            // 
            this.cePorter.Location = new System.Drawing.Point(7, 130);
            this.cePorter.Name = "cePorter";
            this.cePorter.Properties.Caption = "Porter";
            this.cePorter.Size = new System.Drawing.Size(182, 19);
            this.cePorter.TabIndex = 2;
            // 
            // ceJaroWinkler
            // 
            this.ceJaroWinkler.Location = new System.Drawing.Point(7, 26);
            this.ceJaroWinkler.Name = "ceJaroWinkler";
            this.ceJaroWinkler.Properties.Caption = "JaroWinkler";
            this.ceJaroWinkler.Size = new System.Drawing.Size(182, 19);
            this.ceJaroWinkler.TabIndex = 1;
            // 
            // ceSoundex
            // 
            this.ceSoundex.Location = new System.Drawing.Point(7, 104);
            this.ceSoundex.Name = "ceSoundex";
            this.ceSoundex.Properties.Caption = "Soundex";
            this.ceSoundex.Size = new System.Drawing.Size(182, 19);
            this.ceSoundex.TabIndex = 0;
            // 
            // TabShowResult
            // 
            this.TabShowResult.Controls.Add(this.groupControl2);
            this.TabShowResult.Name = "TabShowResult";
            this.TabShowResult.Size = new System.Drawing.Size(352, 344);
            this.TabShowResult.Text = "Show result";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.seEditAfter);
            this.groupControl2.Controls.Add(this.seEditBefore);
            this.groupControl2.Controls.Add(this.ceEditAfter);
            this.groupControl2.Controls.Add(this.ceEditKeyWord);
            this.groupControl2.Controls.Add(this.ceEditBefore);
            this.groupControl2.Controls.Add(this.seShowAfter);
            this.groupControl2.Controls.Add(this.seShowBefore);
            this.groupControl2.Controls.Add(this.seMaxHeightRawData);
            this.groupControl2.Controls.Add(this.ceShowAfter);
            this.groupControl2.Controls.Add(this.ceShowContex);
            this.groupControl2.Controls.Add(this.ceShowBefore);
            this.groupControl2.Controls.Add(this.ceMaxHeightRawData);
            this.groupControl2.Location = new System.Drawing.Point(12, 10);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(330, 207);
            this.groupControl2.TabIndex = 7;
            this.groupControl2.Text = "Equal text algorithm";
            // 
            // seEditAfter
            // 
            this.seEditAfter.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seEditAfter.Location = new System.Drawing.Point(268, 175);
            this.seEditAfter.Name = "seEditAfter";
            this.seEditAfter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seEditAfter.Properties.Mask.EditMask = "n0";
            this.seEditAfter.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.seEditAfter.Size = new System.Drawing.Size(54, 20);
            this.seEditAfter.TabIndex = 16;
            // 
            // seEditBefore
            // 
            this.seEditBefore.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seEditBefore.Location = new System.Drawing.Point(268, 150);
            this.seEditBefore.Name = "seEditBefore";
            this.seEditBefore.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seEditBefore.Properties.Mask.EditMask = "n0";
            this.seEditBefore.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.seEditBefore.Size = new System.Drawing.Size(54, 20);
            this.seEditBefore.TabIndex = 17;
            // 
            // ceEditAfter
            // 
            this.ceEditAfter.Location = new System.Drawing.Point(20, 175);
            this.ceEditAfter.Name = "ceEditAfter";
            this.ceEditAfter.Properties.Caption = "Use characters after expression";
            this.ceEditAfter.Size = new System.Drawing.Size(221, 19);
            this.ceEditAfter.TabIndex = 15;
            // 
            // ceEditKeyWord
            // 
            this.ceEditKeyWord.Location = new System.Drawing.Point(7, 125);
            this.ceEditKeyWord.Name = "ceEditKeyWord";
            this.ceEditKeyWord.Properties.Caption = "Show context for edit KeyWord";
            this.ceEditKeyWord.Size = new System.Drawing.Size(209, 19);
            this.ceEditKeyWord.TabIndex = 13;
            // 
            // ceEditBefore
            // 
            this.ceEditBefore.Location = new System.Drawing.Point(20, 150);
            this.ceEditBefore.Name = "ceEditBefore";
            this.ceEditBefore.Properties.Caption = "Use characters before expression";
            this.ceEditBefore.Size = new System.Drawing.Size(209, 19);
            this.ceEditBefore.TabIndex = 14;
            // 
            // seShowAfter
            // 
            this.seShowAfter.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seShowAfter.Location = new System.Drawing.Point(265, 100);
            this.seShowAfter.Name = "seShowAfter";
            this.seShowAfter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seShowAfter.Properties.Mask.EditMask = "n0";
            this.seShowAfter.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.seShowAfter.Size = new System.Drawing.Size(54, 20);
            this.seShowAfter.TabIndex = 12;
            // 
            // seShowBefore
            // 
            this.seShowBefore.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seShowBefore.Location = new System.Drawing.Point(265, 75);
            this.seShowBefore.Name = "seShowBefore";
            this.seShowBefore.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seShowBefore.Properties.Mask.EditMask = "n0";
            this.seShowBefore.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.seShowBefore.Size = new System.Drawing.Size(54, 20);
            this.seShowBefore.TabIndex = 12;
            // 
            // seMaxHeightRawData
            // 
            this.seMaxHeightRawData.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seMaxHeightRawData.Location = new System.Drawing.Point(267, 25);
            this.seMaxHeightRawData.Name = "seMaxHeightRawData";
            this.seMaxHeightRawData.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seMaxHeightRawData.Properties.Mask.EditMask = "n0";
            this.seMaxHeightRawData.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.seMaxHeightRawData.Size = new System.Drawing.Size(54, 20);
            this.seMaxHeightRawData.TabIndex = 12;
            // 
            // ceShowAfter
            // 
            this.ceShowAfter.Location = new System.Drawing.Point(20, 100);
            this.ceShowAfter.Name = "ceShowAfter";
            this.ceShowAfter.Properties.Caption = "Show characters after expression";
            this.ceShowAfter.Size = new System.Drawing.Size(221, 19);
            this.ceShowAfter.TabIndex = 2;
            // 
            // ceShowContex
            // 
            this.ceShowContex.Location = new System.Drawing.Point(7, 50);
            this.ceShowContex.Name = "ceShowContex";
            this.ceShowContex.Properties.Caption = "Show context of KeyWord";
            this.ceShowContex.Size = new System.Drawing.Size(209, 19);
            this.ceShowContex.TabIndex = 1;
            // 
            // ceShowBefore
            // 
            this.ceShowBefore.Location = new System.Drawing.Point(20, 75);
            this.ceShowBefore.Name = "ceShowBefore";
            this.ceShowBefore.Properties.Caption = "Show characters before expression";
            this.ceShowBefore.Size = new System.Drawing.Size(209, 19);
            this.ceShowBefore.TabIndex = 1;
            // 
            // ceMaxHeightRawData
            // 
            this.ceMaxHeightRawData.Location = new System.Drawing.Point(7, 25);
            this.ceMaxHeightRawData.Name = "ceMaxHeightRawData";
            this.ceMaxHeightRawData.Properties.Caption = "Max height of the rows of DataRow";
            this.ceMaxHeightRawData.Size = new System.Drawing.Size(232, 19);
            this.ceMaxHeightRawData.TabIndex = 0;
            // 
            // seMaxWords
            // 
            this.seMaxWords.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seMaxWords.Location = new System.Drawing.Point(221, 160);
            this.seMaxWords.Name = "seMaxWords";
            this.seMaxWords.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seMaxWords.Properties.Mask.EditMask = "n0";
            this.seMaxWords.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.seMaxWords.Size = new System.Drawing.Size(100, 20);
            this.seMaxWords.TabIndex = 20;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(10, 163);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(169, 13);
            this.labelControl2.TabIndex = 21;
            this.labelControl2.Text = "Max number of words in the group:";
            // 
            // DictionarySettingsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(365, 435);
            this.Controls.Add(this.DictionarySettings);
            this.MinimumSize = new System.Drawing.Size(206, 104);
            this.Name = "DictionarySettingsDialog";
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.DictionarySettingsForm_Load);
            this.Controls.SetChildIndex(this.DictionarySettings, 0);
            this.Controls.SetChildIndex(this.OkButton, 0);
            this.Controls.SetChildIndex(this.CancelButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grLetter)).EndInit();
            this.grLetter.ResumeLayout(false);
            this.grLetter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SeparatorsWordsSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seMinLen.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seMaxLen.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceWordWithNumeric.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grNumber)).EndInit();
            this.grNumber.ResumeLayout(false);
            this.grNumber.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SeparatorsNumericsSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seMinNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seMaxNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceMinNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceMaxNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceZeroStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceAlphanumeric.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DictionarySettings)).EndInit();
            this.DictionarySettings.ResumeLayout(false);
            this.TabWord.ResumeLayout(false);
            this.TabNumeric.ResumeLayout(false);
            this.TabRegexp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grRegexp)).EndInit();
            this.grRegexp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ceSizeRegexp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceUserRegexp.Properties)).EndInit();
            this.TabAttributes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
            this.groupControl4.ResumeLayout(false);
            this.groupControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SeparatorsAttrValuesSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAttrValueLengthMin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAttrValueLengthMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceWordAttrValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceOnlyNumericAttr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            this.groupControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SeparatorsAttributesSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAttrLengthMin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAttrLengthMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceHaveNumericInName.Properties)).EndInit();
            this.TabAlgorithm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcEqualNumberAlgorithm)).EndInit();
            this.gcEqualNumberAlgorithm.ResumeLayout(false);
            this.gcEqualNumberAlgorithm.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seSoundexN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceSoundexN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seNumericExpression.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seJaroWinklerN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceJaroWinklerN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceNumericExpression.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceAttrributeName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceNumericMatch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grEqualTextAlgorithm)).EndInit();
            this.grEqualTextAlgorithm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ceMetaphone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seLevenstein.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLevenstein.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seJaroWinkler.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cePorter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceJaroWinkler.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceSoundex.Properties)).EndInit();
            this.TabShowResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.seEditAfter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seEditBefore.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceEditAfter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceEditKeyWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceEditBefore.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seShowAfter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seShowBefore.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seMaxHeightRawData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceShowAfter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceShowContex.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceShowBefore.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceMaxHeightRawData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seMaxWords.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
