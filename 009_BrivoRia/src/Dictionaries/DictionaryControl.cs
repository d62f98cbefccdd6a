/*
 * Shows the word dictionary built for the project dictionary picked in the embedded history panel,
 * using DevExpress grids, with side tabs for raw-data rows, co-occurring words, similar words and
 * attribute values. ReloadDictionary checks the selected data sets. SetCurrentDictionary builds a
 * typed dictionary object and reads its settings and data sets through the dictionary service.
 * DMController.LoadDictionary then loads words in the background, and EngineNotification calls
 * RefreshAll when the load task reports completion. RefreshAll moves to the UI thread, binds the
 * word grid sorted by weight and fills whichever side tab is visible for the focused word. Toolbar
 * commands turn the focused or selected words into definitions, attributes, regular expressions
 * and vocabulary words through dialogs, and an undo/redo manager counts words added to attributes.
 */
using BrivoRia.Attributes.GenerateWizard;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Interfaces;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Extensions;
using BrivoRia.Dictionaries.Entity;
using BrivoRia.Vocabulary;
using BrivoRia.Hierarchy.Definitions;
using BrivoRia.RegularExpressions;
using BrivoRia.Storage.MsSqlStorage;
using BrivoRia.Utils;
using global::ProductMatch.Common.UI.Contracts;
using global::ProductMatch.Common.UI.Help;
using global::ProductMatch.Common.UI.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using BrivoRia.Core.Utils;
using BrivoRia.Engine;
using BrivoRia.Engine.Tasks;
using BrivoRia.EventArguments;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using BrivoRia.Dictionaries.UndoRedo;

namespace BrivoRia.Dictionaries
{
	/// <summary>
	/// Implements IEngineNotified so background task completions reach EngineNotification, and
	/// IControlHelp so the host can open the help topic named by TopicId.
	/// </summary>
	public class DictionaryControl : BaseUserControl, IEngineNotified, IControlHelp
	{
		/// <summary>
		/// Words ticked in the Similar or Attribute Value grid, kept across grid rebinds so
		/// MarkSelectedWords can tick them again; SaveSelected rebuilds it and a change of focused
		/// dictionary row clears it.
		/// </summary>
		private List<ElementOfDictionary> selectedWords = new List<ElementOfDictionary>();
		/// <summary>
		/// One check-mark helper shared by the Similar and Attribute Value grids;
		/// RefreshAdditionalDictionaries creates it on first use and points its View at whichever
		/// of the two grids is visible.
		/// </summary>
		private GridCheckMarksSelection selectionHelper = null;
		private Guid previouseSessionId = Guid.Empty;
		/// <summary>
		/// Set by Activated and reset by _handleSessionChanged so that a new session reruns the
		/// activation steps once.
		/// </summary>
		private bool isActivated;

		/// <summary>
		/// The typed dictionary for the current project dictionary; SetCurrentDictionary replaces
		/// it with a new instance on each load or generate, and most refresh methods do nothing
		/// while it is null.
		/// </summary>
		private CustomDictionaryOfProject customDictionary;
        private UndoRedo.AddedWordsManager _addedWordsManager;

        /// <summary>
        /// Seed words for the built-in exception dictionary; the constructor copies each one into
        /// mainExceptionDictionary.ExceptionWords.
        /// </summary>
        private List<string> mainExceptionWord = new List<string>()
		{
			"a", "an", "and", "are", "as", "at", "be", "but", "by", "for", "if", "in", "into", "is", "it", "no", "not",
			"of", "on", "or", "such", "that", "the", "their", "then", "there", "these", "they", "this", "to", "was",
			"will", "with", "us", "so", "more", "you", "wich", "what", "he", "she", "we"
		};
		/// <summary>
		/// Built once in the constructor and handed to the exception dictionary dialog each time
		/// that dialog opens.
		/// </summary>
		private DictionaryException mainExceptionDictionary;
		/// <summary>
		/// True from the moment a background load starts until the engine reports the "Load word of
		/// dictionary from DB" task as executed; while true, "Fill word dictionary" notifications
		/// do not start a second load.
		/// </summary>
		bool isDictionaryLoading = false;
		/// <summary>
		/// Hit info of the last left-button press on a data row with no modifier keys; MouseMove
		/// uses it as the drag origin and clears it once a drag starts.
		/// </summary>
		GridHitInfo downHitInfo = null;

		[Category("Custom")]
		public event EventHandler OnReloadHierarhy;
		/// <summary>
		/// Receives the words of the selected dictionary rows when a drag leaves the drag
		/// threshold; nothing is sent while no handler is assigned.
		/// </summary>
		public Action<List<string>> OnTreeListDragAndDrop;

		/// <summary>
		/// Subscribes to controller and session events for the control's lifetime, so dictionary,
		/// session and project changes reach this instance even while it is not visible.
		/// </summary>
		public DictionaryControl()
		{
			InitializeComponent();
			DMController.OnDictionaryChanged += _tsHandleDictionaryChanged;
			DMController.SessionChanged += _handleSessionChanged;
			Session.Current.ProjectChanged += _handleProjectChanged;
			mainExceptionDictionary = new DictionaryException();
			// The caption and description appear in the exception dictionary dialog together with
			// the seed words copied below.
			mainExceptionDictionary.DictionaryCaption = "Exception word";
			mainExceptionDictionary.DictionaryDiscription = "Include: prepositions, pronouns, question, words, articles";
			foreach (var wordException in mainExceptionWord)
			{
				mainExceptionDictionary.ExceptionWords.Add(wordException);
			}

			// Created here, not on activation, so undo history survives session reactivation and
			// is emptied only by _handleProjectChanged.
			_addedWordsManager = new UndoRedo.AddedWordsManager();
		}

		#region IControlActivity

		/// <summary>
		/// Registers nine toolbar items with the host, each keyed by the bar item's Name, which is
		/// also the commandName later passed to RefreshCommandState.
		/// </summary>
		public override void Initialize(IMasterView masterView)
		{
			masterView.RegisterUICommand(new UICommand(NewDefinitionItem.Name, NewDefinitionItem, this));
			masterView.RegisterUICommand(new UICommand(NewAttributeItem.Name, NewAttributeItem, this));
			masterView.RegisterUICommand(new UICommand(NewRegxp.Name, NewRegxp, this));
			masterView.RegisterUICommand(new UICommand(NewVocabularyWord.Name, NewVocabularyWord, this));
			masterView.RegisterUICommand(new UICommand(GenerateAttributesButton.Name, GenerateAttributesButton, this));
			masterView.RegisterUICommand(new UICommand(NewHierarchyItem.Name, NewHierarchyItem, this));
			masterView.RegisterUICommand(new UICommand(SettingsButton.Name, SettingsButton, this));
			masterView.RegisterUICommand(new UICommand(GenerateButton.Name, GenerateButton, this));
			masterView.RegisterUICommand(new UICommand(ReloadButton.Name, ReloadButton, this));
		}

		/// <summary>
		/// Starts from CommandFlag.None and returns it at once when there is no current project, no
		/// selected project dictionary or no loaded definitions info; the checks run in that order,
		/// so later ones may assume the earlier objects exist.
		/// </summary>
		public override void RefreshCommandState(string commandName, out CommandFlag flag)
		{
			var project = Session.Current.CurrentProject;
			flag = CommandFlag.None;
			if (project == null)
			{
				flag = CommandFlag.None;
				return;
			}
			if (ProjectDictionaryControl.CurrentProjectDictionary == null)
			{
				flag = CommandFlag.None;
				return;
			}
			if (DMController.DefinitionsInfo == null)
			{
				flag = CommandFlag.None;
				return;
			}
			if (commandName == NewAttributeItem.Name)
			{
				if (DMController.DefinitionsInfo.Count == 0)
					flag |= CommandFlag.None;
			}
			if (commandName == NewRegxp.Name)
			{
				if (DMController.DefinitionsInfo.Values.All(i => i.Attributes.Count == 0))
					flag |= CommandFlag.None;
			}
			if (commandName == NewVocabularyWord.Name)
			{
				if (DMController.DefinitionsInfo.Values.All(i => i.Attributes.Count == 0))
					flag |= CommandFlag.None;
			}
			if (commandName == GenerateAttributesButton.Name)
			{
				if (DMController.DefinitionsInfo.Count == 0)
					flag |= CommandFlag.None;
			}
		}

		/// <summary>
		/// Does nothing without a current project, leaving isActivated false so the next call tries
		/// again. On the first call with a project it activates the history panel and clears the
		/// current dictionary, which also refreshes the grids.
		/// </summary>
		public override void Activated()
		{
			if (Session.Current.CurrentProject == null)
			{
				return;
			}
			if (!isActivated)
			{
				isActivated = true;
				ProjectDictionaryControl.Activated();
				ClearAll();
			}
		}

		public override void Closing()
		{

		}

		#endregion

		/// <summary>
		/// Reacts only to tasks in the Executed state and picks the action by the exact task name
		/// string, so a task renamed in the engine would silently stop triggering its refresh here.
		/// </summary>
		public void EngineNotification(EngineNotification notification)
		{
			switch (notification.TaskState)
			{
				case TaskState.Executed:
					{
						switch (notification.TaskName)
						{
							case "Fill word dictionary":
								{
									// A load started by LoadDictionary is still running, so
									// reloading now would start a second one; the load-complete
									// notification refreshes the grids instead.
									if (isDictionaryLoading)
										break;
									ReloadDictionary();
									break;
								}
							case "Load word of dictionary from DB":
								{
									// Clearing the flag first lets later "Fill word dictionary"
									// notifications start reloads again.
									isDictionaryLoading = false;
									RefreshAll();
									break;
								}
							case "Remove data sets from project dictionary":
								{
									ProjectDictionaryControl.ReloadData();
									break;
								}
							case "Remove project dictionary":
								{
									ProjectDictionaryControl.RefreshData();
									break;
								}
                            case "Add existing word to attribute":
								{
                                    // The engine task may have changed the undo/redo counts, so
                                    // the captions and enabled states are recomputed.
                                    UpdateUndoRedoButtonsEnabledState();
                                    break;
								}
						}
						break;
					}
			}
		}

		/// <summary>
		/// Delegates to the history panel, so the value follows whatever dictionary the user
		/// focused there.
		/// </summary>
		public ProjectDictionaryInfo CurrentProjectDictionary
		{
			get
			{
				return ProjectDictionaryControl.CurrentProjectDictionary;
			}
		}

		public CustomDictionaryOfProject CurrentDictionary
		{
			get
			{
				return customDictionary;
			}
		}

		/// <summary>
		/// Falls back to Vocabulary when no project dictionary is selected, which makes the side
		/// panel show the Similar tab by default.
		/// </summary>
		public DictionaryType CurrentDictionaryType
		{
			get
			{
				if (ProjectDictionaryControl.CurrentProjectDictionary == null)
				{
					return DictionaryType.Vocabulary;
				}
				return CurrentProjectDictionary.DictionaryType;
			}
		}

        public UndoRedo.AddedWordsManager WordsManager
        {
            get { return _addedWordsManager; }
        }

		/// <summary>
		/// Reads the focused row of the grid on the first visible tab page of the main tab control;
		/// it expects such a page to exist with a GridControl as its first child, and returns null
		/// when the focused row is not an ElementOfDictionary, such as when no row is focused.
		/// </summary>
		public ElementOfDictionary GetCurrentDictionaryItem()
		{
			var foundControl = DictionatyTabControl.TabPages.FirstOrDefault(t => t.Visible);
			ColumnView view = (foundControl.Controls[0] as GridControl).MainView as GridView;

			object row = view.GetFocusedRow();
			if (row is ElementOfDictionary)
			{
				return (ElementOfDictionary)row;
			}
			return null;
		}

		/// <summary>
		/// Empties the current dictionary's contents before refreshing, so the grids end up bound
		/// to an empty list; does nothing visible while no dictionary exists.
		/// </summary>
		public void ClearAll()
		{
			if (customDictionary != null)
			{
				customDictionary.Clear();
			}
			RefreshAll();
		}

		/// <summary>
		/// Does nothing while customDictionary is null. A dictionary that belongs to another
		/// project, or to no project, is emptied first so its words are not shown under the current
		/// one. The grid work runs through Invoke when called from a background thread, because
		/// engine notifications and controller events can arrive off the UI thread.
		/// </summary>
		public void RefreshAll()
		{
			if (customDictionary != null)
			{
				if (Session.Current.CurrentProject == null ||
					Session.Current.CurrentProject.Id != customDictionary.ProjectGuid)
				{
					customDictionary.Clear();
				}
				Action action = delegate
				{
					RefreshDictionary();
					RefreshAdditionalDictionaries();
				};
				if (InvokeRequired)
				{
					Invoke(action);
				}
				else
				{
					action.Invoke();
				}
			}
		}

		/// <summary>
		/// Rebinds the main grid to the dictionary's elements ordered by Weight, highest first, and
		/// names the tab after the dictionary type; the Edit menu is disabled here and re-enabled
		/// only by SetCurrentDictionary for regular-expression dictionaries.
		/// </summary>
		private void RefreshDictionary()
		{
			EditButton.Enabled = false;
			TabWord.Text = ((DictionaryType)customDictionary.Dictionary.DictionaryType).ToString();
			bsWords.DataSource = customDictionary.GetDictionary().OrderByDescending(i => i.Weight);
			GridDictionary.RefreshDataSource();
		}

		/// <summary>
		/// Entry point for Reload and for history panel changes. With no project dictionaries the
		/// grid is emptied. With data sets but none selected, the user is told to select some and
		/// the grid is cleared. Otherwise the dictionary is rebuilt and loaded.
		/// </summary>
		private void ReloadDictionary()
		{
			if (ProjectDictionaryControl.ProjectDictionarySource == null || ProjectDictionaryControl.ProjectDictionarySource.Count == 0)
			{
				bsWords.DataSource = null;
				GridDictionary.RefreshDataSource();
				return;
			}
			int countSelected = CurrentProjectDictionary.ProjectDictionaryDataSets.Count(i => i.IsSelected);
			if (countSelected == 0)
			{
				// The message is shown only when data sets exist but none is ticked; a dictionary
				// with no data sets at all is cleared silently.
				if (CurrentProjectDictionary.ProjectDictionaryDataSets.Count != 0)
				{
					XtraMessageBox.Show("No selected data sets for this dictionary. Select datasets and press 'Reload' again.",
					"No selected data sets.", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				bsWords.DataSource = null;
				GridDictionary.RefreshDataSource();
				ClearAll();
				return;
			}
			LoadDictionary();
		}

		/// <summary>
		/// Ticks again, in the visible grid, the rows whose elements are in selectedWords. The
		/// SelectionChanged handler is detached during the loop because each SelectRow would
		/// otherwise call SaveSelected, which clears selectedWords and rebuilds it from a
		/// half-restored selection.
		/// </summary>
		private void MarkSelectedWords()
		{
			if (TabEqual.Visible && selectionHelper != null)
			{
				selectionHelper.SelectionChanged -= selectionHelper_SelectionChanged;
				for (int i = 0; i < gvEqual.RowCount; i++)
				{
					var row = gvEqual.GetRow(i) as ElementOfDictionary;
					if (selectedWords.Contains(row))
					{
						selectionHelper.SelectRow(i, true);
					}
				}
				selectionHelper.SelectionChanged += selectionHelper_SelectionChanged;
			}
			if (TabAttributeValue.Visible && selectionHelper != null)
			{
				selectionHelper.SelectionChanged -= selectionHelper_SelectionChanged;
				for (int i = 0; i < gvAttributeValue.RowCount; i++)
				{
					var row = gvAttributeValue.GetRow(i) as ElementOfDictionary;
					if (selectedWords.Contains(row))
					{
						selectionHelper.SelectRow(i, true);
					}
				}
				selectionHelper.SelectionChanged += selectionHelper_SelectionChanged;
			}
		}

		/// <summary>
		/// Rebuilds selectedWords from the rows ticked in the visible Similar or Attribute Value
		/// grid; the list is cleared first, so rows of a grid that is not visible are dropped. Does
		/// nothing before the selection helper exists.
		/// </summary>
		private void SaveSelected()
		{
			if (selectionHelper != null)
			{
				selectedWords.Clear();
				if (TabEqual.Visible)
				{
					for (int i = 0; i < gvEqual.RowCount; i++)
					{
						var row = gvEqual.GetRow(i) as ElementOfDictionary;
						if (row != null && selectionHelper.IsRowSelected(i))
						{
							selectedWords.Add(row);
						}
					}
				}
				if (TabAttributeValue.Visible)
				{
					for (int i = 0; i < gvAttributeValue.RowCount; i++)
					{
						var row = gvAttributeValue.GetRow(i) as ElementOfDictionary;
						if (row != null && selectionHelper.IsRowSelected(i))
						{
							selectedWords.Add(row);
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds a fresh typed dictionary for the focused project dictionary, then fills it
		/// through one dictionary service: settings, project guid, the stored dictionary record and
		/// its data sets.
		/// </summary>
		private void SetCurrentDictionary()
		{
			if (CurrentProjectDictionary != null)
			{
				switch (CurrentProjectDictionary.DictionaryType)
				{
					case DictionaryType.Vocabulary:
						{
							customDictionary = new CustomDictionaryWords();
							break;
						}
					case DictionaryType.Numeric:
						{
							customDictionary = new CustomDictionaryNumbers();
							break;
						}
					case DictionaryType.Regexp:
						{
							// Only regular-expression dictionaries get the Edit menu enabled;
							// RefreshDictionary turns it off again on the next refresh.
							EditButton.Enabled = true;
							customDictionary = new CustomDictionaryRegexp();
							break;
						}
					case DictionaryType.Attributes:
						{
							customDictionary = new CustomDictionaryAttributs();
							break;
						}
				}
				using (var dService = ServiceFactory.CreateDictionaryService(true))
				{
					// With no settings XML stored on the project dictionary info, settings are
					// fetched from the service and written onto CurrentProjectDictionary.Settings;
					// otherwise the XML is deserialized into the new dictionary's DSettings.
					if (CurrentProjectDictionary.DictionarySettings == null)
					{
						CurrentProjectDictionary.Settings = dService.GetProjectDictionariesInfo(CurrentProjectDictionary.ProjectDictionaryId).Settings;
					}
					else
					{
						var serializerSetting = new XmlSerializer(typeof(DictionarySettings));
						var stringReaderSetting = new StringReader(CurrentProjectDictionary.DictionarySettings);
						customDictionary.DSettings = (DictionarySettings)serializerSetting.Deserialize(stringReaderSetting);
					}

					customDictionary.ProjectGuid = CurrentProjectDictionary.ProjectId;
					customDictionary.Dictionary = dService.GetProjectDictionary(CurrentProjectDictionary.ProjectDictionaryId);
					// Keeps only data sets that are both generated and selected, so LoadDictionary
					// starts a background load only when at least one of them exists.
					customDictionary.DataSets =
						dService.GetProjectDictionaryDataSets(CurrentProjectDictionary.ProjectDictionaryId).Where(
							ds => ds.IsGenerated && ds.IsSelected).ToList();
				}
			}
		}

		/// <summary>
		/// Raises OnReloadHierarhy so listeners can reload the definition tree after definitions or
		/// attributes were created here.
		/// </summary>
		private void DoOnReloadHierarhy()
		{
			if (OnReloadHierarhy != null)
			{
				OnReloadHierarhy(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Rebuilds the dictionary and, when it has generated and selected data sets, starts the
		/// engine load and sets isDictionaryLoading; the grids then refresh from
		/// EngineNotification. Without such data sets it refreshes at once, showing the empty
		/// dictionary.
		/// </summary>
		private void LoadDictionary()
		{
			SetCurrentDictionary();
			if (customDictionary != null)
			{
				if (customDictionary.DataSets.Count > 0)
				{
					isDictionaryLoading = true;
					DMController.LoadDictionary(customDictionary);
				}
				else
				{
					RefreshAll();
				}
			}
		}

		/// <summary>
		/// Collects words to offer as variations of a vocabulary word, based on which side grid is
		/// visible. Similar grid: the words saved in selectedWords. Raw Data grid: every word the
		/// dictionary rates as similar to the focused word. Attribute Value grid: the trimmed
		/// values of the ticked rows. Returns an empty list otherwise.
		/// </summary>
		private List<string> GetWordEqual()
		{
			var listEqualWords = new List<string>();
			if (GridEqual.Visible && GridDictionary.Visible)
			{
				if (selectedWords.Count > 0)
				{
					listEqualWords = selectedWords.Select(w => w.Word).ToList();
				}
			}
			else if (GridRows.Visible && GridDictionary.Visible)
			{
				listEqualWords = CurrentDictionary.GetEqualElements(GetCurrentDictionaryItem()).Select(w => w.Word).ToList();
			}
			else if (GridDictionary.Visible && GridAttributeValue.Visible)
			{
				for (int i = 0; i < gvAttributeValue.RowCount; i++)
				{
					var row = gvAttributeValue.GetRow(i) as AttributeTextValues;
					// Reads selectionHelper without a null check, so this branch needs the
					// Attribute Value grid to have been filled once through
					// RefreshAdditionalDictionaries.
					if (row != null && selectionHelper.IsRowSelected(i))
					{
						listEqualWords.Add(row.TextValue.Trim());
					}
				}
			}
			return listEqualWords;
		}

		#region AttributeTextValue Class

		/// <summary>
		/// One distinct attribute value shown as a row in the Attribute Value grid, grouping every
		/// occurrence of that value found in the source rows.
		/// </summary>
		public class AttributeTextValues
		{
			#region PRIVATE FIELDS

			string textValue = string.Empty;
			bool haveNumeric = false;
			bool haveLetter = false;
			bool haveSymbol = false;

			#endregion // PRIVATE FIELDS

			#region PUBLIC PROPERTIES

			public string TextValue
			{
				get
				{
					return textValue;
				}
				// Each assignment recomputes whether the text holds letters, digits or symbols;
				// assigning null throws from Enumerable.Any.
				set
				{
					textValue = value;
					haveLetter = textValue.Any(Char.IsLetter);
					haveNumeric = textValue.Any(Char.IsDigit);
					haveSymbol = textValue.Any(Char.IsSymbol);
				}
			}

			public List<AttributeTextValue> TextValues { get; set; }

			/// <summary>
			/// Number of occurrences grouped under this value, bound to the Count column of the
			/// Attribute Value grid.
			/// </summary>
			public int ValueCount
			{
				get
				{
					return TextValues.Count();
				}
			}

			#endregion // PUBLIC PROPERTIES

			#region CONSTRUCTOR

			public AttributeTextValues()
			{
				TextValues = new List<AttributeTextValue>();
			}

			#endregion // CONSTRUCTOR
		} // public class AttributeTextValues 

		/// <summary>
		/// One occurrence of an attribute value: the matched text, its start offset inside the
		/// source data string, and that source string.
		/// </summary>
		public class AttributeTextValue
		{
			#region PUBLIC PROPERTIES

			public string TextValue { get; set; }

			public string Data { get; set; }

			public int BeginPos { get; set; }

			/// <summary>
			/// Exclusive end offset, derived from BeginPos and the text length: text "Red" at
			/// BeginPos 12 gives 15. TextValue must be set before this is read.
			/// </summary>
			public int EndPos
			{
				get
				{
					return BeginPos + TextValue.Length;
				}
			}
			#endregion // PUBLIC PROPERTIES

			#region CONSTRUCTOR

			public AttributeTextValue(string textValue, int beginPos, string data)
			{
				TextValue = textValue;
				BeginPos = beginPos;
				Data = data;
			}
			#endregion // CONSTRUCTOR
		} // public class AttributeTextValue 

		#endregion // AttributeValue Structure

		/// <summary>
		/// Builds, for each element passed to the attribute wizard, the attribute values it should
		/// start with. With a single element while rows are ticked in a side grid, the ticked rows
		/// decide the values. Otherwise each element's values are read from its source rows through
		/// GetAttributeValue. An empty or null list gives an empty dictionary.
		/// </summary>
		private Dictionary<ElementOfDictionary, List<AttributeTextValues>> GetAttributeValues(List<ElementOfDictionary> elementsList)
		{
			var values = new Dictionary<ElementOfDictionary, List<AttributeTextValues>>();
			if (elementsList != null && elementsList.Count > 0)
			{
				if (elementsList.Count == 1 && selectionHelper != null && selectionHelper.SelectedCount > 0)
				{
					var textValues = new List<AttributeTextValues>();
					values.Add(elementsList[0], textValues);
					if (GridAttributeValue.Visible && GridDictionary.Visible &&
						CurrentDictionaryType == DictionaryType.Attributes && selectionHelper != null)
					{
						for (int i = 0; i < gvAttributeValue.RowCount; i++)
						{
							var row = gvAttributeValue.GetRow(i) as AttributeTextValues;
							if (row != null && selectionHelper.IsRowSelected(i))
							{
								values[elementsList[0]].Add(row);
							}
						}
						// Nothing ticked in the Attribute Value grid, so every value parsed from
						// the element's source rows is used instead.
						if (values[elementsList[0]].Count == 0)
						{
							textValues = GetAttributeValue(elementsList[0]);
							if (textValues != null)
							{
								values[elementsList[0]].AddRange(textValues);
							}
						}
					}
					else if (GridEqual.Visible && GridDictionary.Visible &&
						CurrentDictionaryType == DictionaryType.Vocabulary && selectionHelper != null)
					{
						// Main word
						var attributeTextValue = new AttributeTextValue(elementsList[0].ClearWord, 0, elementsList[0].ClearWord);
						// The focused word itself is offered as the first value, followed by each
						// ticked similar word; every entry has offset 0 and uses the word as both
						// text and data.
						var attributeTextValues = new AttributeTextValues();
						attributeTextValues.TextValue = attributeTextValue.TextValue;
						attributeTextValues.TextValues.Add(attributeTextValue);
						values[elementsList[0]].Add(attributeTextValues);
						for (int i = 0; i < gvEqual.RowCount; i++)
						{
							var row = gvEqual.GetRow(i) as ElementOfDictionary;
							if (row != null && selectionHelper.IsRowSelected(i))
							{
								attributeTextValue = new AttributeTextValue(row.Word, 0, row.Word);
								attributeTextValues = new AttributeTextValues();
								attributeTextValues.TextValue = attributeTextValue.TextValue;
								attributeTextValues.TextValues.Add(attributeTextValue);
								values[elementsList[0]].Add(attributeTextValues);
							}
						}
					}
				}
				else
				{
					// Elements that appear twice share one entry and receive the values of both
					// passes, because the ContainsKey check only skips the Add.
					foreach (ElementOfDictionary elementDictionary in elementsList)
					{
						var textValues = new List<AttributeTextValues>();
						if (!values.ContainsKey(elementDictionary))
						{
							values.Add(elementDictionary, textValues);
						}
						textValues = GetAttributeValue(elementDictionary);
						if (textValues != null)
						{
							values[elementDictionary].AddRange(textValues);
						}
					}
				}
			}
			return values;
		}

		/// <summary>
		/// Serializes the current project dictionary settings to XML and stores the XML and its MD5
		/// hash on a new dictionary record added through the service. Returns null when the service
		/// gives back an id of zero or less.
		/// </summary>
		private BrivoRia.Storage.MsSqlStorage.ProjectDictionary GetGenerateProjectDictionary(DictionaryType type)
		{
			var dictionary = new BrivoRia.Storage.MsSqlStorage.ProjectDictionary();
			var settingSerializer = new XmlSerializer(typeof(DictionarySettings));
			var stringWriterSettings = new StringWriter();
			settingSerializer.Serialize(stringWriterSettings, CurrentProjectDictionary.Settings);
			var dictionarySettingsXml = stringWriterSettings.ToString();
			using (var dictionaryService = ServiceFactory.CreateDictionaryService(true))
			{
				var newDictionary = new BrivoRia.Storage.MsSqlStorage.ProjectDictionary();
				newDictionary.DictionaryType = (byte)type;
				newDictionary.DictionaryCaption = "Word dictionary";
				newDictionary.DictionarySettings = dictionarySettingsXml;
				newDictionary.SettingsHash = CryptoUtils.GetMd5Hash(dictionarySettingsXml);
				newDictionary.ProjectDictionaryId = dictionaryService.AddNewProjectDictionary(newDictionary);
				if (newDictionary.ProjectDictionaryId > 0)
				{
					return dictionary;
				}
			}
			return null;
		}

		/// <summary>
		/// Adds one link record through the service for each data source selected in the history
		/// panel and returns the records with the ids the service assigned.
		/// </summary>
		private List<BrivoRia.Storage.MsSqlStorage.ProjectDictionary_DataSet> GetSelectedDataSource(BrivoRia.Storage.MsSqlStorage.ProjectDictionary dictionary)
		{
			var listDataSource = new List<BrivoRia.Storage.MsSqlStorage.ProjectDictionary_DataSet>();
			using (var dictionaryService = ServiceFactory.CreateDictionaryService(true))
			{
				using (var dataSourceService = ServiceFactory.CreateDataSourceService(true))
				{
					foreach (var dataSource in ProjectDictionaryControl.SelectedSources)
					{
						var dictionaryDataSet = new BrivoRia.Storage.MsSqlStorage.ProjectDictionary_DataSet();
						dictionaryDataSet.ProjectDictionaryId = dictionary.ProjectDictionaryId;
						dictionaryDataSet.DataSetId = dataSource.DataSetId;
						dictionaryDataSet.ProjectDictionaryDataSetId = dictionaryService.AddNewProjectDictionaryDataSet(dictionaryDataSet);
						if (dictionary.ProjectDictionaryId > 0)
						{
							listDataSource.Add(dictionaryDataSet);
						}
					}
					return listDataSource;
				}
			}
		}

		/// <summary>
		/// Decides which dictionary elements a command acts on. By default it is the focused row of
		/// the main grid. When the Similar grid has focus and selected rows, those rows replace it.
		/// In an attributes dictionary with more than one row selected in a focused main grid, all
		/// selected main rows are used.
		/// </summary>
		private List<ElementOfDictionary> GetSelectedElement()
		{
			var listElement = new List<ElementOfDictionary>();
			var mainElement = (ElementOfDictionary)gvDictionary.GetFocusedRow();
			if (mainElement != null)
			{
				listElement.Add(mainElement);
			}
			if (GridEqual.Visible && GridEqual.Focused)
			{
				if (gvEqual.GetSelectedRows().Count() > 0)
				{
					listElement.Clear();
					foreach (var rowHandle in gvEqual.GetSelectedRows())
					{
						mainElement = (ElementOfDictionary)gvEqual.GetRow(rowHandle);
						if (mainElement != null)
						{
							listElement.Add(mainElement);
						}
						gvEqual.RefreshRow(rowHandle);
					}
				}
			}
			else if (GridDictionary.Focused && CurrentDictionaryType == DictionaryType.Attributes && gvDictionary.GetSelectedRows().Count() > 1)
			{
				listElement.Clear();
				foreach (var rowHandle in gvDictionary.GetSelectedRows())
				{
					mainElement = (ElementOfDictionary)gvDictionary.GetRow(rowHandle);
					if (mainElement != null)
					{
						listElement.Add(mainElement);
					}
					gvDictionary.RefreshRow(rowHandle);
				}
			}
			return listElement;
		}

		/// <summary>
		/// Opens the attribute dialog for a new attribute named after the word, with no definition
		/// preselected; the dialog result is not checked, so callers refresh whatever the user did.
		/// </summary>
		private void DialogAddNewAttribute(ElementOfDictionary attributWord)
		{
			using (var editDialog = new EditAttributeDialog())
			{
				editDialog.DefinitionId = Guid.Empty;
				editDialog.IsNewProperty = true;
				editDialog.PropertyName = attributWord.Word;
				editDialog.ShowDialog();
			}
		}

		/// <summary>
		/// Returns true only when the user confirmed the dialog and the new definition was passed
		/// to the definition service; cancel returns false and saves nothing.
		/// </summary>
		private bool DialogAddNewDefinition()
		{
			using (var editDialog = new CreateEditDefinitionDialog())
			{
				editDialog.Initialize(null, Guid.Empty);
				if (editDialog.ShowDialog() != DialogResult.OK)
				{
					return false;
				}
				using (var defService = BrivoRia.BusinessLayer.Services.ServiceFactory.CreateDefinitionService(true))
				{
					defService.AddDefinition(editDialog.Definition, false);
				}
			}
			return true;
		}

		/// <summary>
		/// Returns the source rows that contain the word, with the context text around each
		/// occurrence. Rows are fetched from the service only when the element has none cached;
		/// vocabulary dictionaries pass 0 and 50 as extra arguments. Each row's NotMatchedText is
		/// then rebuilt from the word's positions, so repeated calls do not add duplicate entries.
		/// </summary>
		private List<SourceRowData> GetWordRelations(ElementOfDictionary wordDictionary)
		{
			if (wordDictionary.GetSourceDataWithPartOfText(0, 0).Count == 0)
			{
				using (var dService = ServiceFactory.CreateDictionaryService(true))
				{
					if (CurrentDictionaryType == DictionaryType.Attributes)
					{
						wordDictionary.SourceDataRow = dService.GetWordsRelationsByDictionary(CurrentDictionary.Dictionary.ProjectDictionaryId, wordDictionary.Word);
					}
					if (CurrentDictionaryType == DictionaryType.Vocabulary)
					{
						wordDictionary.SourceDataRow = dService.GetWordsRelationsByDictionary(CurrentProjectDictionary.ProjectDictionaryId, wordDictionary.Word, 0, 50);
					}
				}
			}
			foreach (var sourceRawData in wordDictionary.GetSourceDataWithPartOfText(0, 0))
			{
				if (sourceRawData.DataRow.NotMatchedText != null)
				{
					sourceRawData.DataRow.NotMatchedText.Clear();
					foreach (var index in wordDictionary.GetWordPos(sourceRawData.DataRow))
					{
						sourceRawData.DataRow.NotMatchedText.Add(new KeyValuePair<int, string>(index, wordDictionary.Word));
					}
				}
			}
			// The context width comes from settings only when the matching show-before or
			// show-after switch is on; a switch that is off gives 0 characters on that side.
			return wordDictionary.GetSourceDataWithPartOfText(CurrentProjectDictionary.Settings.IsShowBefore ? CurrentProjectDictionary.Settings.NumCharactersShowBefore : 0,
				CurrentProjectDictionary.Settings.IsShowAfter ? CurrentProjectDictionary.Settings.NumCharactersShowAfter : 0);
		}

		/// <summary>
		/// Switches the side tabs to the dictionary type and binds the Raw Data grid to the focused
		/// word's source rows; with no focused word the grid is emptied.
		/// </summary>
		private void FillGridRows()
		{
			ElementOfDictionary wordDictionary = GetCurrentDictionaryItem();
			var listWordRelations = new List<SourceRowData>();
			if (wordDictionary != null)
			{
				switch (CurrentDictionaryType)
				{
					case DictionaryType.Vocabulary:
						{
							TabAttributeValue.PageVisible = false;
							TabEqual.PageVisible = true;
							break;
						}
					case DictionaryType.Attributes:
						{
							TabAttributeValue.PageVisible = true;
							TabEqual.PageVisible = false;
							break;
						}
				}
				if (CurrentProjectDictionary != null)
				{
					listWordRelations = GetWordRelations(wordDictionary);
					bsRawData.DataSource = listWordRelations;
				}
			}
			else
			{
				bsRawData.DataSource = null;
				GridRows.RefreshDataSource();
			}
		}

		/// <summary>
		/// Lists every dictionary word sharing at least one raw data row with the focused word, and
		/// how many rows it shares. The focused word appears too, since it intersects its own rows.
		/// Each word is compared against the focused word's row list, so the cost grows with
		/// dictionary size times row count.
		/// </summary>
		private void FillTogetherRows()
		{
			ElementOfDictionary wordDictionary = GetCurrentDictionaryItem();
			if (wordDictionary != null)
			{
				var sumWordCount =
						(from r in CurrentDictionary.GetDictionary()
						 select new
						 {
							 Word = r.Word,
							 Weight = r.Weight,
							 Count = (from rd in r.GetRawData().ToList().Intersect(wordDictionary.GetRawData().ToList()).ToList()
									  select rd).Count()
						 }).ToList().Where(i => i.Count > 0).ToList();
				GridUsedTogetherWord.DataSource = sumWordCount;
			}
			else
			{
				GridUsedTogetherWord.DataSource = null;
			}
		}

		/// <summary>
		/// Binds the Similar grid to the words the dictionary rates as similar to the focused word,
		/// then shows only the score columns that at least one row used.
		/// </summary>
		private void FillEqualsRows()
		{
			ElementOfDictionary wordDictionary = GetCurrentDictionaryItem();
			GridEqual.DataSource = CurrentDictionary.GetEqualElements(wordDictionary);
			if (GridEqual.DataSource != null)
			{
				colOneRegexp.Visible = false;
				colPorter.Visible = false;
				colJaroWinkler.Visible = false;
				colSoundex.Visible = false;

				colNumericMatch.Visible = false;
				colTunable.Visible = false;
				colMetaphone3.Visible = false;

				colScoreJaroWinkler.Visible = false;
				colScoreSoundex.Visible = false;
				colScorePorter.Visible = false;
				colScoreNumericMatch.Visible = false;
				colScoreTunableAlgorithm.Visible = false;
				colScoreMetaphone3.Visible = false;
				colScoreLevenstein.Visible = false;
				colScore.Visible = false;

				// The data source is cast to List<ElementOfDictionary>, so GetEqualElements must
				// return that exact type or the cast throws InvalidCastException.
				foreach (var item in (List<ElementOfDictionary>)GridEqual.DataSource)
				{
					colScoreJaroWinkler.Visible = colScoreJaroWinkler.Visible || item.IsJaroWinkler;
					colScoreLevenstein.Visible = colScoreLevenstein.Visible || item.IsLevenstein;
					colScorePorter.Visible = colScorePorter.Visible || item.IsPorter;
					colScoreSoundex.Visible = colScoreSoundex.Visible || item.IsSoundex;
					colScoreMetaphone3.Visible = colScoreMetaphone3.Visible || item.IsMetaphone3;
				}
				// Visible score columns get consecutive positions from 4 in a fixed order. If only
				// Jaro-Winkler and Soundex were used, Jaro-Winkler gets 4, Soundex 5, and every
				// other score column gets -1, which hides it; numeric and expression score columns
				// were hidden above and always end at -1.
				var nextIndex = 4;
				colScoreJaroWinkler.VisibleIndex = colScoreJaroWinkler.Visible ? nextIndex++ : -1;
				colScoreLevenstein.VisibleIndex = colScoreLevenstein.Visible ? nextIndex++ : -1;
				colScoreMetaphone3.VisibleIndex = colScoreMetaphone3.Visible ? nextIndex++ : -1;
				colScoreSoundex.VisibleIndex = colScoreSoundex.Visible ? nextIndex++ : -1;
				colScorePorter.VisibleIndex = colScorePorter.Visible ? nextIndex++ : -1;
				colScoreNumericMatch.VisibleIndex = colScoreNumericMatch.Visible ? nextIndex++ : -1;
				colScoreTunableAlgorithm.VisibleIndex = colScoreTunableAlgorithm.Visible ? nextIndex++ : -1;
			}
			// Restores the ticks from selectedWords before refreshing, so a rebind does not lose
			// the user's selection.
			MarkSelectedWords();
			GridEqual.RefreshDataSource();
		}

		/// <summary>
		/// Parses the attribute value from each occurrence of the attribute name and groups
		/// occurrences by value. Occurrences whose finish lies beyond the data string, or that are
		/// empty, are skipped. With separators configured, the value is the trimmed text after the
		/// first separator: "Color: Red" with ':' gives "Red". Without separators, it is the text
		/// after the word plus one character: "Color Red" gives "Red".
		/// </summary>
		private Dictionary<string, AttributeTextValues> GetAttributeTextValues(
			Dictionary<RawData, SourceRowData> sourceDataRow, string word)
		{
			var attributeTextValues = new Dictionary<string, AttributeTextValues>();
			foreach (var sourceData in sourceDataRow.Keys)
			{
				foreach (var wordBorder in sourceDataRow[sourceData].WordBorders)
				{
					if (sourceData.Data.Length >= wordBorder.FinishPos && wordBorder.FinishPos > wordBorder.StartPos)
					{
						string fullText = sourceData.Data.Substring(wordBorder.StartPos, wordBorder.FinishPos - wordBorder.StartPos);
						var value = string.Empty;
						if (customDictionary.DSettings.AttributesValueSeparators != null && customDictionary.DSettings.AttributesValueSeparators.Count() > 0)
						{
							int count = 0;
							while (count < fullText.Length)
							{
								if (customDictionary.DSettings.AttributesValueSeparators.Contains(fullText[count]))
								{
									break;
								}
								count++;
							}
							if (count != fullText.Length)
							{
								value = fullText.Substring(count + 1, fullText.Length - count - 1).Trim();
							}
							else
							{
								value = fullText.Substring(word.Length, fullText.Length - word.Length - 1).Trim();
							}
						}
						else
						{
							value = sourceData.Data.Substring(wordBorder.StartPos + word.Length + 1, wordBorder.FinishPos - wordBorder.StartPos - word.Length - 1).Trim();
						}
						var atributeTextValue = new AttributeTextValue(fullText, wordBorder.StartPos, sourceData.Data);
						// The first occurrence of a value creates its group; later ones with the
						// same value are appended, which is what ValueCount counts.
						if (!attributeTextValues.ContainsKey(value))
						{
							var attributeTextValue = new AttributeTextValues();
							attributeTextValue.TextValue = value;
							attributeTextValue.TextValues.Add(atributeTextValue);
							attributeTextValues.Add(value, attributeTextValue);
						}
						else
						{
							attributeTextValues[value].TextValues.Add(atributeTextValue);
						}
					}
				}
			}
			return attributeTextValues;
		}

		/// <summary>
		/// Fetches every source row for the word from the service on each call, without using the
		/// element's cache, and returns the grouped values; returns null for a null word.
		/// </summary>
		private List<AttributeTextValues> GetAttributeValue(ElementOfDictionary wordDictionary)
		{
			Dictionary<RawData, SourceRowData> sourceDataRow = new Dictionary<RawData, SourceRowData>();
			Dictionary<string, AttributeTextValues> attributeTextValues = new Dictionary<string, AttributeTextValues>();
			if (wordDictionary != null)
			{
				using (var dictService = ServiceFactory.CreateDictionaryService(true))
				{
					sourceDataRow = dictService.GetWordsRelationsByDictionary(CurrentDictionary.Dictionary.ProjectDictionaryId,
						wordDictionary.Word);
					attributeTextValues = GetAttributeTextValues(sourceDataRow, wordDictionary.Word);
					if (attributeTextValues != null)
					{
						return attributeTextValues.Values.ToList();
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Rebinds the Attribute Value grid for the focused word and ticks again the rows saved in
		/// selectedWords.
		/// </summary>
		private void FillValueRows()
		{
			ElementOfDictionary wordDictionary = GetCurrentDictionaryItem();
			GridAttributeValue.DataSource = GetAttributeValue(wordDictionary);
			MarkSelectedWords();
			GridAttributeValue.RefreshDataSource();
		}

		/// <summary>
		/// Shows Similar for vocabulary dictionaries and Attribute Value for attribute
		/// dictionaries, then fills only the first visible side tab in the order Raw Data, Used
		/// Together, Similar, Attribute Value.
		/// </summary>
		private void RefreshAdditionalDictionaries()
		{
			switch (CurrentDictionaryType)
			{
				case DictionaryType.Vocabulary:
					{
						TabAttributeValue.PageVisible = false;
						TabEqual.PageVisible = true;
						break;
					}
				case DictionaryType.Attributes:
					{
						TabAttributeValue.PageVisible = true;
						TabEqual.PageVisible = false;
						break;
					}
			}
			if (TabRawData.Visible)
			{
				FillGridRows();
			}
			else if (TabUsedTogether.Visible)
			{
				FillTogetherRows();
			}
			else if (TabEqual.Visible)
			{
				// The one selection helper is moved to the grid about to be filled, so ticks read
				// later by SaveSelected and GetAttributeValues refer to that grid's rows.
				if (selectionHelper != null && selectionHelper.View != gvEqual)
				{
					selectionHelper.View = gvEqual;
				}
				if (selectionHelper == null)
				{
					selectionHelper = new GridCheckMarksSelection(gvEqual, 0, 20, 30);
				}
				FillEqualsRows();
			}
			else if (TabAttributeValue.Visible)
			{
				if (selectionHelper != null && selectionHelper.View != gvAttributeValue)
				{
					selectionHelper.View = gvAttributeValue;
				}
				if (selectionHelper == null)
				{
					selectionHelper = new GridCheckMarksSelection(gvAttributeValue, 0, 20, 30);
				}
				FillValueRows();
			}
		}

		/// <summary>
		/// After the settings dialog is confirmed, the settings are serialized and hashed. Only
		/// when the hash differs from the stored one is the dictionary record updated and saved,
		/// with the regenerate flag set and processing started. An unchanged hash leaves storage
		/// and the engine untouched, though DSettings has already been replaced.
		/// </summary>
		private void SettingsButton_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (CurrentDictionary == null)
			{
				return;
			}
			using (var settingDilaog = new DictionarySettingsDialog())
			{
				settingDilaog.DSettings = CurrentDictionary.DSettings;
				settingDilaog.Type = CurrentDictionaryType;
				if (settingDilaog.ShowDialog() == DialogResult.OK)
				{
					CurrentDictionary.DSettings = settingDilaog.DSettings;
					var settingSerializer = new XmlSerializer(typeof(DictionarySettings));
					var stringWriterSettings = new StringWriter();
					settingSerializer.Serialize(stringWriterSettings, CurrentDictionary.DSettings);
					var dictionarySettingsXml = stringWriterSettings.ToString();
					var dictionarySettingsHash = CryptoUtils.GetMd5Hash(dictionarySettingsXml);
					if (String.Compare(CurrentProjectDictionary.SettingsHash, dictionarySettingsHash) != 0)
					{
						CurrentDictionary.Dictionary.DictionarySettings = dictionarySettingsXml;
						CurrentDictionary.Dictionary.SettingsHash = CryptoUtils.GetMd5Hash(dictionarySettingsXml);
						CurrentDictionary.DSettings = settingDilaog.DSettings;
						CurrentProjectDictionary.Settings = settingDilaog.DSettings;
						CurrentProjectDictionary.SettingsHash = dictionarySettingsHash;
						CurrentProjectDictionary.DictionarySettings = dictionarySettingsXml;
						using (var dService = ServiceFactory.CreateDictionaryService(true))
						{
							dService.UpdateProjectDictionary(CurrentDictionary.Dictionary);
						}
						customDictionary.RegenerateDictionary = true;
						DMController.ProcessingDictionary(customDictionary);
					}
				}
			}
		}

		/// <summary>
		/// Gives the dialog the built-in exception dictionary, then refreshes in case its words
		/// were edited.
		/// </summary>
		private void EditExceptionDictionaries_ItemClick(object sender, ItemClickEventArgs e)
		{
			var exceptionDictionary = new ExceptionDictionaryDialog();
			exceptionDictionary.AllDictException.Add(mainExceptionDictionary);
			exceptionDictionary.ShowDialog();
			RefreshAll();
		}

		private void NewDefinitionItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (DialogAddNewDefinition())
			{
				DoOnReloadHierarhy();
				RefreshAll();
			}
		}

		/// <summary>
		/// With an attribute already linked to the focused word, the user chooses: Yes adds another
		/// attribute, No edits the first linked one, Cancel stops before the hierarchy reload.
		/// Without a linked attribute, the new-attribute dialog opens directly.
		/// </summary>
		private void NewAttributeItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			var attributWord = GetCurrentDictionaryItem();
			if (attributWord != null)
			{
				if (attributWord.GetAttributes().Count > 0)
				{
					var messageResult = XtraMessageBox.Show(string.Format("There is a similar attribute. Add new attribute (Yes) or edit an existing attribute (No) ?", attributWord.Word),
					"Question",
					MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Question);
					switch (messageResult)
					{
						case DialogResult.Cancel:
							return;
						case DialogResult.Yes:
							{
								DialogAddNewAttribute(attributWord);
								break;
							}
						case DialogResult.No:
							{
								var attribut = attributWord.GetAttributes().First();
								EditAttribute(attribut);
								break;
							}
					}
				}
				else
				{
					DialogAddNewAttribute(attributWord);
				}
				DoOnReloadHierarhy();
				RefreshAll();
			}
		}

		/// <summary>
		/// If the focused word already exists in the vocabulary, the user confirms and the word's
		/// variants editor opens. Otherwise the add dialog runs, and on success the element is
		/// marked as a key word and linked to the stored word. Saved ticks are then cleared.
		/// </summary>
		private void NewVocabularyWord_ItemClick(object sender, ItemClickEventArgs e)
		{
			var dictionaryWord = GetCurrentDictionaryItem();
			if (dictionaryWord != null)
			{
				using (var vocabularyService = ServiceFactory.CreateVocabularyService(true))
				{
					var vocabularyWord = vocabularyService.GetWord(dictionaryWord.Word);
					if (vocabularyWord != null)
					{
						var res = XtraMessageBox.Show(string.Format("This is word already exist. Add new word variation? "),"Confirmation",MessageBoxButtons.YesNo ,MessageBoxIcon.Question);
						if (res == DialogResult.No)
							return;
						EditVocabularyWord(vocabularyWord);
					}
					else
					{
						var wordId = AddVocabularyWord(Guid.Empty, Guid.Empty, dictionaryWord.Word, null, true);
						if (wordId != Guid.Empty)
						{
							vocabularyWord = vocabularyService.GetById(wordId);
							dictionaryWord.AddVocabularyWordToList(vocabularyWord.Word);
							dictionaryWord.isKeyWord = true;
						}
					}
				}
				selectedWords.Clear();
				RefreshAll();
			}
		}

		/// <summary>
		/// Opens the variants editor for an existing vocabulary word, offering its stored
		/// variations merged with the words from GetWordEqual; Union drops duplicates. Returns true
		/// on OK, false on cancel or a null word.
		/// </summary>
		private bool EditVocabularyWord(VocabularyWord Word)
		{
			if (Word != null)
			{
				using (var vService = BrivoRia.BusinessLayer.Services.ServiceFactory.CreateVocabularyService(true))
				{
					var variations = vService.GetWordVariations(Word.Id);
					var listEqualWords = GetWordEqual();
					using (var vocabularyDialog = new EditVocabularyWordDialogVariants())
					{
						vocabularyDialog.Category = Word.Category;
						vocabularyDialog.Word = Word.Word;
						vocabularyDialog.WordId = Word.Id;
                        vocabularyDialog.WordsFromVocabulary = variations.Union(listEqualWords).ToList();
						if (vocabularyDialog.ShowDialog() != DialogResult.OK)
						{
							return false;
						}
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Shows the variants dialog for a new word prefilled with GetWordEqual and returns the id
		/// the dialog reports, or Guid.Empty when the user cancels.
		/// </summary>
		private Guid AddVocabularyWord(Guid propertyId, Guid definitionId, string word, List<string> variantionsWord, bool isNewWord)
		{
			using (var vocabularyDialog = new EditVocabularyWordDialogVariants())
			{
				vocabularyDialog.IsNewWord = isNewWord;
				vocabularyDialog.PropertyId = propertyId;
				vocabularyDialog.DefinitionId = definitionId;
				vocabularyDialog.Word = word;
				vocabularyDialog.WordsFromVocabulary = GetWordEqual();
				if (vocabularyDialog.ShowDialog() != DialogResult.OK) return Guid.Empty;
				var wordVariations = new List<string>();
				if (vocabularyDialog.Variations.IsNullOrEmpty())
				{
					wordVariations.Add(vocabularyDialog.Word);
				}
				else
				{
					wordVariations.AddRange(vocabularyDialog.Variations);
				}
				return vocabularyDialog.WordId;
			}
		}

		#region Grid Event

		/// <summary>
		/// A new focused word invalidates the ticks made for the previous one, so selectedWords is
		/// cleared before the side tabs are filled again.
		/// </summary>
		private void Dictionary_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			using (new WaitCursor())
			{
				selectedWords.Clear();
				RefreshAdditionalDictionaries();
			}
		}

		/// <summary>
		/// Handles page changes on both tab controls, so switching either one rebinds the main grid
		/// and fills the newly visible side tab.
		/// </summary>
		private void WordTabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
		{
			if (customDictionary != null)
			{
				using (new WaitCursor())
				{
					RefreshDictionary();
					RefreshAdditionalDictionaries();
				}
			}
		}

		/// <summary>
		/// In multiline mode the height is the larger of the measured text height and one line's
		/// height times (data length times 7 divided by column width), truncated to an integer,
		/// then capped at MaxRawDataRowHeight. For 200 characters in a 350-pixel column, 200 * 7 /
		/// 350 = 4 lines. Otherwise every row gets one line's height.
		/// </summary>
		private void gvRawData_CalcRowHeight(object sender, DevExpress.XtraGrid.Views.Grid.RowHeightEventArgs e)
		{
			var row = gvRawData.GetRow(e.RowHandle);
			if (row != null && row is SourceRowData)
			{
				var source = gvRawData.GetViewInfo().GInfo.Graphics;
				var data = (SourceRowData)row;
				if (CurrentProjectDictionary.Settings.IsMultiline)
				{
					var sizeLines = gvRawData.PaintAppearance.Row.CalcTextSizeInt(source, data.DataRow.Data + data.DataRow.Data, colRawData.Width);
					var height = Math.Max(sizeLines.Height, 
						gvRawData.PaintAppearance.Row.CalcTextSizeInt(source, "", 100).Height * (int)(data.DataRow.Data.Length * 7d / colRawData.Width));
					e.RowHeight = height > CurrentProjectDictionary.Settings.MaxRawDataRowHeight ? CurrentProjectDictionary.Settings.MaxRawDataRowHeight : height;
				}
				else
				{
					e.RowHeight = gvRawData.PaintAppearance.Row.CalcTextSizeInt(source, "", 100).Height;
				}
			}
		}

		/// <summary>
		/// Columns tagged "Num" show a 1-based row number instead of a field value: row handle 0
		/// shows "1". Negative handles, used by special rows such as the auto-filter row, are left
		/// alone.
		/// </summary>
		private void Grid_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			if (e.Column.Tag == "Num" && e.RowHandle >= 0)
			{
				e.DisplayText = (e.RowHandle + 1).ToString();
			}
		}

		/// <summary>
		/// When some data sets were already generated, the user picks between reusing them (Yes)
		/// and regenerating (No, which sets RegenerateDictionary); the engine then processes the
		/// current dictionary.
		/// </summary>
		private void GenerateDictionary(CustomDictionaryOfProject dictionary)
		{
			if (CurrentProjectDictionary != null)
			{
				using (var dService = ServiceFactory.CreateDictionaryService(true))
				{
					if (dictionary.DataSets.Where(d => d.IsGenerated).Count() > 0)
					{
						if (XtraMessageBox.Show("The dictionary has datasource with already existed dictionary. Use this dictionary or regenerate it?\n\n For use this dictionary - press 'Yes'.\n For regenerate - press 'No'.",
							"Use the existing dictionaries?",
							MessageBoxButtons.YesNo,
							MessageBoxIcon.Question)
							== DialogResult.No)
						{
							dictionary.RegenerateDictionary = true;
						}
					}
					DMController.ProcessingDictionary(customDictionary);
				}
			}
		}

		/// <summary>
		/// Rebuilds the dictionary from the focused project dictionary before generating, so the
		/// newest stored settings and data sets are used.
		/// </summary>
		private void GenerateButton_ItemClick(object sender, ItemClickEventArgs e)
		{
			SetCurrentDictionary();
			GenerateDictionary(customDictionary);
			RefreshAll();
		}

		/// <summary>
		/// Clicks in the two hyperlink columns open editors: the attribute link edits the word's
		/// first attribute, and the vocabulary link edits the vocabulary entry of the word's first
		/// linked word. Clicks elsewhere do nothing.
		/// </summary>
		private void GridDictionary_MouseUp(object sender, MouseEventArgs e)
		{
			GridHitInfo hitInfo = gvDictionary.CalcHitInfo(e.Location);
			if (hitInfo.InRowCell)
			{
				var word = gvDictionary.GetRow(hitInfo.RowHandle) as ElementOfDictionary;
				if (word != null)
				{
					if (hitInfo.Column == colDictionaryAtributeLink)
					{
						if (word.GetAttributes().Count > 0)
						{
							var attribut = word.GetAttributes().First();
							if (attribut != null)
							{
								EditAttribute(attribut);
							}
						}
					}
					else if (hitInfo.Column == colDictionaryRuleLink)
					{
						var words = word.GetWords();
						if (words != null && words.Count > 0)
						{

							using (var vService = BrivoRia.BusinessLayer.Services.ServiceFactory.CreateVocabularyService(true))
							{
								var vocabularyWord = vService.GetWord(words[0]);
								EditVocabularyWord(vocabularyWord);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Opens the attribute dialog against the first definition that contains the attribute; an
		/// attribute in no definition only produces an information message.
		/// </summary>
		private void EditAttribute(PropertyItem attributeItem)
		{
			List<PropertyInfo> definitions;
			using (var defService = BrivoRia.BusinessLayer.Services.ServiceFactory.CreateDefinitionService(true))
			{
				definitions = defService.GetDefinitionListForProperty(attributeItem.Id);
			}
			if (definitions != null && definitions.Count > 0)
			{
				using (var editAttributeDialog = new EditAttributeDialog())
				{
					editAttributeDialog.DefinitionId = definitions.FirstOrDefault().DefinitionId;
					editAttributeDialog.PropertyId = attributeItem.Id;
					editAttributeDialog.PropertyName = attributeItem.Name;
					editAttributeDialog.ShowDialog();
				}
			}
			else
				XtraMessageBox.Show(string.Format("Attribute {0} is not included in any one definition", attributeItem.Name), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void EditRegexp(Guid regexpId, List<RawData> testData)
		{
			using (var patternDesigner = new PatternDesinger(false))
			{
				using (var regexpService = BrivoRia.BusinessLayer.Services.ServiceFactory.CreateRegexpService(true))
				{
					var regexp = regexpService.GetById(regexpId);
					patternDesigner.Regexp = regexp;
					patternDesigner.MatchDatasExample = testData;
					patternDesigner.ShowDialog();
				}
			}
		}

		/// <summary>
		/// For each expression changed in the dialog, the edited element is removed, and its
		/// occurrences are merged into an existing element with the new word (compared
		/// case-insensitively) or put into a new element. WordsCount rises by one per occurrence,
		/// and the weight is recomputed.
		/// </summary>
		private void EditNumericExpression_ItemClick(object sender, ItemClickEventArgs e)
		{
			var NumbericEditDialog = new EditNumericExpressionDialog();
			NumbericEditDialog.dSettings = CurrentProjectDictionary.Settings;
			if (NumbericEditDialog.ShowDialog() == DialogResult.OK)
			{
				var callChange = NumbericEditDialog.GetEditExpressionList().Where(i => i.IsChanged());
                
				foreach (var editItem in callChange)
				{
					customDictionary.ElementsDictionary.Remove(editItem.EditElement);

                    var dictionaryElement = customDictionary.ElementsDictionary.FirstOrDefault(s => string.Compare(s.Word, editItem.EditElementWord, StringComparison.OrdinalIgnoreCase) == 0);

					if (dictionaryElement != null)
					{
						foreach (var sourceData in editItem.GetSourceRowDatas())
						{
                            foreach (TextBorder textBorder in sourceData.WordBorders)
                            {
                                dictionaryElement.AddBorder(sourceData.DataRow, textBorder.StartPos, textBorder.StartPos + editItem.EditElementWord.Length);
                                dictionaryElement.WordsCount++;
                            }
						}
						// Weight = round(RecordsCount / WordsCount * RecordsCount / element count
						// * (1 - |7 - word length| / 50) * 1000, 5). With 4 records, 8
						// occurrences, 100 elements and a 5-letter word: 0.5 * 4 / 100 = 0.02,
						// times 0.96, times 1000 gives 19.2. The arithmetic is double, so a zero
						// WordsCount gives NaN or infinity instead of throwing.
						dictionaryElement.Weight = (float)Math.Round(1.0 * dictionaryElement.RecordsCount / dictionaryElement.WordsCount * dictionaryElement.RecordsCount / (customDictionary.ElementsDictionary.Count) * (1.0 - Math.Abs(7.0 - dictionaryElement.Word.Length) / 50) * 1000.0, 5);
					}
					else
					{
						var dictElement = new ElementOfDictionary(editItem.EditElementWord, 0, 0, 0f);
						foreach (var sourceData in editItem.GetSourceRowDatas())
						{
							foreach (var wordPosition in sourceData.WordBorders)
							{
								dictElement.AddBorder(sourceData.DataRow, wordPosition.StartPos,
								  wordPosition.StartPos + editItem.EditElementWord.Length);
								dictElement.WordsCount++;
							}
						}
						// Same formula as above, computed before the new element is added, so the
						// element count does not yet include it.
						dictElement.Weight = (float)Math.Round(1.0 * dictElement.RecordsCount / dictElement.WordsCount * dictElement.RecordsCount / (customDictionary.ElementsDictionary.Count) * (1.0 - Math.Abs(7.0 - dictElement.Word.Length) / 50) * 1000.0, 5);
						customDictionary.ElementsDictionary.Add(dictElement);
					}
				}
			}
			RefreshAll();
		}

		/// <summary>
		/// Shared by the main, Used Together and Similar grids; opens a dialog listing the raw data
		/// of the focused element. Rows of other types, such as the anonymous Used Together rows,
		/// open nothing.
		/// </summary>
		private void Grid_DoubleClick(object sender, EventArgs e)
		{
			var gc = sender as GridControl;
			if (gc != null)
			{
				var view = gc.MainView as GridView;
				if (view != null)
				{
					var element = view.GetFocusedRow() as ElementOfDictionary;
					if (element != null)
					{
						new ShowNumberExpressionRaw() { rawElements = element.GetRawData() }.ShowDialog();
					}
				}
			}
		}

		/// <summary>
		/// Seeds the pattern designer with one sample per occurrence of each selected word in its
		/// source rows, holding the row text, the word and the occurrence's start offset.
		/// </summary>
		private void NewRegxp_ItemClick(object sender, ItemClickEventArgs e)
		{
			using (var patternDesigner = new PatternDesinger(false))
			{
                using (var regexpService = ServiceFactory.CreateRegexpService(true))
				{
					patternDesigner.SampleText = "New Pattern";
					foreach (var element in GetSelectedElement())
					{
						foreach (var sourceDataRow in element.GetSourceDataWithPartOfText(0, 0))
						{
							foreach (var wordBorder in sourceDataRow.WordBorders)
							{
								var valueExpressionItem = new ValueExpression(sourceDataRow.DataRow.Data, element.Word, wordBorder.StartPos);
								patternDesigner.SourceListExpression.Add(valueExpressionItem);
							}
						}
					}
					patternDesigner.ShowDialog(this);
				}
			}
		}

		private void ReloadButton_ItemClick(object sender, ItemClickEventArgs e)
		{
			ReloadDictionary();
		}

		private void ProjectDictionaryControl_OnProjectDictionaryChanged(object sender, EventArgs e)
		{
		}

		private void ProjectDictionaryControl_OnDictionaryDataSourceChanged(object sender, EventArgs e)
		{
			ReloadDictionary();
		}

		private void ProjectDictionaryControl_DoOnDictionaryFocusedChanged(object sender, EventArgs e)
		{
			ReloadDictionary();
		}

		#endregion //Grid Event

		public string TopicId
		{
			get { return "dictionary.html"; }
		}

		/// <summary>
		/// Handlers are attached here and removed and re-added only by _handleSessionChanged, so
		/// the subscription count stays at one. The splitter is set to half the split container's
		/// width, 388 for the designer width of 777.
		/// </summary>
		private void DictionaryControl_Load(object sender, EventArgs e)
		{
			ProjectDictionaryControl.OnProjectDictionaryChanged += ProjectDictionaryControl_OnProjectDictionaryChanged;
			ProjectDictionaryControl.OnDictionaryFocusedChanged += ProjectDictionaryControl_DoOnDictionaryFocusedChanged;
			ProjectDictionaryControl.OnDictionaryDataSourceChanged += ProjectDictionaryControl_OnDictionaryDataSourceChanged;
			splitContainerControl1.SplitterPosition = splitContainerControl1.Size.Width / 2;
            UpdateUndoRedoButtonsEnabledState();
		}

		/// <summary>
		/// Starts the attribute wizard for the selected elements. If any already has an attribute,
		/// the wizard opens on that attribute's id; otherwise it opens on the focused word. On OK,
		/// the new attribute is attached to every selected element, the rules are reset and
		/// reloaded, and the hierarchy and grids are refreshed.
		/// </summary>
		private void GenerateAttributesButton_ItemClick(object sender, ItemClickEventArgs e)
		{
			var wordDictionary = GetCurrentDictionaryItem();
			if (wordDictionary != null)
			{
				var listWordDictionary = GetSelectedElement();
				if (listWordDictionary != null && listWordDictionary.Count > 0)
				{
					GenerateAttributeWizard generateTemplatesDialog;
					var wordWithAttribute = listWordDictionary.FirstOrDefault(i => i.GetAttributes().Count > 0);
					// The caption lists the selected words joined by ", ", such as "size, width".
					var wordsCaption = string.Join(", ", (listWordDictionary.Select(w => w.Word).ToArray()));
					if (wordWithAttribute != null)
					{
						generateTemplatesDialog = new GenerateAttributeWizard(
							wordWithAttribute.GetAttributes().FirstOrDefault().Id,
							wordsCaption,
							GetAttributeValues(listWordDictionary));
					}
					else
					{
						generateTemplatesDialog = new GenerateAttributeWizard(
							wordDictionary.Word,
							wordsCaption,
							GetAttributeValues(listWordDictionary));
					}
					using (generateTemplatesDialog)
					{
						if (generateTemplatesDialog.ShowDialog() == DialogResult.OK)
						{
							foreach (var word in listWordDictionary)
							{
								word.AddAttributeToList(new PropertyItem()
								{
									Id = generateTemplatesDialog.AttributeDefinition.PropertyId,
									Name = generateTemplatesDialog.AttributeDefinition.Name,
									Description = generateTemplatesDialog.Attribute.Description,
									IsSpecial = generateTemplatesDialog.AttributeDefinition.IsSpecial
								});
							}
							DMController.ResetAnalyzeRules();
							DMController.ReloadRules();
							DoOnReloadHierarhy();
							RefreshAll();
						}
					}
				}
			}
		}

		/// <summary>
		/// Saves ticks only while the Similar tab is shown; ticks in the Attribute Value grid are
		/// read straight from the helper when needed.
		/// </summary>
		private void selectionHelper_SelectionChanged(object sender, EventArgs e)
		{
			if (TabEqual.Visible)
			{
				SaveSelected();
			}
		}

		/// <summary>
		/// Empties the Raw Data grid on each visibility change, so rows for a previously focused
		/// word are not shown when the control reappears.
		/// </summary>
		private void DictionaryControl_VisibleChanged(object sender, EventArgs e)
		{
			gvRawData.RefreshData();
			bsRawData.DataSource = null;
			GridRows.RefreshDataSource();
		}

		private void DictionaryControl_Enter(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// A press with any modifier key, a non-left button or outside a data row clears the drag
		/// origin, so MouseMove will not start a drag.
		/// </summary>
		private void GridDictionary_MouseDown(object sender, MouseEventArgs e)
		{
			var hit = gvDictionary.CalcHitInfo(e.X, e.Y);
			downHitInfo = null;
			if (ModifierKeys != Keys.None) return;
			if (e.Button == MouseButtons.Left && hit.RowHandle >= 0)
				downHitInfo = hit;
		}

		/// <summary>
		/// Starts a drag once the pointer leaves a rectangle of the system drag size centred on the
		/// press point. With a 4x4 drag size and a press at (100, 50), the rectangle spans x 98 to
		/// 101, so moving to x 103 starts the drag. The selected words are sent to
		/// OnTreeListDragAndDrop and the event is marked handled so the grid does not also process
		/// it.
		/// </summary>
		private void GridDictionary_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && downHitInfo != null)
			{
				Size dragSize = SystemInformation.DragSize;
				Rectangle dragRect = new Rectangle(new Point(downHitInfo.HitPoint.X - dragSize.Width / 2, downHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);

				if (!dragRect.Contains(new Point(e.X, e.Y)))
				{
					var listTreeWord = gvDictionary.GetSelectedRows().Select(r => gvDictionary.GetRow(r)).OfType<ElementOfDictionary>().Select(i => i.Word).ToList();
					if (listTreeWord != null)
					{
						if (OnTreeListDragAndDrop != null)
							OnTreeListDragAndDrop(listTreeWord);
					}
					downHitInfo = null;
					DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
				}
			}
		}

        /// <summary>
        /// Records the words added to an attribute in the undo history, keeping the ids and
        /// variation options that an undo needs, and updates the buttons.
        /// </summary>
        public void DictionaryControl_OnWordsAddedToAttribute(object sender, WordsAddedEventArgs e)
        {
            WordsManager.Add(e.PropertyId, e.DefinitionId, e.Words, e.VariationGenerationOptions);
            UpdateUndoRedoButtonsEnabledState();
        }

        #region Undo/Redo methods

        private void UndoAddWordButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            WordsManager.Undo();
            UpdateUndoRedoButtonsEnabledState();
        }

        private void RedoAddWordButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            WordsManager.Redo();
            UpdateUndoRedoButtonsEnabledState();
        }

        /// <summary>
        /// Each button is enabled only while its stack has entries and shows the count in its
        /// caption, such as "Undo (3)"; with none it falls back to the plain caption.
        /// </summary>
        private void UpdateUndoRedoButtonsEnabledState()
        {
            if (WordsManager != null && WordsManager.UndoCount > 0)
            {
                UndoAddWordButton.Enabled = true;
                UndoAddWordButton.Caption = string.Format("Undo ({0})", WordsManager.UndoCount);
            }
            else
            {
                UndoAddWordButton.Enabled = false;
                UndoAddWordButton.Caption = "Undo";
            }

            if (WordsManager != null && WordsManager.RedoCount > 0)
            {
                RedoAddWordButton.Enabled = true;
                RedoAddWordButton.Caption = string.Format("Redo ({0})", WordsManager.RedoCount);
            }
            else
            {
                RedoAddWordButton.Enabled = false;
                RedoAddWordButton.Caption = "Redo";
            }
        }

        #endregion // Undo/Redo

        #region MainForm events

        /// <summary>
        /// Raised by the controller, possibly from another thread; when it arrives off the UI
        /// thread the refresh is marshalled through Invoke, and a call already on the UI thread
        /// takes no action here.
        /// </summary>
        private void _tsHandleDictionaryChanged(object sender, EventArgs args)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => RefreshAll()));
            }
        }

        /// <summary>
        /// Only an activated control reactivates. The history panel handlers are detached while
        /// Activated runs on the UI thread, so its reload does not trigger ReloadDictionary, and
        /// are reattached afterwards. If no project is open, Activated returns early and
        /// isActivated stays false.
        /// </summary>
        private void _handleSessionChanged(object sender, Guid args)
        {
            if (isActivated)
            {
                ProjectDictionaryControl.OnProjectDictionaryChanged -= ProjectDictionaryControl_OnProjectDictionaryChanged;
                ProjectDictionaryControl.OnDictionaryFocusedChanged -= ProjectDictionaryControl_DoOnDictionaryFocusedChanged;
                ProjectDictionaryControl.OnDictionaryDataSourceChanged -= ProjectDictionaryControl_OnDictionaryDataSourceChanged;
                isActivated = false;
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(Activated));
                }
                else
                {
                    Activated();
                }
                ProjectDictionaryControl.OnProjectDictionaryChanged += ProjectDictionaryControl_OnProjectDictionaryChanged;
                ProjectDictionaryControl.OnDictionaryFocusedChanged += ProjectDictionaryControl_DoOnDictionaryFocusedChanged;
                ProjectDictionaryControl.OnDictionaryDataSourceChanged += ProjectDictionaryControl_OnDictionaryDataSourceChanged;
            }
        }

        /// <summary>
        /// Undo history refers to the previous project's attributes, so it is emptied on every
        /// project change.
        /// </summary>
        private void _handleProjectChanged(object sender, ProjectChangedEventArgs args)
        {
            if (WordsManager != null)
            {
                WordsManager.Clear();
                UpdateUndoRedoButtonsEnabledState();
            }
        }

        #endregion // MainForm events

		#region Component Designer generated code

		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraBars.BarButtonItem bbiFilterSettings;
		private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
		private DevExpress.XtraTab.XtraTabControl DictionatyTabControl;
		private DevExpress.XtraTab.XtraTabPage TabWord;
		private DevExpress.XtraGrid.GridControl GridDictionary;
		private DevExpress.XtraGrid.Views.Grid.GridView gvDictionary;
		private DevExpress.XtraGrid.Columns.GridColumn colDictionaryNum;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit CheckEditItem;
		private DevExpress.XtraGrid.Columns.GridColumn colDictionaryIsRule;
		private DevExpress.XtraGrid.Columns.GridColumn colDictionaryWord;
		private DevExpress.XtraGrid.Columns.GridColumn colDictionaryWordsСount;
		private DevExpress.XtraGrid.Columns.GridColumn colDictionaryRecordsСount;
		private DevExpress.XtraGrid.Columns.GridColumn colDictionaryWeight;
		private DevExpress.XtraTab.XtraTabControl AdditionalDictionaryTabControl;
		private DevExpress.XtraTab.XtraTabPage TabRawData;
		private DevExpress.XtraGrid.GridControl GridRows;
		private DevExpress.XtraGrid.Views.Grid.GridView gvRawData;
		private DevExpress.XtraGrid.Columns.GridColumn colItemName;
		private DevExpress.XtraGrid.Columns.GridColumn colRawData;
		private DevExpress.XtraGrid.Columns.GridColumn colHyperlink;
		private DevExpress.XtraTab.XtraTabPage TabUsedTogether;
		private DevExpress.XtraGrid.GridControl GridUsedTogetherWord;
		private DevExpress.XtraGrid.Views.Grid.GridView gvOffenAlong;
		private DevExpress.XtraGrid.Columns.GridColumn colNumTogether;
		private DevExpress.XtraGrid.Columns.GridColumn colOffenWord;
		private DevExpress.XtraGrid.Columns.GridColumn colOffenCount;
		private DevExpress.XtraTab.XtraTabPage TabEqual;
		private DevExpress.XtraGrid.GridControl GridEqual;
		private DevExpress.XtraGrid.Views.Grid.GridView gvEqual;
		private DevExpress.XtraGrid.Columns.GridColumn colNumEquals;
		private DevExpress.XtraGrid.Columns.GridColumn colEqualWord;
		private DevExpress.XtraGrid.Columns.GridColumn colEqualRecordsCount;
		private DevExpress.XtraGrid.Columns.GridColumn WordsCount;
		private DevExpress.XtraBars.BarManager DictionaryBarManager;
		private DevExpress.XtraBars.Bar DictionaryToolBarbar;
		private DevExpress.XtraBars.BarButtonItem SettingsButton;
		private DevExpress.XtraBars.BarEditItem beiTopRecord;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
		private DevExpress.XtraBars.BarEditItem barEditItem1;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
		private DevExpress.XtraBars.BarButtonItem EditExceptionDictionaries;
		private DevExpress.XtraBars.BarSubItem NewHierarchyItem;
		private DevExpress.XtraBars.BarButtonItem NewDefinitionItem;
		private DevExpress.XtraBars.BarButtonItem NewAttributeItem;
		private DevExpress.XtraBars.BarDockControl barDockControl1;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarButtonItem barButtonItem2;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private DevExpress.XtraBars.BarButtonItem bbiApplayFilter;
		private DevExpress.XtraBars.BarButtonItem barButtonItem1;
		private System.Windows.Forms.BindingSource bsWords;
		private DevExpress.XtraBars.BarButtonItem NewRegxp;
		private DevExpress.XtraBars.BarButtonItem NewVocabularyWord;
		private System.Windows.Forms.BindingSource bsNumerics;
		private DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit RawDataRichTextEdit;
		private DevExpress.XtraGrid.Columns.GridColumn colSoundex;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit UsedAlgorithmCheckEdit;
		private DevExpress.XtraGrid.Columns.GridColumn colPorter;
		private DevExpress.XtraGrid.Columns.GridColumn colJaroWinkler;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit RawDataMemoEdit;
		private DevExpress.XtraGrid.Columns.GridColumn colTWeight;
		private DevExpress.XtraGrid.Columns.GridColumn colNumericMatch;
		private System.Windows.Forms.BindingSource bsRegexp;
		private DevExpress.XtraGrid.Columns.GridColumn colOneRegexp;
		private DevExpress.XtraGrid.Columns.GridColumn colTunable;
		private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit RawDataHyperLink;
		private DevExpress.XtraBars.BarSubItem EditButton;
		private DevExpress.XtraBars.BarButtonItem EditNumericExpression;
		private DevExpress.XtraBars.BarButtonItem barButtonItem3;
		private DevExpress.XtraGrid.Columns.GridColumn colDictionaryPositionInText;
		private System.Windows.Forms.BindingSource bsAttributes;
		private DevExpress.XtraGrid.Columns.GridColumn colPartOfText;
		private DevExpress.XtraGrid.Columns.GridColumn colDictionaryAtributeLink;
		private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit HyperLinkAtributeWord;
		private DevExpress.XtraGrid.Columns.GridColumn colScoreSoundex;
		private DevExpress.XtraGrid.Columns.GridColumn colScorePorter;
		private DevExpress.XtraGrid.Columns.GridColumn colScoreJaroWinkler;
		private DevExpress.XtraGrid.Columns.GridColumn colScoreNumericMatch;
		private DevExpress.XtraGrid.Columns.GridColumn colScoreTunableAlgorithm;
		private DevExpress.XtraGrid.Columns.GridColumn colScore;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraBars.Docking.DockManager DictionaryDockManager;
		private DevExpress.XtraBars.Docking.DockPanel ProjectDictionariesHistoryPanel;
		private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
		/// <summary>
		/// History panel whose focused project dictionary drives CurrentProjectDictionary and whose
		/// events trigger ReloadDictionary.
		/// </summary>
		private ProjectDictionaryHistoryControl ProjectDictionaryControl;
		private DevExpress.XtraBars.BarButtonItem ReloadButton;
		private DevExpress.XtraTab.XtraTabPage TabAttributeValue;
		private DevExpress.XtraGrid.GridControl GridAttributeValue;
		private DevExpress.XtraGrid.Views.Grid.GridView gvAttributeValue;
		private DevExpress.XtraGrid.Columns.GridColumn colNumValue;
		private DevExpress.XtraGrid.Columns.GridColumn colAttributeValue;
		private DevExpress.XtraGrid.Columns.GridColumn colValueCount;
		private DevExpress.XtraGrid.Columns.GridColumn colMetaphone3;
		private DevExpress.XtraGrid.Columns.GridColumn colScoreMetaphone3;
		private DevExpress.XtraGrid.Columns.GridColumn colDictionaryRuleLink;
		private DevExpress.XtraBars.BarButtonItem GenerateButton;
		private DevExpress.XtraBars.BarSubItem barSubItem2;
		private DevExpress.XtraBars.BarLinkContainerItem barLinkContainerItem1;
		private DevExpress.XtraBars.BarButtonItem GenerateAttributesButton;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
		private DevExpress.XtraGrid.Columns.GridColumn colScoreLevenstein;
		private System.Windows.Forms.BindingSource bsRawData;
		private DevExpress.XtraBars.BarButtonItem UndoAddWordButton;
		private DevExpress.XtraBars.BarButtonItem RedoAddWordButton;

		/// <summary>
		/// Disposes the components container, which owns the binding sources and the bar and dock
		/// managers created with it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the control tree: a split container with the main word grid on the left and the
		/// four side tabs on the right, the toolbar, and the history panel docked on the right. It
		/// wires the grid, tab, toolbar and mouse events that the handlers in this class rely on,
		/// and sets the Tag "Num" used by Grid_CustomDrawCell.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DictionaryControl));
			this.bbiFilterSettings = new DevExpress.XtraBars.BarButtonItem();
			this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
			this.DictionatyTabControl = new DevExpress.XtraTab.XtraTabControl();
			this.TabWord = new DevExpress.XtraTab.XtraTabPage();
			this.GridDictionary = new DevExpress.XtraGrid.GridControl();
			this.bsWords = new System.Windows.Forms.BindingSource(this.components);
			this.gvDictionary = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colDictionaryNum = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDictionaryIsRule = new DevExpress.XtraGrid.Columns.GridColumn();
			this.CheckEditItem = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.colDictionaryWord = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDictionaryWordsСount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDictionaryRecordsСount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDictionaryPositionInText = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDictionaryWeight = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDictionaryAtributeLink = new DevExpress.XtraGrid.Columns.GridColumn();
			this.HyperLinkAtributeWord = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
			this.colDictionaryRuleLink = new DevExpress.XtraGrid.Columns.GridColumn();
			this.AdditionalDictionaryTabControl = new DevExpress.XtraTab.XtraTabControl();
			this.TabRawData = new DevExpress.XtraTab.XtraTabPage();
			this.GridRows = new DevExpress.XtraGrid.GridControl();
			this.bsRawData = new System.Windows.Forms.BindingSource(this.components);
			this.gvRawData = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colItemName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRawData = new DevExpress.XtraGrid.Columns.GridColumn();
			this.RawDataRichTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit();
			this.colPartOfText = new DevExpress.XtraGrid.Columns.GridColumn();
			this.RawDataMemoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
			this.colHyperlink = new DevExpress.XtraGrid.Columns.GridColumn();
			this.RawDataHyperLink = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
			this.TabUsedTogether = new DevExpress.XtraTab.XtraTabPage();
			this.GridUsedTogetherWord = new DevExpress.XtraGrid.GridControl();
			this.gvOffenAlong = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colNumTogether = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOffenWord = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOffenCount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTWeight = new DevExpress.XtraGrid.Columns.GridColumn();
			this.TabEqual = new DevExpress.XtraTab.XtraTabPage();
			this.GridEqual = new DevExpress.XtraGrid.GridControl();
			this.gvEqual = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colNumEquals = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colEqualWord = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colEqualRecordsCount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.WordsCount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSoundex = new DevExpress.XtraGrid.Columns.GridColumn();
			this.UsedAlgorithmCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.colPorter = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colJaroWinkler = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colMetaphone3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colNumericMatch = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOneRegexp = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTunable = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colScoreSoundex = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colScorePorter = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colScoreJaroWinkler = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colScoreMetaphone3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colScoreNumericMatch = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colScoreTunableAlgorithm = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colScore = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colScoreLevenstein = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.TabAttributeValue = new DevExpress.XtraTab.XtraTabPage();
			this.GridAttributeValue = new DevExpress.XtraGrid.GridControl();
			this.gvAttributeValue = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colNumValue = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAttributeValue = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colValueCount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.bsNumerics = new System.Windows.Forms.BindingSource(this.components);
			this.bsRegexp = new System.Windows.Forms.BindingSource(this.components);
			this.bsAttributes = new System.Windows.Forms.BindingSource(this.components);
			this.DictionaryBarManager = new DevExpress.XtraBars.BarManager(this.components);
			this.DictionaryToolBarbar = new DevExpress.XtraBars.Bar();
			this.GenerateButton = new DevExpress.XtraBars.BarButtonItem();
			this.ReloadButton = new DevExpress.XtraBars.BarButtonItem();
			this.SettingsButton = new DevExpress.XtraBars.BarButtonItem();
			this.EditExceptionDictionaries = new DevExpress.XtraBars.BarButtonItem();
			this.NewHierarchyItem = new DevExpress.XtraBars.BarSubItem();
			this.NewDefinitionItem = new DevExpress.XtraBars.BarButtonItem();
			this.NewAttributeItem = new DevExpress.XtraBars.BarButtonItem();
			this.NewRegxp = new DevExpress.XtraBars.BarButtonItem();
			this.NewVocabularyWord = new DevExpress.XtraBars.BarButtonItem();
			this.GenerateAttributesButton = new DevExpress.XtraBars.BarButtonItem();
			this.EditButton = new DevExpress.XtraBars.BarSubItem();
			this.EditNumericExpression = new DevExpress.XtraBars.BarButtonItem();
			this.UndoAddWordButton = new DevExpress.XtraBars.BarButtonItem();
			this.RedoAddWordButton = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.DictionaryDockManager = new DevExpress.XtraBars.Docking.DockManager(this.components);
			this.ProjectDictionariesHistoryPanel = new DevExpress.XtraBars.Docking.DockPanel();
			this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
			this.ProjectDictionaryControl = new ProjectDictionaryHistoryControl();
			this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
			this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
			this.bbiApplayFilter = new DevExpress.XtraBars.BarButtonItem();
			this.beiTopRecord = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
			this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
			this.barLinkContainerItem1 = new DevExpress.XtraBars.BarLinkContainerItem();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
			this.splitContainerControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DictionatyTabControl)).BeginInit();
			this.DictionatyTabControl.SuspendLayout();
			this.TabWord.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GridDictionary)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsWords)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvDictionary)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CheckEditItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.HyperLinkAtributeWord)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AdditionalDictionaryTabControl)).BeginInit();
			this.AdditionalDictionaryTabControl.SuspendLayout();
			this.TabRawData.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GridRows)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsRawData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvRawData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RawDataRichTextEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RawDataMemoEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RawDataHyperLink)).BeginInit();
			this.TabUsedTogether.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GridUsedTogetherWord)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvOffenAlong)).BeginInit();
			this.TabEqual.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GridEqual)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvEqual)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.UsedAlgorithmCheckEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			this.TabAttributeValue.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GridAttributeValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvAttributeValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsNumerics)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsRegexp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsAttributes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DictionaryBarManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DictionaryDockManager)).BeginInit();
			this.ProjectDictionariesHistoryPanel.SuspendLayout();
			this.dockPanel1_Container.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
			this.SuspendLayout();
			// 
			// bbiFilterSettings
			// 
			this.bbiFilterSettings.Caption = "Apply Settings";
			this.bbiFilterSettings.Id = 6;
			this.bbiFilterSettings.Name = "bbiFilterSettings";
			// 
			// splitContainerControl1
			// 
			this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerControl1.Location = new System.Drawing.Point(0, 47);
			this.splitContainerControl1.Name = "splitContainerControl1";
			this.splitContainerControl1.Panel1.Controls.Add(this.DictionatyTabControl);
			this.splitContainerControl1.Panel1.Text = "Panel1";
			this.splitContainerControl1.Panel2.Controls.Add(this.AdditionalDictionaryTabControl);
			this.splitContainerControl1.Panel2.Text = "Panel2";
			this.splitContainerControl1.Size = new System.Drawing.Size(777, 545);
			this.splitContainerControl1.SplitterPosition = 457;
			this.splitContainerControl1.TabIndex = 4;
			this.splitContainerControl1.Text = "splitContainerControl1";
			// 
			// DictionatyTabControl
			// 
			this.DictionatyTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DictionatyTabControl.Location = new System.Drawing.Point(0, 0);
			this.DictionatyTabControl.Name = "DictionatyTabControl";
			this.DictionatyTabControl.SelectedTabPage = this.TabWord;
			this.DictionatyTabControl.Size = new System.Drawing.Size(457, 545);
			this.DictionatyTabControl.TabIndex = 1;
			this.DictionatyTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
			this.TabWord});
			this.DictionatyTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.WordTabControl_SelectedPageChanged);
			// 
			// TabWord
			// 
			this.TabWord.Controls.Add(this.GridDictionary);
			this.TabWord.Name = "TabWord";
			this.TabWord.Size = new System.Drawing.Size(451, 517);
			this.TabWord.Text = "Vocabulary";
			// 
			// GridDictionary
			// 
			this.GridDictionary.Cursor = System.Windows.Forms.Cursors.Default;
			this.GridDictionary.DataSource = this.bsWords;
			this.GridDictionary.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GridDictionary.Location = new System.Drawing.Point(0, 0);
			this.GridDictionary.MainView = this.gvDictionary;
			this.GridDictionary.Name = "GridDictionary";
			this.GridDictionary.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.CheckEditItem,
			this.HyperLinkAtributeWord});
			this.GridDictionary.Size = new System.Drawing.Size(451, 517);
			this.GridDictionary.TabIndex = 1;
			this.GridDictionary.UseEmbeddedNavigator = true;
			this.GridDictionary.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gvDictionary});
			this.GridDictionary.DoubleClick += new System.EventHandler(this.Grid_DoubleClick);
			this.GridDictionary.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GridDictionary_MouseDown);
			this.GridDictionary.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GridDictionary_MouseMove);
			this.GridDictionary.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GridDictionary_MouseUp);
			// 
			// gvDictionary
			// 
			this.gvDictionary.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colDictionaryNum,
			this.colDictionaryIsRule,
			this.colDictionaryWord,
			this.colDictionaryWordsСount,
			this.colDictionaryRecordsСount,
			this.colDictionaryPositionInText,
			this.colDictionaryWeight,
			this.colDictionaryAtributeLink,
			this.colDictionaryRuleLink});
			this.gvDictionary.GridControl = this.GridDictionary;
			this.gvDictionary.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
			new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "RuleAttributeListString", this.colDictionaryAtributeLink, "")});
			this.gvDictionary.Name = "gvDictionary";
			this.gvDictionary.OptionsBehavior.Editable = false;
			this.gvDictionary.OptionsBehavior.ReadOnly = true;
			this.gvDictionary.OptionsDetail.EnableMasterViewMode = false;
			this.gvDictionary.OptionsSelection.MultiSelect = true;
			this.gvDictionary.OptionsView.ShowAutoFilterRow = true;
			this.gvDictionary.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.Grid_CustomDrawCell);
			this.gvDictionary.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.Dictionary_FocusedRowChanged);
			// 
			// colDictionaryNum
			// 
			this.colDictionaryNum.Caption = "№";
			this.colDictionaryNum.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colDictionaryNum.Name = "colDictionaryNum";
			this.colDictionaryNum.OptionsColumn.AllowEdit = false;
			this.colDictionaryNum.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.colDictionaryNum.OptionsColumn.FixedWidth = true;
			this.colDictionaryNum.OptionsColumn.ReadOnly = true;
			this.colDictionaryNum.Tag = "Num";
			this.colDictionaryNum.Visible = true;
			this.colDictionaryNum.VisibleIndex = 0;
			this.colDictionaryNum.Width = 45;
			// 
			// colDictionaryIsRule
			// 
			this.colDictionaryIsRule.Caption = "Rule";
			this.colDictionaryIsRule.ColumnEdit = this.CheckEditItem;
			this.colDictionaryIsRule.FieldName = "isKeyWord";
			this.colDictionaryIsRule.MaxWidth = 80;
			this.colDictionaryIsRule.Name = "colDictionaryIsRule";
			this.colDictionaryIsRule.Width = 80;
			// 
			// CheckEditItem
			// 
			this.CheckEditItem.AutoHeight = false;
			this.CheckEditItem.Caption = "Check";
			this.CheckEditItem.Name = "CheckEditItem";
			// 
			// colDictionaryWord
			// 
			this.colDictionaryWord.Caption = "Word";
			this.colDictionaryWord.FieldName = "Word";
			this.colDictionaryWord.Name = "colDictionaryWord";
			this.colDictionaryWord.Visible = true;
			this.colDictionaryWord.VisibleIndex = 1;
			this.colDictionaryWord.Width = 159;
			// 
			// colDictionaryWordsСount
			// 
			this.colDictionaryWordsСount.Caption = "Words count";
			this.colDictionaryWordsСount.FieldName = "WordsCount";
			this.colDictionaryWordsСount.MaxWidth = 80;
			this.colDictionaryWordsСount.Name = "colDictionaryWordsСount";
			this.colDictionaryWordsСount.Visible = true;
			this.colDictionaryWordsСount.VisibleIndex = 2;
			this.colDictionaryWordsСount.Width = 78;
			// 
			// colDictionaryRecordsСount
			// 
			this.colDictionaryRecordsСount.Caption = "Records count";
			this.colDictionaryRecordsСount.FieldName = "RecordsCount";
			this.colDictionaryRecordsСount.MaxWidth = 80;
			this.colDictionaryRecordsСount.Name = "colDictionaryRecordsСount";
			this.colDictionaryRecordsСount.Visible = true;
			this.colDictionaryRecordsСount.VisibleIndex = 3;
			this.colDictionaryRecordsСount.Width = 78;
			// 
			// colDictionaryPositionInText
			// 
			this.colDictionaryPositionInText.Caption = "Position";
			this.colDictionaryPositionInText.FieldName = "PositionInText";
			this.colDictionaryPositionInText.MaxWidth = 80;
			this.colDictionaryPositionInText.Name = "colDictionaryPositionInText";
			this.colDictionaryPositionInText.Width = 78;
			// 
			// colDictionaryWeight
			// 
			this.colDictionaryWeight.Caption = "Weight";
			this.colDictionaryWeight.FieldName = "Weight";
			this.colDictionaryWeight.MaxWidth = 80;
			this.colDictionaryWeight.Name = "colDictionaryWeight";
			this.colDictionaryWeight.Visible = true;
			this.colDictionaryWeight.VisibleIndex = 4;
			this.colDictionaryWeight.Width = 55;
			// 
			// colDictionaryAtributeLink
			// 
			this.colDictionaryAtributeLink.Caption = "Attribute";
			this.colDictionaryAtributeLink.ColumnEdit = this.HyperLinkAtributeWord;
			this.colDictionaryAtributeLink.FieldName = "AttributeListString";
			this.colDictionaryAtributeLink.Name = "colDictionaryAtributeLink";
			this.colDictionaryAtributeLink.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
			new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count)});
			this.colDictionaryAtributeLink.Visible = true;
			this.colDictionaryAtributeLink.VisibleIndex = 5;
			// 
			// HyperLinkAtributeWord
			// 
			this.HyperLinkAtributeWord.AutoHeight = false;
			this.HyperLinkAtributeWord.Name = "HyperLinkAtributeWord";
			// 
			// colDictionaryRuleLink
			// 
			this.colDictionaryRuleLink.Caption = "Vocabulary word";
			this.colDictionaryRuleLink.ColumnEdit = this.HyperLinkAtributeWord;
			this.colDictionaryRuleLink.FieldName = "WordListString";
			this.colDictionaryRuleLink.Name = "colDictionaryRuleLink";
			this.colDictionaryRuleLink.Visible = true;
			this.colDictionaryRuleLink.VisibleIndex = 6;
			// 
			// AdditionalDictionaryTabControl
			// 
			this.AdditionalDictionaryTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AdditionalDictionaryTabControl.Location = new System.Drawing.Point(0, 0);
			this.AdditionalDictionaryTabControl.Name = "AdditionalDictionaryTabControl";
			this.AdditionalDictionaryTabControl.SelectedTabPage = this.TabRawData;
			this.AdditionalDictionaryTabControl.Size = new System.Drawing.Size(315, 545);
			this.AdditionalDictionaryTabControl.TabIndex = 1;
			this.AdditionalDictionaryTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
			this.TabRawData,
			this.TabUsedTogether,
			this.TabEqual,
			this.TabAttributeValue});
			this.AdditionalDictionaryTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.WordTabControl_SelectedPageChanged);
			// 
			// TabRawData
			// 
			this.TabRawData.Controls.Add(this.GridRows);
			this.TabRawData.Name = "TabRawData";
			this.TabRawData.Size = new System.Drawing.Size(309, 517);
			this.TabRawData.Text = "Raw Data";
			// 
			// GridRows
			// 
			this.GridRows.Cursor = System.Windows.Forms.Cursors.Default;
			this.GridRows.DataSource = this.bsRawData;
			this.GridRows.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GridRows.Location = new System.Drawing.Point(0, 0);
			this.GridRows.MainView = this.gvRawData;
			this.GridRows.Name = "GridRows";
			this.GridRows.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.RawDataRichTextEdit,
			this.RawDataMemoEdit,
			this.RawDataHyperLink});
			this.GridRows.Size = new System.Drawing.Size(309, 517);
			this.GridRows.TabIndex = 1;
			this.GridRows.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gvRawData});
			// 
			// gvRawData
			// 
			this.gvRawData.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colItemName,
			this.colRawData,
			this.colPartOfText,
			this.colHyperlink});
			this.gvRawData.GridControl = this.GridRows;
			this.gvRawData.Name = "gvRawData";
			this.gvRawData.OptionsBehavior.ReadOnly = true;
			this.gvRawData.OptionsCustomization.AllowGroup = false;
			this.gvRawData.OptionsDetail.EnableMasterViewMode = false;
			this.gvRawData.OptionsFilter.AllowColumnMRUFilterList = false;
			this.gvRawData.OptionsFilter.AllowMRUFilterList = false;
			this.gvRawData.OptionsView.ShowAutoFilterRow = true;
			this.gvRawData.OptionsView.ShowGroupPanel = false;
			this.gvRawData.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.Grid_CustomDrawCell);
			this.gvRawData.CalcRowHeight += new DevExpress.XtraGrid.Views.Grid.RowHeightEventHandler(this.gvRawData_CalcRowHeight);
			// 
			// colItemName
			// 
			this.colItemName.Caption = "Item Name";
			this.colItemName.FieldName = "ItemName";
			this.colItemName.Name = "colItemName";
			this.colItemName.OptionsColumn.FixedWidth = true;
			this.colItemName.OptionsColumn.ReadOnly = true;
			this.colItemName.Visible = true;
			this.colItemName.VisibleIndex = 0;
			// 
			// colRawData
			// 
			this.colRawData.Caption = "Raw Data";
			this.colRawData.ColumnEdit = this.RawDataRichTextEdit;
			this.colRawData.FieldName = "ColoredRepresentation";
			this.colRawData.Name = "colRawData";
			this.colRawData.OptionsColumn.ReadOnly = true;
			this.colRawData.Visible = true;
			this.colRawData.VisibleIndex = 1;
			this.colRawData.Width = 323;
			// 
			// RawDataRichTextEdit
			// 
			this.RawDataRichTextEdit.AcceptsTab = true;
			this.RawDataRichTextEdit.Appearance.Options.UseFont = true;
			this.RawDataRichTextEdit.DocumentFormat = DevExpress.XtraRichEdit.DocumentFormat.Html;
			this.RawDataRichTextEdit.EncodingWebName = "utf-8";
			this.RawDataRichTextEdit.Name = "RawDataRichTextEdit";
			this.RawDataRichTextEdit.ShowCaretInReadOnly = false;
			// 
			// colPartOfText
			// 
			this.colPartOfText.Caption = "Context";
			this.colPartOfText.ColumnEdit = this.RawDataMemoEdit;
			this.colPartOfText.FieldName = "PartOfText";
			this.colPartOfText.Name = "colPartOfText";
			this.colPartOfText.Visible = true;
			this.colPartOfText.VisibleIndex = 2;
			this.colPartOfText.Width = 178;
			// 
			// RawDataMemoEdit
			// 
			this.RawDataMemoEdit.Name = "RawDataMemoEdit";
			// 
			// colHyperlink
			// 
			this.colHyperlink.Caption = "Hyperlink";
			this.colHyperlink.ColumnEdit = this.RawDataHyperLink;
			this.colHyperlink.FieldName = "Hyperlink";
			this.colHyperlink.Name = "colHyperlink";
			this.colHyperlink.OptionsColumn.ReadOnly = true;
			this.colHyperlink.Visible = true;
			this.colHyperlink.VisibleIndex = 3;
			this.colHyperlink.Width = 118;
			// 
			// RawDataHyperLink
			// 
			this.RawDataHyperLink.AutoHeight = false;
			this.RawDataHyperLink.Name = "RawDataHyperLink";
			// 
			// TabUsedTogether
			// 
			this.TabUsedTogether.Controls.Add(this.GridUsedTogetherWord);
			this.TabUsedTogether.Name = "TabUsedTogether";
			this.TabUsedTogether.PageVisible = false;
			this.TabUsedTogether.Size = new System.Drawing.Size(309, 517);
			this.TabUsedTogether.Text = "Used Together";
			// 
			// GridUsedTogetherWord
			// 
			this.GridUsedTogetherWord.Cursor = System.Windows.Forms.Cursors.Default;
			this.GridUsedTogetherWord.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GridUsedTogetherWord.Location = new System.Drawing.Point(0, 0);
			this.GridUsedTogetherWord.MainView = this.gvOffenAlong;
			this.GridUsedTogetherWord.Name = "GridUsedTogetherWord";
			this.GridUsedTogetherWord.Size = new System.Drawing.Size(309, 517);
			this.GridUsedTogetherWord.TabIndex = 2;
			this.GridUsedTogetherWord.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gvOffenAlong});
			this.GridUsedTogetherWord.DoubleClick += new System.EventHandler(this.Grid_DoubleClick);
			// 
			// gvOffenAlong
			// 
			this.gvOffenAlong.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colNumTogether,
			this.colOffenWord,
			this.colOffenCount,
			this.colTWeight});
			this.gvOffenAlong.GridControl = this.GridUsedTogetherWord;
			this.gvOffenAlong.Name = "gvOffenAlong";
			this.gvOffenAlong.OptionsBehavior.Editable = false;
			this.gvOffenAlong.OptionsBehavior.ReadOnly = true;
			this.gvOffenAlong.OptionsCustomization.AllowGroup = false;
			this.gvOffenAlong.OptionsDetail.EnableMasterViewMode = false;
			this.gvOffenAlong.OptionsFilter.AllowColumnMRUFilterList = false;
			this.gvOffenAlong.OptionsFilter.AllowMRUFilterList = false;
			this.gvOffenAlong.OptionsView.ShowAutoFilterRow = true;
			this.gvOffenAlong.OptionsView.ShowGroupPanel = false;
			this.gvOffenAlong.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.Grid_CustomDrawCell);
			// 
			// colNumTogether
			// 
			this.colNumTogether.Caption = "№";
			this.colNumTogether.Name = "colNumTogether";
			this.colNumTogether.Tag = "Num";
			this.colNumTogether.Visible = true;
			this.colNumTogether.VisibleIndex = 0;
			this.colNumTogether.Width = 42;
			// 
			// colOffenWord
			// 
			this.colOffenWord.Caption = "Word";
			this.colOffenWord.FieldName = "Word";
			this.colOffenWord.Name = "colOffenWord";
			this.colOffenWord.Visible = true;
			this.colOffenWord.VisibleIndex = 1;
			this.colOffenWord.Width = 293;
			// 
			// colOffenCount
			// 
			this.colOffenCount.Caption = "Count";
			this.colOffenCount.FieldName = "Count";
			this.colOffenCount.Name = "colOffenCount";
			this.colOffenCount.Visible = true;
			this.colOffenCount.VisibleIndex = 2;
			this.colOffenCount.Width = 295;
			// 
			// colTWeight
			// 
			this.colTWeight.Caption = "Weight";
			this.colTWeight.FieldName = "Weight";
			this.colTWeight.Name = "colTWeight";
			this.colTWeight.Visible = true;
			this.colTWeight.VisibleIndex = 3;
			this.colTWeight.Width = 64;
			// 
			// TabEqual
			// 
			this.TabEqual.Controls.Add(this.GridEqual);
			this.TabEqual.Name = "TabEqual";
			this.TabEqual.Size = new System.Drawing.Size(309, 517);
			this.TabEqual.Text = "Similar";
			// 
			// GridEqual
			// 
			this.GridEqual.Cursor = System.Windows.Forms.Cursors.Default;
			this.GridEqual.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GridEqual.Location = new System.Drawing.Point(0, 0);
			this.GridEqual.MainView = this.gvEqual;
			this.GridEqual.Name = "GridEqual";
			this.GridEqual.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.UsedAlgorithmCheckEdit,
			this.repositoryItemCheckEdit1});
			this.GridEqual.Size = new System.Drawing.Size(309, 517);
			this.GridEqual.TabIndex = 3;
			this.GridEqual.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gvEqual});
			this.GridEqual.DoubleClick += new System.EventHandler(this.Grid_DoubleClick);
			// 
			// gvEqual
			// 
			this.gvEqual.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colNumEquals,
			this.colEqualWord,
			this.colEqualRecordsCount,
			this.WordsCount,
			this.colSoundex,
			this.colPorter,
			this.colJaroWinkler,
			this.colMetaphone3,
			this.colNumericMatch,
			this.colOneRegexp,
			this.colTunable,
			this.colScoreSoundex,
			this.colScorePorter,
			this.colScoreJaroWinkler,
			this.colScoreMetaphone3,
			this.colScoreNumericMatch,
			this.colScoreTunableAlgorithm,
			this.colScore,
			this.colScoreLevenstein});
			this.gvEqual.GridControl = this.GridEqual;
			this.gvEqual.Name = "gvEqual";
			this.gvEqual.OptionsCustomization.AllowGroup = false;
			this.gvEqual.OptionsDetail.EnableMasterViewMode = false;
			this.gvEqual.OptionsFilter.AllowColumnMRUFilterList = false;
			this.gvEqual.OptionsFilter.AllowMRUFilterList = false;
			this.gvEqual.OptionsSelection.MultiSelect = true;
			this.gvEqual.OptionsView.ShowAutoFilterRow = true;
			this.gvEqual.OptionsView.ShowGroupPanel = false;
			this.gvEqual.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.Grid_CustomDrawCell);
			// 
			// colNumEquals
			// 
			this.colNumEquals.Caption = "№";
			this.colNumEquals.MaxWidth = 30;
			this.colNumEquals.Name = "colNumEquals";
			this.colNumEquals.OptionsColumn.FixedWidth = true;
			this.colNumEquals.OptionsColumn.ReadOnly = true;
			this.colNumEquals.Tag = "Num";
			this.colNumEquals.Visible = true;
			this.colNumEquals.VisibleIndex = 0;
			this.colNumEquals.Width = 30;
			// 
			// colEqualWord
			// 
			this.colEqualWord.Caption = "Similar word";
			this.colEqualWord.FieldName = "Word";
			this.colEqualWord.MinWidth = 60;
			this.colEqualWord.Name = "colEqualWord";
			this.colEqualWord.OptionsColumn.ReadOnly = true;
			this.colEqualWord.Visible = true;
			this.colEqualWord.VisibleIndex = 1;
			this.colEqualWord.Width = 60;
			// 
			// colEqualRecordsCount
			// 
			this.colEqualRecordsCount.Caption = "Records count";
			this.colEqualRecordsCount.FieldName = "RecordsCount";
			this.colEqualRecordsCount.MinWidth = 40;
			this.colEqualRecordsCount.Name = "colEqualRecordsCount";
			this.colEqualRecordsCount.OptionsColumn.ReadOnly = true;
			this.colEqualRecordsCount.Visible = true;
			this.colEqualRecordsCount.VisibleIndex = 3;
			this.colEqualRecordsCount.Width = 40;
			// 
			// WordsCount
			// 
			this.WordsCount.Caption = "Words count";
			this.WordsCount.FieldName = "WordsCount";
			this.WordsCount.MinWidth = 30;
			this.WordsCount.Name = "WordsCount";
			this.WordsCount.OptionsColumn.ReadOnly = true;
			this.WordsCount.Visible = true;
			this.WordsCount.VisibleIndex = 2;
			this.WordsCount.Width = 30;
			// 
			// colSoundex
			// 
			this.colSoundex.Caption = "Soundex";
			this.colSoundex.ColumnEdit = this.UsedAlgorithmCheckEdit;
			this.colSoundex.FieldName = "isSoundex";
			this.colSoundex.Name = "colSoundex";
			this.colSoundex.OptionsColumn.ReadOnly = true;
			// 
			// UsedAlgorithmCheckEdit
			// 
			this.UsedAlgorithmCheckEdit.AutoHeight = false;
			this.UsedAlgorithmCheckEdit.Caption = "Check";
			this.UsedAlgorithmCheckEdit.Name = "UsedAlgorithmCheckEdit";
			// 
			// colPorter
			// 
			this.colPorter.Caption = "Porter";
			this.colPorter.ColumnEdit = this.UsedAlgorithmCheckEdit;
			this.colPorter.FieldName = "isPorter";
			this.colPorter.Name = "colPorter";
			this.colPorter.OptionsColumn.ReadOnly = true;
			// 
			// colJaroWinkler
			// 
			this.colJaroWinkler.Caption = "JaroWinkler";
			this.colJaroWinkler.ColumnEdit = this.UsedAlgorithmCheckEdit;
			this.colJaroWinkler.FieldName = "isJaroWinkler";
			this.colJaroWinkler.Name = "colJaroWinkler";
			this.colJaroWinkler.OptionsColumn.ReadOnly = true;
			// 
			// colMetaphone3
			// 
			this.colMetaphone3.Caption = "Metaphone3";
			this.colMetaphone3.FieldName = "IsMetaphone3";
			this.colMetaphone3.Name = "colMetaphone3";
			this.colMetaphone3.OptionsColumn.ReadOnly = true;
			this.colMetaphone3.Visible = true;
			this.colMetaphone3.VisibleIndex = 7;
			this.colMetaphone3.Width = 26;
			// 
			// colNumericMatch
			// 
			this.colNumericMatch.Caption = "NumericMatch";
			this.colNumericMatch.ColumnEdit = this.UsedAlgorithmCheckEdit;
			this.colNumericMatch.FieldName = "isNumericMatch";
			this.colNumericMatch.Name = "colNumericMatch";
			this.colNumericMatch.OptionsColumn.ReadOnly = true;
			// 
			// colOneRegexp
			// 
			this.colOneRegexp.Caption = "OneRegexp";
			this.colOneRegexp.ColumnEdit = this.UsedAlgorithmCheckEdit;
			this.colOneRegexp.FieldName = "isOneRegexp";
			this.colOneRegexp.Name = "colOneRegexp";
			this.colOneRegexp.OptionsColumn.ReadOnly = true;
			// 
			// colTunable
			// 
			this.colTunable.Caption = "ExpressionMatch";
			this.colTunable.ColumnEdit = this.UsedAlgorithmCheckEdit;
			this.colTunable.FieldName = "isTunableAlgorithm";
			this.colTunable.Name = "colTunable";
			this.colTunable.OptionsColumn.ReadOnly = true;
			// 
			// colScoreSoundex
			// 
			this.colScoreSoundex.Caption = "Phonetic Soundex";
			this.colScoreSoundex.DisplayFormat.FormatString = "p0";
			this.colScoreSoundex.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colScoreSoundex.FieldName = "ScoreSoundex";
			this.colScoreSoundex.MinWidth = 40;
			this.colScoreSoundex.Name = "colScoreSoundex";
			this.colScoreSoundex.OptionsColumn.ReadOnly = true;
			this.colScoreSoundex.Visible = true;
			this.colScoreSoundex.VisibleIndex = 4;
			this.colScoreSoundex.Width = 40;
			// 
			// colScorePorter
			// 
			this.colScorePorter.Caption = "Weight Porter";
			this.colScorePorter.DisplayFormat.FormatString = "p0";
			this.colScorePorter.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colScorePorter.FieldName = "ScorePorter";
			this.colScorePorter.MinWidth = 40;
			this.colScorePorter.Name = "colScorePorter";
			this.colScorePorter.OptionsColumn.ReadOnly = true;
			this.colScorePorter.Visible = true;
			this.colScorePorter.VisibleIndex = 5;
			this.colScorePorter.Width = 40;
			// 
			// colScoreJaroWinkler
			// 
			this.colScoreJaroWinkler.Caption = "Fuzzy JaroWinkler";
			this.colScoreJaroWinkler.DisplayFormat.FormatString = "p0";
			this.colScoreJaroWinkler.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colScoreJaroWinkler.FieldName = "ScoreJaroWinkler";
			this.colScoreJaroWinkler.MinWidth = 40;
			this.colScoreJaroWinkler.Name = "colScoreJaroWinkler";
			this.colScoreJaroWinkler.OptionsColumn.ReadOnly = true;
			this.colScoreJaroWinkler.Visible = true;
			this.colScoreJaroWinkler.VisibleIndex = 6;
			this.colScoreJaroWinkler.Width = 40;
			// 
			// colScoreMetaphone3
			// 
			this.colScoreMetaphone3.Caption = "Phonetic Metaphone3";
			this.colScoreMetaphone3.DisplayFormat.FormatString = "p0";
			this.colScoreMetaphone3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colScoreMetaphone3.FieldName = "ScoreMetaphone3";
			this.colScoreMetaphone3.MinWidth = 40;
			this.colScoreMetaphone3.Name = "colScoreMetaphone3";
			this.colScoreMetaphone3.OptionsColumn.ReadOnly = true;
			this.colScoreMetaphone3.Visible = true;
			this.colScoreMetaphone3.VisibleIndex = 11;
			this.colScoreMetaphone3.Width = 40;
			// 
			// colScoreNumericMatch
			// 
			this.colScoreNumericMatch.Caption = "Weight NumericMatch";
			this.colScoreNumericMatch.DisplayFormat.FormatString = "p0";
			this.colScoreNumericMatch.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colScoreNumericMatch.FieldName = "ScoreNumericMatch";
			this.colScoreNumericMatch.MinWidth = 40;
			this.colScoreNumericMatch.Name = "colScoreNumericMatch";
			this.colScoreNumericMatch.OptionsColumn.ReadOnly = true;
			this.colScoreNumericMatch.Visible = true;
			this.colScoreNumericMatch.VisibleIndex = 8;
			this.colScoreNumericMatch.Width = 40;
			// 
			// colScoreTunableAlgorithm
			// 
			this.colScoreTunableAlgorithm.Caption = "Weight Numeric Expression";
			this.colScoreTunableAlgorithm.DisplayFormat.FormatString = "p0";
			this.colScoreTunableAlgorithm.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colScoreTunableAlgorithm.FieldName = "ScoreTunableAlgorithm";
			this.colScoreTunableAlgorithm.MinWidth = 40;
			this.colScoreTunableAlgorithm.Name = "colScoreTunableAlgorithm";
			this.colScoreTunableAlgorithm.OptionsColumn.ReadOnly = true;
			this.colScoreTunableAlgorithm.Visible = true;
			this.colScoreTunableAlgorithm.VisibleIndex = 9;
			this.colScoreTunableAlgorithm.Width = 40;
			// 
			// colScore
			// 
			this.colScore.Caption = "Weight";
			this.colScore.DisplayFormat.FormatString = "p0";
			this.colScore.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colScore.FieldName = "Weight";
			this.colScore.Name = "colScore";
			this.colScore.OptionsColumn.ReadOnly = true;
			this.colScore.Visible = true;
			this.colScore.VisibleIndex = 10;
			this.colScore.Width = 26;
			// 
			// colScoreLevenstein
			// 
			this.colScoreLevenstein.Caption = "Fuzzy Levenstein";
			this.colScoreLevenstein.DisplayFormat.FormatString = "p0";
			this.colScoreLevenstein.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colScoreLevenstein.FieldName = "ScoreLevenstein";
			this.colScoreLevenstein.MinWidth = 40;
			this.colScoreLevenstein.Name = "colScoreLevenstein";
			this.colScoreLevenstein.OptionsColumn.ReadOnly = true;
			this.colScoreLevenstein.Visible = true;
			this.colScoreLevenstein.VisibleIndex = 12;
			// 
			// repositoryItemCheckEdit1
			// 
			this.repositoryItemCheckEdit1.AutoHeight = false;
			this.repositoryItemCheckEdit1.Caption = "Check";
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			// 
			// TabAttributeValue
			// 
			this.TabAttributeValue.Controls.Add(this.GridAttributeValue);
			this.TabAttributeValue.Name = "TabAttributeValue";
			this.TabAttributeValue.Size = new System.Drawing.Size(309, 517);
			this.TabAttributeValue.Text = "Attribute Value";
			// 
			// GridAttributeValue
			// 
			this.GridAttributeValue.Cursor = System.Windows.Forms.Cursors.Default;
			this.GridAttributeValue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GridAttributeValue.Location = new System.Drawing.Point(0, 0);
			this.GridAttributeValue.MainView = this.gvAttributeValue;
			this.GridAttributeValue.Name = "GridAttributeValue";
			this.GridAttributeValue.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemCheckEdit2});
			this.GridAttributeValue.Size = new System.Drawing.Size(309, 517);
			this.GridAttributeValue.TabIndex = 3;
			this.GridAttributeValue.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gvAttributeValue});
			// 
			// gvAttributeValue
			// 
			this.gvAttributeValue.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colNumValue,
			this.colAttributeValue,
			this.colValueCount});
			this.gvAttributeValue.GridControl = this.GridAttributeValue;
			this.gvAttributeValue.Name = "gvAttributeValue";
			this.gvAttributeValue.OptionsCustomization.AllowGroup = false;
			this.gvAttributeValue.OptionsDetail.EnableMasterViewMode = false;
			this.gvAttributeValue.OptionsFilter.AllowColumnMRUFilterList = false;
			this.gvAttributeValue.OptionsFilter.AllowMRUFilterList = false;
			this.gvAttributeValue.OptionsView.ShowAutoFilterRow = true;
			this.gvAttributeValue.OptionsView.ShowGroupPanel = false;
			this.gvAttributeValue.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.Grid_CustomDrawCell);
			// 
			// colNumValue
			// 
			this.colNumValue.Caption = "№";
			this.colNumValue.Name = "colNumValue";
			this.colNumValue.OptionsColumn.ReadOnly = true;
			this.colNumValue.Tag = "Num";
			this.colNumValue.Visible = true;
			this.colNumValue.VisibleIndex = 0;
			this.colNumValue.Width = 20;
			// 
			// colAttributeValue
			// 
			this.colAttributeValue.Caption = "Value";
			this.colAttributeValue.FieldName = "TextValue";
			this.colAttributeValue.Name = "colAttributeValue";
			this.colAttributeValue.OptionsColumn.ReadOnly = true;
			this.colAttributeValue.Visible = true;
			this.colAttributeValue.VisibleIndex = 1;
			this.colAttributeValue.Width = 61;
			// 
			// colValueCount
			// 
			this.colValueCount.Caption = "Count";
			this.colValueCount.FieldName = "ValueCount";
			this.colValueCount.Name = "colValueCount";
			this.colValueCount.OptionsColumn.ReadOnly = true;
			this.colValueCount.Visible = true;
			this.colValueCount.VisibleIndex = 2;
			this.colValueCount.Width = 20;
			// 
			// repositoryItemCheckEdit2
			// 
			this.repositoryItemCheckEdit2.AutoHeight = false;
			this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
			// 
			// DictionaryBarManager
			// 
			this.DictionaryBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
			this.DictionaryToolBarbar});
			this.DictionaryBarManager.DockControls.Add(this.barDockControl1);
			this.DictionaryBarManager.DockControls.Add(this.barDockControlBottom);
			this.DictionaryBarManager.DockControls.Add(this.barDockControlLeft);
			this.DictionaryBarManager.DockControls.Add(this.barDockControlRight);
			this.DictionaryBarManager.DockManager = this.DictionaryDockManager;
			this.DictionaryBarManager.Form = this;
			this.DictionaryBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.barButtonItem2,
			this.barSubItem1,
			this.SettingsButton,
			this.bbiApplayFilter,
			this.EditExceptionDictionaries,
			this.beiTopRecord,
			this.barEditItem1,
			this.barButtonItem1,
			this.NewHierarchyItem,
			this.NewDefinitionItem,
			this.NewAttributeItem,
			this.NewRegxp,
			this.NewVocabularyWord,
			this.barButtonItem3,
			this.EditButton,
			this.EditNumericExpression,
			this.ReloadButton,
			this.GenerateButton,
			this.barSubItem2,
			this.barLinkContainerItem1,
			this.GenerateAttributesButton,
			this.UndoAddWordButton,
			this.RedoAddWordButton});
			this.DictionaryBarManager.MaxItemId = 30;
			this.DictionaryBarManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemComboBox1,
			this.repositoryItemSpinEdit1});
			// 
			// DictionaryToolBarbar
			// 
			this.DictionaryToolBarbar.BarName = "Tools";
			this.DictionaryToolBarbar.DockCol = 0;
			this.DictionaryToolBarbar.DockRow = 0;
			this.DictionaryToolBarbar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.DictionaryToolBarbar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.GenerateButton),
			new DevExpress.XtraBars.LinkPersistInfo(this.ReloadButton),
			new DevExpress.XtraBars.LinkPersistInfo(this.SettingsButton, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.EditExceptionDictionaries),
			new DevExpress.XtraBars.LinkPersistInfo(this.NewHierarchyItem, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.EditButton),
			new DevExpress.XtraBars.LinkPersistInfo(this.UndoAddWordButton, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.RedoAddWordButton)});
			this.DictionaryToolBarbar.OptionsBar.AllowQuickCustomization = false;
			this.DictionaryToolBarbar.OptionsBar.DisableClose = true;
			this.DictionaryToolBarbar.OptionsBar.DisableCustomization = true;
			this.DictionaryToolBarbar.OptionsBar.DrawDragBorder = false;
			this.DictionaryToolBarbar.OptionsBar.UseWholeRow = true;
			this.DictionaryToolBarbar.Text = "Tools";
			// 
			// GenerateButton
			// 
			this.GenerateButton.Caption = "Generate";
			this.GenerateButton.Glyph = global::BrivoRia.Properties.Resources.configure_32_32;
			this.GenerateButton.Id = 24;
			this.GenerateButton.Name = "GenerateButton";
			this.GenerateButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.GenerateButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.GenerateButton_ItemClick);
			// 
			// ReloadButton
			// 
			this.ReloadButton.Caption = "Reload";
			this.ReloadButton.Glyph = global::BrivoRia.Properties.Resources.reload_alt;
			this.ReloadButton.Id = 23;
			this.ReloadButton.Name = "ReloadButton";
			this.ReloadButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			toolTipTitleItem1.Text = "Reload data";
			toolTipItem1.LeftIndent = 6;
			toolTipItem1.Text = "Reload words for selected DataSets";
			superToolTip1.Items.Add(toolTipTitleItem1);
			superToolTip1.Items.Add(toolTipItem1);
			this.ReloadButton.SuperTip = superToolTip1;
			this.ReloadButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ReloadButton_ItemClick);
			// 
			// SettingsButton
			// 
			this.SettingsButton.Caption = "Search Settings";
			this.SettingsButton.Glyph = global::BrivoRia.Properties.Resources.settings32;
			this.SettingsButton.Id = 4;
			this.SettingsButton.Name = "SettingsButton";
			this.SettingsButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.SettingsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SettingsButton_ItemClick);
			// 
			// EditExceptionDictionaries
			// 
			this.EditExceptionDictionaries.Caption = "Exception Dictionaries";
			this.EditExceptionDictionaries.Glyph = global::BrivoRia.Properties.Resources.book_32_violet;
			this.EditExceptionDictionaries.Id = 7;
			this.EditExceptionDictionaries.Name = "EditExceptionDictionaries";
			this.EditExceptionDictionaries.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.EditExceptionDictionaries.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.EditExceptionDictionaries.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.EditExceptionDictionaries_ItemClick);
			// 
			// NewHierarchyItem
			// 
			this.NewHierarchyItem.Caption = "New";
			this.NewHierarchyItem.Glyph = global::BrivoRia.Properties.Resources.add1;
			this.NewHierarchyItem.Id = 11;
			this.NewHierarchyItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.NewDefinitionItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.NewAttributeItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.NewRegxp),
			new DevExpress.XtraBars.LinkPersistInfo(this.NewVocabularyWord),
			new DevExpress.XtraBars.LinkPersistInfo(this.GenerateAttributesButton)});
			this.NewHierarchyItem.Name = "NewHierarchyItem";
			this.NewHierarchyItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// NewDefinitionItem
			// 
			this.NewDefinitionItem.Caption = "Category";
			this.NewDefinitionItem.Glyph = ((System.Drawing.Image)(resources.GetObject("NewDefinitionItem.Glyph")));
			this.NewDefinitionItem.Id = 12;
			this.NewDefinitionItem.Name = "NewDefinitionItem";
			this.NewDefinitionItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.NewDefinitionItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NewDefinitionItem_ItemClick);
			// 
			// NewAttributeItem
			// 
			this.NewAttributeItem.Caption = "Attribute";
			this.NewAttributeItem.Glyph = ((System.Drawing.Image)(resources.GetObject("NewAttributeItem.Glyph")));
			this.NewAttributeItem.Id = 13;
			this.NewAttributeItem.Name = "NewAttributeItem";
			this.NewAttributeItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.NewAttributeItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NewAttributeItem_ItemClick);
			// 
			// NewRegxp
			// 
			this.NewRegxp.Caption = "Regular Expression";
			this.NewRegxp.Glyph = ((System.Drawing.Image)(resources.GetObject("NewRegxp.Glyph")));
			this.NewRegxp.Id = 14;
			this.NewRegxp.Name = "NewRegxp";
			this.NewRegxp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NewRegxp_ItemClick);
			// 
			// NewVocabularyWord
			// 
			this.NewVocabularyWord.Caption = "Vocabulary Word";
			this.NewVocabularyWord.Glyph = ((System.Drawing.Image)(resources.GetObject("NewVocabularyWord.Glyph")));
			this.NewVocabularyWord.Id = 15;
			this.NewVocabularyWord.Name = "NewVocabularyWord";
			this.NewVocabularyWord.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NewVocabularyWord_ItemClick);
			// 
			// GenerateAttributesButton
			// 
			this.GenerateAttributesButton.Caption = "GenerateAttribute";
			this.GenerateAttributesButton.Id = 27;
			this.GenerateAttributesButton.Name = "GenerateAttributesButton";
			this.GenerateAttributesButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.GenerateAttributesButton_ItemClick);
			// 
			// EditButton
			// 
			this.EditButton.Caption = "Edit";
			this.EditButton.Glyph = global::BrivoRia.Properties.Resources.edit;
			this.EditButton.Id = 20;
			this.EditButton.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.EditNumericExpression)});
			this.EditButton.Name = "EditButton";
			this.EditButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.EditButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// EditNumericExpression
			// 
			this.EditNumericExpression.Caption = "Numeric expression";
			this.EditNumericExpression.Id = 21;
			this.EditNumericExpression.Name = "EditNumericExpression";
			this.EditNumericExpression.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.EditNumericExpression.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.EditNumericExpression_ItemClick);
			// 
			// UndoAddWordButton
			// 
			this.UndoAddWordButton.Caption = "Undo";
			this.UndoAddWordButton.Glyph = global::BrivoRia.Properties.Resources.undo_32x32;
			this.UndoAddWordButton.Id = 28;
			this.UndoAddWordButton.Name = "UndoAddWordButton";
			this.UndoAddWordButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.UndoAddWordButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.UndoAddWordButton_ItemClick);
			// 
			// RedoAddWordButton
			// 
			this.RedoAddWordButton.Caption = "Redo";
			this.RedoAddWordButton.Glyph = global::BrivoRia.Properties.Resources.redo_32x32;
			this.RedoAddWordButton.Id = 29;
			this.RedoAddWordButton.Name = "RedoAddWordButton";
			this.RedoAddWordButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.RedoAddWordButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RedoAddWordButton_ItemClick);
			// 
			// barDockControl1
			// 
			this.barDockControl1.CausesValidation = false;
			this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControl1.Location = new System.Drawing.Point(0, 0);
			this.barDockControl1.Size = new System.Drawing.Size(1034, 47);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 592);
			this.barDockControlBottom.Size = new System.Drawing.Size(1034, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 47);
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 545);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(1034, 47);
			this.barDockControlRight.Size = new System.Drawing.Size(0, 545);
			// 
			// DictionaryDockManager
			// 
			this.DictionaryDockManager.Form = this;
			this.DictionaryDockManager.MenuManager = this.DictionaryBarManager;
			this.DictionaryDockManager.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
			this.ProjectDictionariesHistoryPanel});
			this.DictionaryDockManager.TopZIndexControls.AddRange(new string[] {
			"DevExpress.XtraBars.BarDockControl",
			"DevExpress.XtraBars.StandaloneBarDockControl",
			"System.Windows.Forms.StatusBar",
			"System.Windows.Forms.MenuStrip",
			"System.Windows.Forms.StatusStrip",
			"DevExpress.XtraBars.Ribbon.RibbonStatusBar",
			"DevExpress.XtraBars.Ribbon.RibbonControl",
			"DevExpress.XtraBars.Navigation.OfficeNavigationBar",
			"DevExpress.XtraBars.Navigation.TileNavPane"});
			// 
			// ProjectDictionariesHistoryPanel
			// 
			this.ProjectDictionariesHistoryPanel.Controls.Add(this.dockPanel1_Container);
			this.ProjectDictionariesHistoryPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
			this.ProjectDictionariesHistoryPanel.ID = new System.Guid("d17541cf-babd-47c7-8ee9-637cdd6cefb8");
			this.ProjectDictionariesHistoryPanel.Location = new System.Drawing.Point(777, 47);
			this.ProjectDictionariesHistoryPanel.Name = "ProjectDictionariesHistoryPanel";
			this.ProjectDictionariesHistoryPanel.Options.AllowDockAsTabbedDocument = false;
			this.ProjectDictionariesHistoryPanel.Options.AllowDockBottom = false;
			this.ProjectDictionariesHistoryPanel.Options.AllowDockFill = false;
			this.ProjectDictionariesHistoryPanel.Options.AllowDockTop = false;
			this.ProjectDictionariesHistoryPanel.Options.AllowFloating = false;
			this.ProjectDictionariesHistoryPanel.Options.FloatOnDblClick = false;
			this.ProjectDictionariesHistoryPanel.Options.ShowCloseButton = false;
			this.ProjectDictionariesHistoryPanel.Options.ShowMaximizeButton = false;
			this.ProjectDictionariesHistoryPanel.OriginalSize = new System.Drawing.Size(257, 200);
			this.ProjectDictionariesHistoryPanel.Size = new System.Drawing.Size(257, 545);
			this.ProjectDictionariesHistoryPanel.Text = "Project Dictionaries History";
			// 
			// dockPanel1_Container
			// 
			this.dockPanel1_Container.Controls.Add(this.ProjectDictionaryControl);
			this.dockPanel1_Container.Location = new System.Drawing.Point(5, 23);
			this.dockPanel1_Container.Name = "dockPanel1_Container";
			this.dockPanel1_Container.Size = new System.Drawing.Size(248, 518);
			this.dockPanel1_Container.TabIndex = 0;
			// 
			// ProjectDictionaryControl
			// 
			this.ProjectDictionaryControl.CurrentProjectDictionary = null;
			this.ProjectDictionaryControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ProjectDictionaryControl.Location = new System.Drawing.Point(0, 0);
			this.ProjectDictionaryControl.Name = "ProjectDictionaryControl";
			this.ProjectDictionaryControl.ProjectDictionarySource = null;
			this.ProjectDictionaryControl.Size = new System.Drawing.Size(248, 518);
			this.ProjectDictionaryControl.TabIndex = 0;
			// 
			// barButtonItem2
			// 
			this.barButtonItem2.Caption = "Settings";
			this.barButtonItem2.Id = 2;
			this.barButtonItem2.Name = "barButtonItem2";
			// 
			// barSubItem1
			// 
			this.barSubItem1.Caption = "Settings";
			this.barSubItem1.Id = 3;
			this.barSubItem1.Name = "barSubItem1";
			// 
			// bbiApplayFilter
			// 
			this.bbiApplayFilter.Caption = "ApplayFilter";
			this.bbiApplayFilter.Id = 5;
			this.bbiApplayFilter.Name = "bbiApplayFilter";
			// 
			// beiTopRecord
			// 
			this.beiTopRecord.Caption = "Show records";
			this.beiTopRecord.Edit = this.repositoryItemComboBox1;
			this.beiTopRecord.EditValue = "100";
			this.beiTopRecord.EditWidth = 75;
			this.beiTopRecord.Id = 8;
			this.beiTopRecord.Name = "beiTopRecord";
			this.beiTopRecord.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
			// 
			// repositoryItemComboBox1
			// 
			this.repositoryItemComboBox1.AutoHeight = false;
			this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBox1.Items.AddRange(new object[] {
			"All",
			"500",
			"100",
			"50"});
			this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
			// 
			// barEditItem1
			// 
			this.barEditItem1.Caption = "Length phrase";
			this.barEditItem1.Edit = this.repositoryItemSpinEdit1;
			this.barEditItem1.EditValue = "2";
			this.barEditItem1.EditWidth = 68;
			this.barEditItem1.Id = 9;
			this.barEditItem1.Name = "barEditItem1";
			this.barEditItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
			// 
			// repositoryItemSpinEdit1
			// 
			this.repositoryItemSpinEdit1.AutoHeight = false;
			this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
			// 
			// barButtonItem1
			// 
			this.barButtonItem1.Caption = "New";
			this.barButtonItem1.Id = 10;
			this.barButtonItem1.Name = "barButtonItem1";
			// 
			// barButtonItem3
			// 
			this.barButtonItem3.Caption = "barButtonItem3";
			this.barButtonItem3.Id = 19;
			this.barButtonItem3.Name = "barButtonItem3";
			// 
			// barSubItem2
			// 
			this.barSubItem2.Caption = "Generate Attribute";
			this.barSubItem2.Id = 25;
			this.barSubItem2.Name = "barSubItem2";
			// 
			// barLinkContainerItem1
			// 
			this.barLinkContainerItem1.Caption = "barLinkContainerItem1";
			this.barLinkContainerItem1.Id = 26;
			this.barLinkContainerItem1.Name = "barLinkContainerItem1";
			// 
			// DictionaryControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainerControl1);
			this.Controls.Add(this.ProjectDictionariesHistoryPanel);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControl1);
			this.Name = "DictionaryControl";
			this.Size = new System.Drawing.Size(1034, 592);
			this.Load += new System.EventHandler(this.DictionaryControl_Load);
			this.VisibleChanged += new System.EventHandler(this.DictionaryControl_VisibleChanged);
			this.Enter += new System.EventHandler(this.DictionaryControl_Enter);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
			this.splitContainerControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.DictionatyTabControl)).EndInit();
			this.DictionatyTabControl.ResumeLayout(false);
			this.TabWord.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.GridDictionary)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsWords)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvDictionary)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CheckEditItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.HyperLinkAtributeWord)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AdditionalDictionaryTabControl)).EndInit();
			this.AdditionalDictionaryTabControl.ResumeLayout(false);
			this.TabRawData.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.GridRows)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsRawData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvRawData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RawDataRichTextEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RawDataMemoEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RawDataHyperLink)).EndInit();
			this.TabUsedTogether.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.GridUsedTogetherWord)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvOffenAlong)).EndInit();
			this.TabEqual.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.GridEqual)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvEqual)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.UsedAlgorithmCheckEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			this.TabAttributeValue.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.GridAttributeValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvAttributeValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsNumerics)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsRegexp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsAttributes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DictionaryBarManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DictionaryDockManager)).EndInit();
			this.ProjectDictionariesHistoryPanel.ResumeLayout(false);
			this.dockPanel1_Container.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
    }
}
