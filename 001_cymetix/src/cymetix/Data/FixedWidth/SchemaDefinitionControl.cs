/*
 * Runs an editor where the user picks a text file, previews its first lines and defines a
 * fixed-width schema: field names, types and widths, plus an optional delimiter between fields.
 * Browsing creates a FixedWidthFile and subscribes to its detection callbacks. showAndAnalyzeFile
 * is the central refresh: it reads ignored plus preview lines into the rich text box, pushes the
 * on-screen settings into the file object, colours every field span, and rebuilds and sizes the
 * preview grid. Edits in the fields grid, the delimiter choice, the ignore spin box, the header
 * check box and column resizing in the preview grid all end in that same refresh. fixedFontWidth
 * links preview column pixels to field character counts in both directions, and schemas are saved
 * to and loaded from .ini files through the file object.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

using cymetix.XtraGridHelper;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using gardelio;
using BrivoRia.Core.Entities.Data;
using DevExpress.XtraBars;

namespace cymetix.Data.FixedWidth
{
    /// <summary>
    /// SchemaDefinitionControl is UserControl used to define fixed width schema.
    /// It should be used for defining FixedWidthSchama property.
    /// </summary>
    /// 
    public class SchemaDefinitionControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Rebuilt by higlightText on every refresh and bound to the preview grid, so a value set
        /// through the property lasts only until the next refresh.
        /// </summary>
        private TopRowsPreview topRowsPreview;
        /// <summary>
        /// Pixels per character, used in both directions between field width and preview column
        /// width: 10 characters become Convert.ToInt32(10 * 7.6) = 76 px, and a 76 px column
        /// converts back to 10 characters.
        /// </summary>
        private float fixedFontWidth = 7.6F;
        /// <summary>
        /// The font used to identify properly fixed width positions in text area
        /// </summary>
        private readonly Font fixedFont;

        /// <summary>
        /// Null until a file is browsed or the property is set; addField and the save and load
        /// handlers return early when it is null.
        /// </summary>
        private FixedWidthFile fixedWidthFile;


        /// <summary>
        /// SchemaDefinitionControl constructor
        /// </summary>
        /// 
        public SchemaDefinitionControl()
        {
            InitializeComponent();

            // A monospaced font gives every character the same width, which the pixel-to-character
            // conversion through fixedFontWidth depends on.
            fixedFont = new Font("Courier New", 8.5F);
            MiscRoutines.SetGridFont(dataGridView, fixedFont);
        }


        /// <summary>
        /// Gets or sets the preview of the top rows
        /// </summary>
        public TopRowsPreview TopRowsPreview
        {
            get { return topRowsPreview; }
            set { topRowsPreview = value; }
        }


        /// <summary>
        /// Setting a non-null value rebuilds the fields grid from its field list; setting null only
        /// clears the field. Event subscriptions are made by the browse handler, not here.
        /// </summary>
        public FixedWidthFile FixedWidthFile
        {
            get
            {
                return fixedWidthFile;
            }
            set
            {
                fixedWidthFile = value;
                if (fixedWidthFile != null)
                {
                    initFieldsGrid();
                }
            }
        }

        /// <summary>
        /// returns the filename
        /// </summary>
        public string FileName
        {
            get
            {
                // Trimmed so stray spaces around a typed path don't make File.Exists fail.
                return fileNameTextEdit.Text.Trim();
            }
        }

        /// <summary>
        /// Gets/Sets number of lines to ignore before identifyning the data for analysis
        /// </summary>
        private int noOfLinesToIgnore
        {
            get
            {
                // The spin box uses the N00 mask with IsFloatValue off, so its decimal value is a
                // whole number before conversion.
                return Convert.ToInt32(ignoreLinesSpinEdit.Value);
            }
            set
            {
                // Assigning only on a real change, together with the focus check in
                // ignoreLinesSpinEdit_ValueChanged, keeps programmatic updates from starting
                // another analysis.
                if (ignoreLinesSpinEdit.Value != value)
                {
                    ignoreLinesSpinEdit.Value = value;
                }
            }
        }

        /// <summary>
        /// Number of rows to preview parsed according to the defined schema
        /// </summary>
        private int noOfTopRowsToPreview
        {
            get
            {
                return Convert.ToInt32(previewLinesSpinEdit.Value);
            }
        }

        /// <summary>
        /// Property indicating if the first row contains the column names
        /// </summary>
        private bool firtsRowContainsColumnNames
        {
            get
            {
                return firtsRowContainsColumnNamesCheckEdit.Checked;
            }
        }

        /// <summary>
        /// Returns the width of the delimiter
        /// </summary>
        private int columnsDelimiterWidth
        {
            get
            {
                // Zero when None is selected, and also when Other is selected with an empty text
                // box.
                return columnsDelimiter.Length;
            }
        }
       
        /// <summary>
        /// Gets or sets the columns delimiter
        /// </summary>
        private string columnsDelimiter
        {
            get
            {
                string colDelim = "";
                // The enum order matches the order of the radio items added in
                // InitializeComponent, so a SelectedIndex casts straight to the matching choice;
                // an index outside the enum matches no case and yields an empty delimiter.
                switch ((Delimiters)delimiterRadioGroup.SelectedIndex)
                {
                    case Delimiters.None:
                        colDelim = "";
                        break;
                    case Delimiters.Tab:
                        colDelim = "\t";
                        break;
                    case Delimiters.Semicolon:
                        colDelim = ";";
                        break;
                    case Delimiters.Comma:
                        colDelim = ",";
                        break;
                    case Delimiters.Space:
                        colDelim = " ";
                        break;
                    case Delimiters.Other:
                        // The text box has MaxLength 1, so a typed Other delimiter is at most one
                        // character.
                        colDelim = delimiterTextEdit.Text;
                        break;
                }
                return colDelim;
            }
            set
            {
                // Comparing with the current getter result skips all work when the UI already
                // shows this delimiter.
                if (columnsDelimiter != value)
                {
                    if (value == "")
                    {
                        setRadioGroupSelectedConditionally((int)Delimiters.None);
                    }
                    else
                        if (value == "\t")
                        {
                            setRadioGroupSelectedConditionally((int)Delimiters.Tab);
                        }
                        else
                            if (value == ";")
                            {
                                setRadioGroupSelectedConditionally((int)Delimiters.Semicolon);
                            }
                            else
                                if (value == ",")
                                {
                                    setRadioGroupSelectedConditionally((int)Delimiters.Comma);
                                }
                                else
                                    if (value == " ")
                                    {
                                        setRadioGroupSelectedConditionally((int)Delimiters.Space);
                                    }
                                    else
                                    {
                                        // Every value not matched above, including one longer than
                                        // a character, is shown as Other with the text box
                                        // revealed.
                                        setRadioGroupSelectedConditionally((int)Delimiters.Other);
                                        delimiterTextEdit.Visible = true;
                                        if (delimiterTextEdit.Text != value)
                                        {
                                            delimiterTextEdit.Text = value;
                                        }
                                    }
                }
            }
        }

        /// <summary>
        /// Helper that sets the SelectedIndex property if it doesn't have it already
        /// </summary>
        /// <param name="selectedIndex">The index to fix</param>
        private void setRadioGroupSelectedConditionally(int selectedIndex)
        {
            // Setting SelectedIndex only when it differs avoids an extra SelectedIndexChanged
            // event.
            if (delimiterRadioGroup.SelectedIndex != selectedIndex)
            {
                delimiterRadioGroup.SelectedIndex = selectedIndex;
            }
        }

        /// <summary>
        /// Callback method, is called upon determining fields
        /// </summary>
        private void onFieldsDetermined()
        {
            // Subscribed by the browse handler, so the fields grid is rebuilt whenever the file
            // object reports a new field set.
            initFieldsGrid();
        }

        /// <summary>
        /// Callback method, called upon determining first x fields which are dimensioned to the determined delimiter 
        /// </summary>
        private void onColumnsDelimiterChanged()
        {
            // Mirrors the file object's delimiter into the radio group; the radio group doesn't
            // have focus here, so its change handler won't start another analysis.
            this.columnsDelimiter = FixedWidthFile.FixedWidthFields.ColumnsDelimiter;
        }

        /// <summary>
        /// Callback method called upon detection that number of lines to ignore have changed
        /// </summary>
        private void onIgnoredLinesChanged()
        {
            // Mirrors the file object's ignored-line count into the spin box without starting
            // another analysis.
            this.noOfLinesToIgnore = FixedWidthFile.NoOfLinesToIgnore;
        }

        /// <summary>
        /// Initializes fields grid with the detected or set schema
        /// </summary>
        private void initFieldsGrid()
        {
            //populates grid
            fieldsGridView.Columns.Clear();
            // Columns are cleared first so the grid builds its columns from the new data source
            // rather than keeping old ones.
            fieldsGridControl.DataSource = new VirtualListDynamic(fixedWidthFile.FixedWidthFields);
            // Column 1 gets the type combo and column 2 a spin editor, so these indexes depend on
            // the column order VirtualListDynamic produces for the field list.
            populateCombos();
            MiscRoutines.SetColumnAsSpinEdit(fieldsGridView, 2, false);
        }

        /// <summary>
        /// Invokes load file dialog
        /// </summary>
        /// <returns>The filename</returns>
        private string browse()
        {
            //let's browse
            string fileName = "";
            // Cancelling returns an empty string, which the browse handler writes into the file
            // name box.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.RestoreDirectory = false;
            // The start folder is the last data folder remembered under SourceDb.CSV,
            // which the schema save and load dialogs share.
            openFileDialog.InitialDirectory = App.Paths.GetLastVisitedPath(App.Paths.VisitedPathKind.Data, SourceDb.CSV);
            openFileDialog.Multiselect = false;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                fileName = openFileDialog.FileName;
                // The remembered folder is updated only after OK, from the chosen file's
                // directory.
                App.Paths.SetLastVisitedPath(Path.GetDirectoryName(openFileDialog.FileName), App.Paths.VisitedPathKind.Data, SourceDb.CSV);
            }

            return fileName;
        }

        /// <summary>
        /// Reads the head lines from the given source and displays then in the inputRichTextBox
        /// It also calls other necessary methods for identifying delimiters, length of record......
        /// </summary>
        private void showAndAnalyzeFile()
        {
            // The path is taken from the text box, so a path the user typed that does not exist
            // leaves everything unchanged.
            if (File.Exists(FileName))
            {
                //Wait cursor
                Cursor cursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                //gets the top lines
                int linesToUse = noOfLinesToIgnore + noOfTopRowsToPreview;
                StringBuilder stringBuilder = new StringBuilder();
                int currentFilePos = 0;
                //Read schema data
                bool eof;
                // A line returned together with eof = true is not appended, so only complete reads
                // reach the text box.
                string line = fixedWidthFile.ReadFirstLine(out eof);
                currentFilePos += line.Length;
                int currLine = 1;

                if (!eof) stringBuilder.AppendLine(line);

                // currLine counts the lines already read; with linesToUse = 3 the loop makes two
                // more ReadLine calls after the first line, unless the file ends sooner.
                while (!eof && currLine < linesToUse)
                {
                    line = fixedWidthFile.ReadLine(out eof);
                    currentFilePos += line.Length;
                    if (!eof) stringBuilder.AppendLine(line);
                    currLine++;
                }

                // Each line of this text becomes one text box line, which higlightText locates by
                // index through GetFirstCharIndexFromLine.
                inputRichTextBox.Text = stringBuilder.ToString();

                // Order matters: settings must reach the file object before the preview is built,
                // and the preview grid's columns must exist before setColumnsWidth sizes them.
                analyzeFile();

                higlightText();

                setColumnsWidth();

                Cursor.Current = cursor;
            }
        }

        /// <summary>
        /// It determines FiledDelimiter, Record lenth and Field lenghts
        /// </summary>
        private void analyzeFile()
        {
            // Copies the ignore count and the header flag from the controls into the file object,
            // which then holds the settings the preview is built from.
            fixedWidthFile.NoOfLinesToIgnore = noOfLinesToIgnore;
            fixedWidthFile.FirstLineContainsFieldNames = firtsRowContainsColumnNames;
            // Shows the record length the file object reports at this point, before the delimiter
            // below is pushed.
            recordLengthTextEdit.Text = fixedWidthFile.FixedWidthFields.MeasuredRecordLength.ToString();
            // Clearing the columns lets the preview grid build new ones from the TopRowsPreview
            // bound in higlightText.
            dataGridView.Columns.Clear();
            fixedWidthFile.FixedWidthFields.ColumnsDelimiter = columnsDelimiter;
        }

        /// <summary>
        /// This method is called after higlight in order to preset columns' width properly
        /// </summary>
        private void setColumnsWidth()
        {
            // The width handler is detached while widths are set in code; otherwise each
            // assignment would write back into the field widths and start showAndAnalyzeFile again
            // from inside this loop.
            dataGridView.ColumnWidthChanged -= new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.dataGridView_ColumnWidthChanged);
            for (int i = 0; i < dataGridView.Columns.Count; i++)
            {
                // Preview column i is assumed to be field i; a 10-character field gets
                // Convert.ToInt32(76.0) = 76 px.
                dataGridView.Columns[i].Width = Convert.ToInt32(fixedWidthFile.FixedWidthFields[i].Width * fixedFontWidth);
            }
            dataGridView.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.dataGridView_ColumnWidthChanged);
        }

        /// <summary>
        /// Highlights columns on the inputRichTextBox
        /// </summary>
        private void higlightText()
        {
            //the preview of the parsed top rows
            topRowsPreview = new TopRowsPreview(fixedWidthFile, inputRichTextBox.Lines.Length);
            // The preview grid is bound to the rows parsed with the current schema, one per line
            // of text in the box.
            dataGridControl.DataSource = new VirtualListDynamic(topRowsPreview);

            //resets the inputRichTextBox
            inputRichTextBox.SelectionStart = 0;

            //adds a white highlight above the ignored lines
            int pos = inputRichTextBox.GetFirstCharIndexFromLine(noOfLinesToIgnore);
            // GetFirstCharIndexFromLine returns -1 for a line past the end of the text; otherwise
            // pos is the length of the ignored block, so with 0 ignored lines the selection is
            // empty.
            if (pos >= 0)
            {
                inputRichTextBox.SelectionLength = pos;
                inputRichTextBox.SelectionBackColor = Color.White;
                inputRichTextBox.SelectionColor = Color.Black;
            }

            // Record i sits on text line i + noOfLinesToIgnore, and rows with no such line are
            // skipped.
            for (int i = 0; i < topRowsPreview.RecordCount; i++)
            {
                if ((pos = inputRichTextBox.GetFirstCharIndexFromLine(i + noOfLinesToIgnore)) >= 0)
                {
                    inputRichTextBox.SelectionStart = pos;

                    //highlights
                    for (int j = 0; j < fixedWidthFile.FixedWidthFields.Count; j++)
                    {
                        FixedWidthField f = fixedWidthFile.FixedWidthFields[j];
                        //adjust selection start
                        if (j > 0)
                        {
                            // Steps past the delimiter that separates this field from the previous
                            // one; with the None delimiter the step is 0.
                            inputRichTextBox.SelectionStart += fixedWidthFile.FixedWidthFields.ColumnsDelimiter.Length;
                        }
                        inputRichTextBox.SelectionLength = f.Width;
                        // Alternating orange and yellow keeps neighbouring fields apart; with ";"
                        // and widths 3 and 5 on "abc;defgh", "abc" is orange, ";" dark blue and
                        // "defgh" yellow.
                        if (j % 2 == 0)
                        {
                            inputRichTextBox.SelectionBackColor = Color.Orange;
                        }
                        else
                        {
                            inputRichTextBox.SelectionBackColor = Color.Yellow;
                        }

                        // No delimiter is marked after the last field, because nothing follows it
                        // in the record.
                        if (j < fixedWidthFile.FixedWidthFields.Count - 1)
                        {
                            //adjust selection start for the field length
                            inputRichTextBox.SelectionStart += f.Width;
                            inputRichTextBox.SelectionLength = fixedWidthFile.FixedWidthFields.ColumnsDelimiter.Length;
                            inputRichTextBox.SelectionBackColor = Color.DarkBlue;
                            inputRichTextBox.SelectionColor = Color.White;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// adds a field to FixedWidthFields
        /// </summary>
        private void addField()
        {
            if (fixedWidthFile == null)
            {
                return;
            }
            // A new field starts as a 30-character string named "new field", appended at the end
            // of the list.
            fixedWidthFile.FixedWidthFields.Add("new field", typeof(string), 30);
            // The grid wraps the live field list, so it must be told to re-read after the list
            // changes.
            fieldsGridView.RefreshData();
        }

        /// <summary>
        /// Removes the given field from FixedWidthFields
        /// </summary>
        /// <param name="index"></param>
        private void removeField(int index)
        {
            // The focused row handle is used directly as the list index; sorting is disabled on
            // this grid, so the displayed order matches the list order.
            fixedWidthFile.FixedWidthFields.RemoveAt(index);
            fieldsGridView.RefreshData();
        }


        /// <summary>
        /// Adds to the Type combo items the supported types
        /// </summary>
        private void populateCombos()
        {
            // A new combo editor is created and registered on each rebuild, because initFieldsGrid
            // cleared the columns that held the previous one.
            RepositoryItemComboBox typesItemComboBox = new RepositoryItemComboBox();
            fieldsGridControl.RepositoryItems.Add(typesItemComboBox);
            fieldsGridView.Columns[1].ColumnEdit = typesItemComboBox;

            //populates the control with supported types
            typesItemComboBox.Items.Add(FixedWidthFields.TypeToShortString(typeof(bool)));
            typesItemComboBox.Items.Add(FixedWidthFields.TypeToShortString(typeof(byte)));
            typesItemComboBox.Items.Add(FixedWidthFields.TypeToShortString(typeof(short)));
            typesItemComboBox.Items.Add(FixedWidthFields.TypeToShortString(typeof(int)));
            typesItemComboBox.Items.Add(FixedWidthFields.TypeToShortString(typeof(long)));
            typesItemComboBox.Items.Add(FixedWidthFields.TypeToShortString(typeof(double)));
            typesItemComboBox.Items.Add(FixedWidthFields.TypeToShortString(typeof(float)));
            typesItemComboBox.Items.Add(FixedWidthFields.TypeToShortString(typeof(decimal)));
            typesItemComboBox.Items.Add(FixedWidthFields.TypeToShortString(typeof(string)));
            typesItemComboBox.Items.Add(FixedWidthFields.TypeToShortString(typeof(DateTime)));
        }

        #region Delimiters enumeration
        /// <summary>
        /// Delimiters enumeration that is mapped to the user interface
        /// </summary>
        private enum Delimiters
        {
            /// <summary>
            /// Must stay in the same order as the radio items, since SelectedIndex is cast to this
            /// enum.
            /// </summary>
            None,
            Tab,
            Semicolon,
            Comma,
            Space,
            Other
        }
        #endregion


        #region Events
        #region Buttons clicked
        private void browseSimpleButton_Click(object sender, EventArgs e)
        {
            // Written even when the dialog is cancelled, which leaves an empty path and skips the
            // block below.
            fileNameTextEdit.Text = browse();
            //test if file exists
            if (File.Exists(this.FileName))
            {
                //dispose the FixedWidthFile, just in case it's already instantiated
                if (fixedWidthFile != null)
                {
                    // The previous file object is disposed before a new one replaces it.
                    fixedWidthFile.Dispose();
                }

                //reset the schema
                this.FixedWidthFile = new FixedWidthFile(this.FileName, false, false);

                //let's assing the special handler methods to the events that raise as we identify information in the file
                fixedWidthFile.OnFieldsDetermined += new FixedWidthFile.FieldsDeterminedDelegate(onFieldsDetermined);
                fixedWidthFile.OnIgnoredLinesChanged += new FixedWidthFile.IgnoredLinesChangedDelegate(onIgnoredLinesChanged);
                fixedWidthFile.OnColumnsDelimiterChanged += new FixedWidthFile.ColumnsDelimiterChangedDelegate(onColumnsDelimiterChanged);

                // The callbacks are attached before analysis starts, so detection during
                // showAndAnalyzeFile can update the grid, the delimiter and the ignore count.
                showAndAnalyzeFile();
            }
        }

        private void addSimpleButton_Click(object sender, EventArgs e)
        {
            addField();
            // Reanalysis makes the new field appear in the highlighting and the preview grid at
            // once.
            showAndAnalyzeFile();
        }

        private void moveUpSimpleButton_Click(object sender, EventArgs e)
        {
            // int.MinValue is the grid's invalid row handle, meaning no row is focused.
            if (fieldsGridView.FocusedRowHandle != int.MinValue)
            {
                fixedWidthFile.FixedWidthFields.MoveUp(fieldsGridView.FocusedRowHandle);
                fieldsGridView.RefreshData();
                // Focus follows the moved row to its new position.
                fieldsGridView.FocusedRowHandle = fieldsGridView.FocusedRowHandle - 1;
                showAndAnalyzeFile();
            }
        }

        private void moveDownSimpleButton_Click(object sender, EventArgs e)
        {
            if (fieldsGridView.FocusedRowHandle != int.MinValue)
            {
                fixedWidthFile.FixedWidthFields.MoveDown(fieldsGridView.FocusedRowHandle);
                fieldsGridView.RefreshData();
                fieldsGridView.FocusedRowHandle = fieldsGridView.FocusedRowHandle + 1;
                showAndAnalyzeFile();
            }
        }

        private void removeSimpleButton_Click(object sender, EventArgs e)
        {
            // The user confirms before anything is removed; a missing row focus is checked only
            // after confirmation.
            if (XtraMessageBox.Show("Do you want to remove a field?", "Remove field", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                if (fieldsGridView.FocusedRowHandle != int.MinValue)
                {
                    removeField(fieldsGridView.FocusedRowHandle);
                    showAndAnalyzeFile();
                }
            }
        }
        #endregion



        /// <summary>
        /// Calls the detect fixedWidthFile schema whenever the NoOfLinesToIgnore is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ignoreLinesSpinEdit_ValueChanged(object sender, EventArgs e)
        {
            // Only a change made while the spin box has focus reanalyzes; values set from code,
            // such as after loading a schema, don't recurse.
            if (ignoreLinesSpinEdit.ContainsFocus)
            {
                showAndAnalyzeFile();
            }
        }

        /// <summary>
        /// Updates properly the FixedWidthFields while updating the grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fieldsGridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // The grid's row handle is mapped to the list index, and the column handle selects
            // which field property SetData writes.
            int rowHandle = fieldsGridView.GetDataSourceRowIndex(e.RowHandle);
            fixedWidthFile.FixedWidthFields.SetData(e.Value, rowHandle, e.Column.ColumnHandle);
            MiscRoutines.RefreshDataExceptFocusedRow(fieldsGridView);
            // CellValueChanging fires while the cell is being edited, so the schema and preview
            // follow each edit before the cell is left.
            showAndAnalyzeFile();
        }

        /// <summary>
        /// Calls showAndAnalyzeFile if user changes th delimiter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void delimiterRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The focus check ignores changes made by the columnsDelimiter setter.
            if (delimiterRadioGroup.ContainsFocus)
            {
                //loads default delimiter
                switch ((Delimiters)delimiterRadioGroup.SelectedIndex)
                {
                    case Delimiters.Tab:
                    case Delimiters.Semicolon:
                    case Delimiters.Comma:
                    case Delimiters.Space:
                        // Picking None matches no case here and leaves the text box's visibility
                        // as it was.
                        delimiterTextEdit.Visible = false;
                        break;
                    case Delimiters.Other:
                        delimiterTextEdit.Visible = true;
                        break;
                }
                showAndAnalyzeFile();
            }
        }

        /// <summary>
        /// Saves schema to a file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Saving and loading both need a file object, so a data file must be browsed first.
            if (fixedWidthFile != null)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Schema files | *.ini";
                saveFileDialog.DefaultExt = ".ini";
                saveFileDialog.OverwritePrompt = true;
                saveFileDialog.CheckFileExists = false;
                saveFileDialog.AddExtension = true;
                saveFileDialog.InitialDirectory = App.Paths.GetLastVisitedPath(App.Paths.VisitedPathKind.Data, SourceDb.CSV);

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The file object writes its own header settings to the chosen .ini path.
                    fixedWidthFile.SaveHeader(saveFileDialog.FileName);
                    App.Paths.SetLastVisitedPath(Path.GetDirectoryName(saveFileDialog.FileName), App.Paths.VisitedPathKind.Data, SourceDb.CSV);
                }
            }
        }

        /// <summary>
        /// Loads schema from a firle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void loadBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (fixedWidthFile != null)
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "Schema files | *.ini";
                openFileDialog.DefaultExt = ".ini";
                openFileDialog.RestoreDirectory = false;
                openFileDialog.InitialDirectory = App.Paths.GetLastVisitedPath(App.Paths.VisitedPathKind.Data, SourceDb.CSV);
                openFileDialog.Multiselect = false;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    fixedWidthFile.LoadHeader(openFileDialog.FileName);
                    //refresh the controls
                    noOfLinesToIgnore = fixedWidthFile.NoOfLinesToIgnore;
                    this.columnsDelimiter = fixedWidthFile.FixedWidthFields.ColumnsDelimiter;
                    initFieldsGrid();
                    showAndAnalyzeFile();
                    //saves also last visited path 
                    App.Paths.SetLastVisitedPath(Path.GetDirectoryName(openFileDialog.FileName), App.Paths.VisitedPathKind.Data, SourceDb.CSV);
                }
            }
        }

        private void delimiterTextEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // The focus check ignores text set by the columnsDelimiter setter.
            if (delimiterTextEdit.Focused)
            {
                columnsDelimiter = delimiterTextEdit.Text;
                showAndAnalyzeFile();
            }
        }

        private void dataGridView_ColumnWidthChanged(object sender, DevExpress.XtraGrid.Views.Base.ColumnEventArgs e)
        {
            // Pixels convert back to characters and snap: an 80 px column gives 80 / 7.6 = 10.53,
            // stored as 11, and the next setColumnsWidth resizes the column to
            // Convert.ToInt32(83.6) = 84 px.
            fixedWidthFile.FixedWidthFields[e.Column.AbsoluteIndex].Width = Convert.ToInt32(e.Column.Width / fixedFontWidth);
            fieldsGridView.RefreshData();
            // Reanalysis re-highlights the text with the new width and calls setColumnsWidth,
            // which snaps every column to a whole number of characters.
            showAndAnalyzeFile();
        }

        private void inputMemoEdit_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Unlike the other handlers this one has no focus check, so any change of the check box
        /// reanalyzes the file.
        /// </summary>
        private void firtsRowContainsColumnNamesCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            showAndAnalyzeFile();
        }
        #endregion

        #region Windows Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer-created components when called from Dispose() rather than from
            // a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private PanelControl fieldsPanelControl;
        private PanelControl generalPanelControl;
        private PanelControl previewPanelControl;
        private GridControl fieldsGridControl;
        private GridView fieldsGridView;
        private PanelControl buttonsPanelControl;
        private SplitterControl splitterControl1;
        private GroupControl fieldsGroupControl;
        private TextEdit fileNameTextEdit;
        private SimpleButton browseSimpleButton;
        private LabelControl labelControl1;
        /// <summary>
        /// Starts at 0 ignored lines; the preview spin box starts at 100 lines.
        /// </summary>
        private SpinEdit ignoreLinesSpinEdit;
        private LabelControl labelControl4;
        private SplitterControl splitterControl2;
        private GroupControl previewGroupControl;
        private PanelControl panelControl1;
        private GridControl dataGridControl;
        /// <summary>
        /// The preview grid has ColumnAutoWidth off so widths set from field sizes stay as set; its
        /// ColumnWidthChanged handler is wired in InitializeComponent and detached only inside
        /// setColumnsWidth.
        /// </summary>
        private GridView dataGridView;
        private LabelControl labelControl3;
        private SpinEdit previewLinesSpinEdit;
        private LabelControl labelControl5;
        private SimpleButton addSimpleButton;
        private SimpleButton moveDownSimpleButton;
        private SimpleButton moveUpSimpleButton;
        private SimpleButton removeSimpleButton;
        private DevExpress.XtraBars.BarManager barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private Bar bar1;
        private BarButtonItem loadBarButtonItem;
        private BarButtonItem saveBarButtonItem;
        private TextEdit recordLengthTextEdit;
        private LabelControl labelControl6;
        private GroupControl deleimiterGroupControl;
        private RadioGroup delimiterRadioGroup;
        /// <summary>
        /// Limited to one character and hidden until Other is chosen or an unrecognised delimiter
        /// is loaded.
        /// </summary>
        private TextEdit delimiterTextEdit;
        /// <summary>
        /// WordWrap is off so every file line stays one text box line, which the line-based
        /// highlighting depends on.
        /// </summary>
        private RichTextBox inputRichTextBox;
        private CheckEdit firtsRowContainsColumnNamesCheckEdit;


        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SchemaDefinitionControl));
            this.fieldsPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.fieldsGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.fieldsGridControl = new DevExpress.XtraGrid.GridControl();
            this.fieldsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.buttonsPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.moveDownSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.moveUpSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.removeSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.addSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.generalPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.firtsRowContainsColumnNamesCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.deleimiterGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.delimiterRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.delimiterTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.recordLengthTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.browseSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.fileNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.previewPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.dataGridControl = new DevExpress.XtraGrid.GridControl();
            this.dataGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.splitterControl2 = new DevExpress.XtraEditors.SplitterControl();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.ignoreLinesSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.previewGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.inputRichTextBox = new System.Windows.Forms.RichTextBox();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.previewLinesSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.saveBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.loadBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.fieldsPanelControl)).BeginInit();
            this.fieldsPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fieldsGroupControl)).BeginInit();
            this.fieldsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fieldsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fieldsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonsPanelControl)).BeginInit();
            this.buttonsPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.generalPanelControl)).BeginInit();
            this.generalPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.firtsRowContainsColumnNamesCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleimiterGroupControl)).BeginInit();
            this.deleimiterGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.delimiterRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.delimiterTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recordLengthTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.previewPanelControl)).BeginInit();
            this.previewPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ignoreLinesSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.previewGroupControl)).BeginInit();
            this.previewGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.previewLinesSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            this.SuspendLayout();
            // 
            // fieldsPanelControl
            // 
            this.fieldsPanelControl.Controls.Add(this.fieldsGroupControl);
            this.fieldsPanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.fieldsPanelControl.Location = new System.Drawing.Point(0, 26);
            this.fieldsPanelControl.Name = "fieldsPanelControl";
            this.fieldsPanelControl.Size = new System.Drawing.Size(831, 251);
            this.fieldsPanelControl.TabIndex = 0;
            // 
            // fieldsGroupControl
            // 
            this.fieldsGroupControl.Controls.Add(this.fieldsGridControl);
            this.fieldsGroupControl.Controls.Add(this.buttonsPanelControl);
            this.fieldsGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fieldsGroupControl.Location = new System.Drawing.Point(2, 2);
            this.fieldsGroupControl.Name = "fieldsGroupControl";
            this.fieldsGroupControl.Size = new System.Drawing.Size(827, 247);
            this.fieldsGroupControl.TabIndex = 2;
            this.fieldsGroupControl.Text = "Fields";
            // 
            // fieldsGridControl
            // 
            this.fieldsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fieldsGridControl.Location = new System.Drawing.Point(2, 20);
            this.fieldsGridControl.MainView = this.fieldsGridView;
            this.fieldsGridControl.Name = "fieldsGridControl";
            this.fieldsGridControl.Size = new System.Drawing.Size(779, 225);
            this.fieldsGridControl.TabIndex = 1;
            this.fieldsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.fieldsGridView});
            // 
            // fieldsGridView
            // 
            this.fieldsGridView.GridControl = this.fieldsGridControl;
            this.fieldsGridView.Name = "fieldsGridView";
            this.fieldsGridView.OptionsCustomization.AllowSort = false;
            this.fieldsGridView.OptionsView.ShowGroupPanel = false;
            this.fieldsGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.fieldsGridView_CellValueChanging);
            // 
            // buttonsPanelControl
            // 
            this.buttonsPanelControl.Controls.Add(this.moveDownSimpleButton);
            this.buttonsPanelControl.Controls.Add(this.moveUpSimpleButton);
            this.buttonsPanelControl.Controls.Add(this.removeSimpleButton);
            this.buttonsPanelControl.Controls.Add(this.addSimpleButton);
            this.buttonsPanelControl.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonsPanelControl.Location = new System.Drawing.Point(781, 20);
            this.buttonsPanelControl.Name = "buttonsPanelControl";
            this.buttonsPanelControl.Size = new System.Drawing.Size(44, 225);
            this.buttonsPanelControl.TabIndex = 0;
            // 
            // moveDownSimpleButton
            // 
            this.moveDownSimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("moveDownSimpleButton.Image")));
            this.moveDownSimpleButton.Location = new System.Drawing.Point(10, 125);
            this.moveDownSimpleButton.Name = "moveDownSimpleButton";
            this.moveDownSimpleButton.Size = new System.Drawing.Size(26, 26);
            this.moveDownSimpleButton.TabIndex = 0;
            this.moveDownSimpleButton.Text = "simpleButton1";
            this.moveDownSimpleButton.Click += new System.EventHandler(this.moveDownSimpleButton_Click);
            // 
            // moveUpSimpleButton
            // 
            this.moveUpSimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("moveUpSimpleButton.Image")));
            this.moveUpSimpleButton.Location = new System.Drawing.Point(10, 87);
            this.moveUpSimpleButton.Name = "moveUpSimpleButton";
            this.moveUpSimpleButton.Size = new System.Drawing.Size(26, 26);
            this.moveUpSimpleButton.TabIndex = 0;
            this.moveUpSimpleButton.Text = "simpleButton1";
            this.moveUpSimpleButton.Click += new System.EventHandler(this.moveUpSimpleButton_Click);
            // 
            // removeSimpleButton
            // 
            this.removeSimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("removeSimpleButton.Image")));
            this.removeSimpleButton.Location = new System.Drawing.Point(10, 49);
            this.removeSimpleButton.Name = "removeSimpleButton";
            this.removeSimpleButton.Size = new System.Drawing.Size(26, 26);
            this.removeSimpleButton.TabIndex = 0;
            this.removeSimpleButton.Text = "simpleButton1";
            this.removeSimpleButton.Click += new System.EventHandler(this.removeSimpleButton_Click);
            // 
            // addSimpleButton
            // 
            this.addSimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("addSimpleButton.Image")));
            this.addSimpleButton.Location = new System.Drawing.Point(10, 11);
            this.addSimpleButton.Name = "addSimpleButton";
            this.addSimpleButton.Size = new System.Drawing.Size(26, 26);
            this.addSimpleButton.TabIndex = 0;
            this.addSimpleButton.Text = "simpleButton1";
            this.addSimpleButton.Click += new System.EventHandler(this.addSimpleButton_Click);
            // 
            // generalPanelControl
            // 
            this.generalPanelControl.Controls.Add(this.firtsRowContainsColumnNamesCheckEdit);
            this.generalPanelControl.Controls.Add(this.deleimiterGroupControl);
            this.generalPanelControl.Controls.Add(this.recordLengthTextEdit);
            this.generalPanelControl.Controls.Add(this.browseSimpleButton);
            this.generalPanelControl.Controls.Add(this.labelControl6);
            this.generalPanelControl.Controls.Add(this.labelControl1);
            this.generalPanelControl.Controls.Add(this.fileNameTextEdit);
            this.generalPanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.generalPanelControl.Location = new System.Drawing.Point(0, 283);
            this.generalPanelControl.Name = "generalPanelControl";
            this.generalPanelControl.Size = new System.Drawing.Size(831, 67);
            this.generalPanelControl.TabIndex = 0;
            // 
            // firtsRowContainsColumnNamesCheckEdit
            // 
            this.firtsRowContainsColumnNamesCheckEdit.Location = new System.Drawing.Point(292, 42);
            this.firtsRowContainsColumnNamesCheckEdit.Name = "firtsRowContainsColumnNamesCheckEdit";
            this.firtsRowContainsColumnNamesCheckEdit.Properties.Caption = "First row contains column names";
            this.firtsRowContainsColumnNamesCheckEdit.Size = new System.Drawing.Size(335, 19);
            this.firtsRowContainsColumnNamesCheckEdit.TabIndex = 8;
            this.firtsRowContainsColumnNamesCheckEdit.CheckedChanged += new System.EventHandler(this.firtsRowContainsColumnNamesCheckEdit_CheckedChanged);
            // 
            // deleimiterGroupControl
            // 
            this.deleimiterGroupControl.Controls.Add(this.delimiterRadioGroup);
            this.deleimiterGroupControl.Controls.Add(this.delimiterTextEdit);
            this.deleimiterGroupControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.deleimiterGroupControl.Location = new System.Drawing.Point(2, 2);
            this.deleimiterGroupControl.Name = "deleimiterGroupControl";
            this.deleimiterGroupControl.Size = new System.Drawing.Size(269, 63);
            this.deleimiterGroupControl.TabIndex = 7;
            this.deleimiterGroupControl.Text = "Choose the delimiter that separates your fields:";
            // 
            // delimiterRadioGroup
            // 
            this.delimiterRadioGroup.Dock = System.Windows.Forms.DockStyle.Left;
            this.delimiterRadioGroup.EditValue = true;
            this.delimiterRadioGroup.Location = new System.Drawing.Point(2, 20);
            this.delimiterRadioGroup.Name = "delimiterRadioGroup";
            this.delimiterRadioGroup.Properties.Columns = 3;
            this.delimiterRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "None"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Tab"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Semicolon"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Comma"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Space"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Other")});
            this.delimiterRadioGroup.Size = new System.Drawing.Size(229, 41);
            this.delimiterRadioGroup.TabIndex = 7;
            this.delimiterRadioGroup.SelectedIndexChanged += new System.EventHandler(this.delimiterRadioGroup_SelectedIndexChanged);
            // 
            // delimiterTextEdit
            // 
            this.delimiterTextEdit.Location = new System.Drawing.Point(239, 37);
            this.delimiterTextEdit.Name = "delimiterTextEdit";
            this.delimiterTextEdit.Properties.MaxLength = 1;
            this.delimiterTextEdit.Size = new System.Drawing.Size(22, 20);
            this.delimiterTextEdit.TabIndex = 4;
            this.delimiterTextEdit.Visible = false;
            this.delimiterTextEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.delimiterTextEdit_EditValueChanging);
            // 
            // recordLengthTextEdit
            // 
            this.recordLengthTextEdit.Location = new System.Drawing.Point(769, 41);
            this.recordLengthTextEdit.Name = "recordLengthTextEdit";
            this.recordLengthTextEdit.Properties.ReadOnly = true;
            this.recordLengthTextEdit.Size = new System.Drawing.Size(53, 20);
            this.recordLengthTextEdit.TabIndex = 4;
            // 
            // browseSimpleButton
            // 
            this.browseSimpleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseSimpleButton.Location = new System.Drawing.Point(794, 10);
            this.browseSimpleButton.Name = "browseSimpleButton";
            this.browseSimpleButton.Size = new System.Drawing.Size(28, 23);
            this.browseSimpleButton.TabIndex = 2;
            this.browseSimpleButton.Text = "...";
            this.browseSimpleButton.Click += new System.EventHandler(this.browseSimpleButton_Click);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(644, 45);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(121, 13);
            this.labelControl6.TabIndex = 1;
            this.labelControl6.Text = "Detected Record Length:";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(292, 14);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(50, 13);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "File Name:";
            // 
            // fileNameTextEdit
            // 
            this.fileNameTextEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fileNameTextEdit.Location = new System.Drawing.Point(348, 11);
            this.fileNameTextEdit.Name = "fileNameTextEdit";
            this.fileNameTextEdit.Size = new System.Drawing.Size(440, 20);
            this.fileNameTextEdit.TabIndex = 0;
            // 
            // previewPanelControl
            // 
            this.previewPanelControl.Controls.Add(this.dataGridControl);
            this.previewPanelControl.Controls.Add(this.labelControl3);
            this.previewPanelControl.Controls.Add(this.splitterControl2);
            this.previewPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewPanelControl.Location = new System.Drawing.Point(2, 139);
            this.previewPanelControl.Name = "previewPanelControl";
            this.previewPanelControl.Size = new System.Drawing.Size(827, 149);
            this.previewPanelControl.TabIndex = 0;
            // 
            // dataGridControl
            // 
            this.dataGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridControl.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.dataGridControl.Location = new System.Drawing.Point(2, 21);
            this.dataGridControl.MainView = this.dataGridView;
            this.dataGridControl.Name = "dataGridControl";
            this.dataGridControl.Size = new System.Drawing.Size(823, 126);
            this.dataGridControl.TabIndex = 4;
            this.dataGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dataGridView});
            // 
            // dataGridView
            // 
            this.dataGridView.GridControl = this.dataGridControl;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.OptionsLayout.Columns.AddNewColumns = false;
            this.dataGridView.OptionsLayout.Columns.RemoveOldColumns = false;
            this.dataGridView.OptionsView.ColumnAutoWidth = false;
            this.dataGridView.OptionsView.ShowGroupPanel = false;
            this.dataGridView.OptionsView.ShowIndicator = false;
            this.dataGridView.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.dataGridView_ColumnWidthChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl3.Location = new System.Drawing.Point(2, 8);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(823, 13);
            this.labelControl3.TabIndex = 3;
            this.labelControl3.Text = "Adjust fields\' width by resizing the columns ";
            // 
            // splitterControl2
            // 
            this.splitterControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterControl2.Location = new System.Drawing.Point(2, 2);
            this.splitterControl2.Name = "splitterControl2";
            this.splitterControl2.Size = new System.Drawing.Size(823, 6);
            this.splitterControl2.TabIndex = 2;
            this.splitterControl2.TabStop = false;
            // 
            // splitterControl1
            // 
            this.splitterControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterControl1.Location = new System.Drawing.Point(0, 277);
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.Size = new System.Drawing.Size(831, 6);
            this.splitterControl1.TabIndex = 1;
            this.splitterControl1.TabStop = false;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(6, 5);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(228, 13);
            this.labelControl4.TabIndex = 1;
            this.labelControl4.Text = "Number of top lines to ignore (the header info):";
            // 
            // ignoreLinesSpinEdit
            // 
            this.ignoreLinesSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ignoreLinesSpinEdit.Location = new System.Drawing.Point(240, 1);
            this.ignoreLinesSpinEdit.Name = "ignoreLinesSpinEdit";
            this.ignoreLinesSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ignoreLinesSpinEdit.Properties.IsFloatValue = false;
            this.ignoreLinesSpinEdit.Properties.Mask.EditMask = "N00";
            this.ignoreLinesSpinEdit.Size = new System.Drawing.Size(44, 20);
            this.ignoreLinesSpinEdit.TabIndex = 3;
            this.ignoreLinesSpinEdit.ValueChanged += new System.EventHandler(this.ignoreLinesSpinEdit_ValueChanged);
            // 
            // previewGroupControl
            // 
            this.previewGroupControl.Controls.Add(this.previewPanelControl);
            this.previewGroupControl.Controls.Add(this.inputRichTextBox);
            this.previewGroupControl.Controls.Add(this.panelControl1);
            this.previewGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewGroupControl.Location = new System.Drawing.Point(0, 350);
            this.previewGroupControl.Name = "previewGroupControl";
            this.previewGroupControl.Size = new System.Drawing.Size(831, 290);
            this.previewGroupControl.TabIndex = 2;
            this.previewGroupControl.Text = "Preview";
            // 
            // inputRichTextBox
            // 
            this.inputRichTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputRichTextBox.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.inputRichTextBox.Location = new System.Drawing.Point(2, 43);
            this.inputRichTextBox.Name = "inputRichTextBox";
            this.inputRichTextBox.Size = new System.Drawing.Size(827, 96);
            this.inputRichTextBox.TabIndex = 5;
            this.inputRichTextBox.Text = "";
            this.inputRichTextBox.WordWrap = false;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.previewLinesSpinEdit);
            this.panelControl1.Controls.Add(this.labelControl5);
            this.panelControl1.Controls.Add(this.ignoreLinesSpinEdit);
            this.panelControl1.Controls.Add(this.labelControl4);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(2, 20);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(827, 23);
            this.panelControl1.TabIndex = 1;
            // 
            // previewLinesSpinEdit
            // 
            this.previewLinesSpinEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.previewLinesSpinEdit.EditValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.previewLinesSpinEdit.Location = new System.Drawing.Point(744, 1);
            this.previewLinesSpinEdit.Name = "previewLinesSpinEdit";
            this.previewLinesSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.previewLinesSpinEdit.Properties.IsFloatValue = false;
            this.previewLinesSpinEdit.Properties.Mask.EditMask = "N00";
            this.previewLinesSpinEdit.Size = new System.Drawing.Size(78, 20);
            this.previewLinesSpinEdit.TabIndex = 5;
            // 
            // labelControl5
            // 
            this.labelControl5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl5.Location = new System.Drawing.Point(587, 4);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(151, 13);
            this.labelControl5.TabIndex = 4;
            this.labelControl5.Text = "Number of top lines to preview:";
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.saveBarButtonItem,
            this.loadBarButtonItem});
            this.barManager.MaxItemId = 2;
            // 
            // bar1
            // 
            this.bar1.BarName = "topBar";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.saveBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.loadBarButtonItem)});
            this.bar1.OptionsBar.AllowRename = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "topBar";
            // 
            // saveBarButtonItem
            // 
            this.saveBarButtonItem.Caption = "&Save Schema";
            this.saveBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("saveBarButtonItem.Glyph")));
            this.saveBarButtonItem.Id = 0;
            this.saveBarButtonItem.Name = "saveBarButtonItem";
            this.saveBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.saveBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.saveBarButtonItem_ItemClick);
            // 
            // loadBarButtonItem
            // 
            this.loadBarButtonItem.Caption = "&Load Schema";
            this.loadBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("loadBarButtonItem.Glyph")));
            this.loadBarButtonItem.Id = 1;
            this.loadBarButtonItem.Name = "loadBarButtonItem";
            this.loadBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.loadBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.loadBarButtonItem_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(831, 26);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 640);
            this.barDockControlBottom.Size = new System.Drawing.Size(831, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 26);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 614);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(831, 26);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 614);
            // 
            // SchemaDefinitionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.previewGroupControl);
            this.Controls.Add(this.generalPanelControl);
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.fieldsPanelControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "SchemaDefinitionControl";
            this.Size = new System.Drawing.Size(831, 640);
            ((System.ComponentModel.ISupportInitialize)(this.fieldsPanelControl)).EndInit();
            this.fieldsPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fieldsGroupControl)).EndInit();
            this.fieldsGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fieldsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fieldsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonsPanelControl)).EndInit();
            this.buttonsPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.generalPanelControl)).EndInit();
            this.generalPanelControl.ResumeLayout(false);
            this.generalPanelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.firtsRowContainsColumnNamesCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleimiterGroupControl)).EndInit();
            this.deleimiterGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.delimiterRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.delimiterTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recordLengthTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.previewPanelControl)).EndInit();
            this.previewPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ignoreLinesSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.previewGroupControl)).EndInit();
            this.previewGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.previewLinesSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
