/*
 * Saves a generated tree of definition and property nodes to storage as an engine task, reporting
 * stage text and progress as it goes. Execute checks the input and keeps the tree in a field. It
 * then hands the tree to the storage service, with DoProgressStep and InitNextProgressStep as
 * callbacks. When the import settings ask for it, Execute also normalizes inheritance per property
 * and refreshes cached definition data. SaveHierarchy is a recursive walk: it writes each
 * definition first so its database id can flow down to the child nodes, and it creates properties
 * together with their generated regular expressions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Storage.MsSqlStorage;
using Property = BrivoRia.Storage.MsSqlStorage.Property;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Trees;
using BrivoRia.BusinessLayer.RegularExpression;
using BrivoRia.BusinessLayer.RegularExpression.Generator;
using BrivoRia.Core.Settings;
using Definition = BrivoRia.Storage.MsSqlStorage.Definition;
using BrivoRia.Core.Helpers;
using System.Windows.Forms;
using BrivoRia.Core.Exeptions;
using DevExpress.XtraEditors;

namespace BrivoRia.ProcessingEngine.Tasks
{
	[EngineTaskAttribute("Save hierarchy")]
	public class MergeHierarchyTask : BaseTask<MergeHierarchyTaskData>
	{
		/// <summary>
		/// Description written on every definition and on every property that SaveHierarchy
		/// creates.
		/// </summary>
		private const string DefaultDescription = "Auto generated";

		/// <summary>
		/// Root level of the tree being saved, keyed by string in sorted order; Execute sets it at
		/// the start of each run.
		/// </summary>
		SortedDictionary<string, IHierarchyNode> hierarchy;
		/// <summary>
		/// Replaced with a new instance on each run and handed to the storage service along with
		/// the tree.
		/// </summary>
		private CalculateAsync calculateAsync = null;
		protected override TaskWorkResult Execute(MergeHierarchyTaskData data)
		{
			// A null task data object, a null tree or a tree with no roots ends the run with only
			// this message and no storage work.
			if (data == null || data.Hierarchy == null || data.Hierarchy.Count == 0)
			{
				return new TaskWorkResult
				{
					Message = "Invalid data"
				};
			}
			Data.Stage = "Initialization..";
			this.hierarchy = data.Hierarchy;

			TaskWorkResult result = new TaskWorkResult();		

			Data.Stage = "Saving hierarchy..";
			int allTree = 0, definition = 0;
			CalculateNodeCount(this.hierarchy, ref allTree, ref definition);
			// One step covers the start; InitNextProgressStep resets the range each time the
			// storage service begins a phase.
			InitProgress(1);

            using (IStorageService storageService = ServiceFactory.CreateStorageService())
            {
                using (var definitionService = ServiceFactory.CreateDefinitionService(true))
                {
                    calculateAsync = new CalculateAsync();
                    // Progress flows back through the two callbacks: InitNextProgressStep starts a
                    // phase with its own count and stage text, and DoProgressStep advances it.
                    storageService.SaveGeneretedHierarchy(this.hierarchy, null, calculateAsync, DoProgressStep, InitNextProgressStep);

                    // Normalization is skipped if the save was cancelled or the
                    // NormalizeInheritance import setting is off.
                    if (!CancelationPending && ImportSettings.Current.NormalizeInheritance)
                    {
                        var properies = definitionService.GetNonSpecialProperties();

                        Data.Stage = "Normalizing hierarchy...";
                        // One progress step per property, so 40 non-special properties show 40
                        // steps in this stage.
                        InitProgress(properies.Count);
                        foreach (PropertyItem prop in properies)
                        {
                            // Checked before each property, so a cancel leaves the remaining
                            // properties unnormalized.
                            if (CancelationPending)
                                break;

                            definitionService.NormalizeHierarchy(prop.Id);
                            DoProgressStep();
                        }

                        // The calculated fields and cache resets run after the loop even when it
                        // stopped early on cancellation.
                        definitionService.UpdateDefinitionCalculationFields(Session.Current.CurrentProject.Id);
                        DMController.ResetDefinitionsInfo();
                        DMController.ResetParticularPropDefHierarchy();
                    }
                }
            }

			return result;
		}

		/// <summary>
		/// Callback for the storage service: begins a new phase by replacing the stage text and
		/// progress range, then reports at once so the new stage shows before its first step.
		/// </summary>
		private void InitNextProgressStep(int count, string message)
		{
			Data.Stage = message;
			InitProgress(count);

			ReportProgress();
		}

		/// <summary>
		/// Calculates the node count.
		/// </summary>
		/// <param name="treeNodes">The tree nodes.</param>
		/// <param name="totalRows">The total rows.</param>
		/// <param name="definitionCount">The definition count.</param>
		private void CalculateNodeCount(SortedDictionary<string, IHierarchyNode> treeNodes, ref int totalRows, ref int definitionCount)
		{
			// Depth-first count over the whole tree. Every node adds one to totalRows, and each
			// DefinitionNode also adds one to definitionCount. For example, take two roots, one of
			// them a definition with three children, one of which is also a definition: the totals
			// are 5 and 2.
			foreach (IHierarchyNode node in treeNodes.Values)
			{
				totalRows++;
				if (node is DefinitionNode)
					definitionCount++;
				CalculateNodeCount(node.ChildNodes, ref totalRows, ref definitionCount);
			}
		}

		/// <summary>
		/// Saves the hierarchy.
		/// </summary>
		/// <param name="definitionTree">The definition tree.</param>
		/// <param name="defService">The definition service.</param>
		/// <param name="regexpService">The regexp service.</param>
		/// <param name="regexpGenerator">Regexp generator</param>
		/// <param name="nameCreator">Regexp name creator</param>
		private void SaveHierarchy(SortedDictionary<string, IHierarchyNode> definitionTree, IDefinitionService defService, IRegexpService regexpService, RegexpGenerationHelper regexpGenerator, AutoCreateNameHelper nameCreator)
		{
			// An empty level ends the recursion.
			if (definitionTree.Count == 0)
                return;
			
			foreach (IHierarchyNode node in definitionTree.Values)
			{
			    // Checked before each node, so a cancel stops this level at its next node.
			    if (CancelationPending)
                    return;

				if (node is PropertyNode)
				{
					PropertyNode prop = (PropertyNode)node;
					List<string> patterns = new List<string>();
					List<string> regexps = new List<string>();
					List<string> generatedRegexp = new List<string>();
					List<Guid> regexpToAdd = new List<Guid>();
					Dictionary<string, RegexpItem> generatedPatterns = new Dictionary<string, RegexpItem>();
					// Child names are gathered only when values go into regular expressions or the
					// vocabulary; otherwise both lists stay empty and the property is added with
					// no words and no generated patterns.
					if (ImportSettings.Current.ImportPropertyValuesIntoRegexp || ImportSettings.Current.ImportPropertyValuesIntoVocabulary)
					{
						// WordNode children become vocabulary words and Pattern children become
						// sources for generation, matched by their TypeName string.
						patterns = prop.ChildNodes.Values.Where(w => w.TypeName == "WordNode").Select(pn => pn.Name).ToList();
						regexps = prop.ChildNodes.Values.Where(w => w.TypeName == "Pattern").Select(pn => pn.Name).ToList();
					}
				    bool propStoredFull = false;
                    try
				    {
                        // DbParentNodeId must already hold the saved parent definition's id, which
                        // the DefinitionNode branch sets before recursing. If a property of this
                        // name already exists under that definition, it is left untouched and only
                        // its children are walked.
                        propStoredFull = defService.GetPropertyInfo(prop.DbParentNodeId.Value, node.Name) != null;
				        if (!propStoredFull)
				        {
                            generatedRegexp = patterns;
                            if (regexps.Count > 0)
                            {
                                // Generation runs only when there are Pattern children; later
                                // steps split the returned items by IsNew into ones to create and
                                // ones to link as they are.
                                generatedPatterns = regexpGenerator.GetGeneratedPatterns(regexps, false);
                            }

                            Guid addedProperty = defService.AddProperty(new Property
                                                                        {
                                                                            Name = node.Name,
                                                                            Description = DefaultDescription,
                                                                            CategoryName = "<Auto>"
                                                                        },
                                                                        prop.DbParentNodeId.Value,
                                                                        prop.Order, prop.Weight, prop.IsRequired, false, true, vocabularyWords: generatedRegexp);

                            if (generatedPatterns.Count > 0)
                            {
                                // Only new generated items are written. Each new child expression
                                // is added if its id is not yet stored, then its stored tree is
                                // passed to the generator.
                                foreach (var generatedRexpItem in generatedPatterns.Values.Where(i => i.IsNew))
                                {
                                    foreach (var generatedChildRegexpItem in generatedRexpItem.ChildItems.Where(i => i.IsNew))
                                    {
                                        var regexp = regexpService.GetRegexpById(generatedChildRegexpItem.Id);
                                        if (regexp == null)
                                        {
                                            regexp = new Regexp
                                            {
                                                Id = generatedChildRegexpItem.Id,
                                                Name = nameCreator.GetNextName(generatedChildRegexpItem.MatchExample),
                                                Expression = generatedChildRegexpItem.Regexp,
                                                CategoryName = generatedChildRegexpItem.CategoryName,
                                                ShowInUi = true,
                                                UseForMatch = false,
                                                Description = generatedChildRegexpItem.Description,
                                                MatchExample = generatedChildRegexpItem.MatchExample,
                                                ProjectId = Session.Current.CurrentProject.Id,
                                                CreatedBy = Session.Current.User.Id
                                            };
                                            regexpService.Add(regexp);
                                        }
                                        var childTree = regexpService.GetRegexpTreeForParentRegexp(regexp.Id);
                                        regexpGenerator.AddNewRegexp(childTree);
                                    }

                                    // The top-level expression is the one used for matching, while
                                    // its child expressions are stored with UseForMatch off; its
                                    // name comes from the property name rather than from a match
                                    // example.
                                    var regexpObj = new Regexp
                                                        {
                                                            Id = generatedRexpItem.Id,
                                                            Expression = generatedRexpItem.Regexp,
                                                            CategoryName = generatedRexpItem.CategoryName,
                                                            Name = nameCreator.GetNextName(node.Name),
                                                            ShowInUi = true,
                                                            UseForMatch = true,
                                                            Description = generatedRexpItem.Description,
                                                            MatchExample = generatedRexpItem.MatchExample,
                                                            ProjectId = Session.Current.CurrentProject.Id,
                                                            CreatedBy = Session.Current.User.Id
                                                        };

                                    // Each relation gets a fresh id but keeps the generated
                                    // parent, child and grid indexes, and points back to the new
                                    // top-level expression object.
                                    var relations = new List<RegexpRelationItem>();
                                    foreach (var generatedChildRegexpItemRelation in generatedRexpItem.Relations)
                                    {
                                        var rel = new RegexpRelationItem
                                                      {
                                                          Id = Guid.NewGuid(),
                                                          ParentId = generatedChildRegexpItemRelation.ParentId,
                                                          ChildId = generatedChildRegexpItemRelation.ChildId,
                                                          IndexX = generatedChildRegexpItemRelation.IndexX,
                                                          IndexY = generatedChildRegexpItemRelation.IndexY,
                                                          Options = generatedChildRegexpItemRelation.Options,
                                                          ProjectId = Session.Current.CurrentProject.Id,
                                                          ProjectName = Session.Current.CurrentProject.Name,
                                                          RegularExpression = regexpObj
                                                      };
                                        relations.Add(rel);
                                    }

                                    // Relations are saved with the top-level expression after its
                                    // new child expressions have been stored.
                                    regexpService.AddRegexpRelations(regexpObj, relations);
                                    var generatedTree = regexpService.GetRegexpTreeForParentRegexp(regexpObj.Id);
                                    regexpGenerator.AddNewRegexp(generatedTree);
                                    regexpToAdd.Add(regexpObj.Id);
                                }

                                // Existing patterns are linked too, after the new ones: two new
                                // items and one existing give three ids, linked to the property in
                                // that order.
                                regexpToAdd.AddRange(generatedPatterns.Values.Where(i => !i.IsNew).Select(r => r.Id));
                                DMController.AddExistingRegexp(addedProperty, prop.DbParentNodeId.Value, regexpToAdd, null);
                            }
				        }
				    }
				    catch (StringTooLongException ex)
				    {
				        // The message box is shown on the main form's thread through Invoke, which
				        // blocks until it is closed. The task is then cancelled and this level of
				        // the walk returns.
				        Program.MainForm.Invoke(new MethodInvoker(() =>
				        {
				            XtraMessageBox.Show(Program.MainForm, ex.Message, "Error", MessageBoxButtons.OK,
				                                MessageBoxIcon.Error);
				        }));
                        Cancel();
				        return;
				    }
				}
				else if (node is DefinitionNode)
				{
					DefinitionNode defNode = (DefinitionNode)node;
					// Counts and total weight start at zero for a newly added definition.
					Definition def = new Definition
					{
						Name = node.Name,
						Description = DefaultDescription,
						ParentId = defNode.DbParentNodeId,
						AttributeCount = 0,
						RequiredCount = 0,
						TotalWeight = 0
					};
					// The new id must be stored before the children are visited, because each
					// child uses it as DbParentNodeId for its own insert.
					defNode.DbId = defService.AddDefinition(def, true);

					foreach (IHierarchyNode childNode in node.ChildNodes.Values)
						childNode.DbParentNodeId = defNode.DbId;
				}
				if (CancelationPending)
					return;

				SaveHierarchy(node.ChildNodes, defService, regexpService, regexpGenerator, nameCreator);
				// Only root nodes advance progress, so the step count follows the number of roots,
				// not all nodes.
				if (node.Parent == null)
					DoProgressStep();
			}
		}
	}

	[EngineTaskData("Save hierarchy")]
	public class MergeHierarchyTaskData
	{
        public SortedDictionary<string, IHierarchyNode> Hierarchy { get; private set; }
		public MergeHierarchyTaskData(SortedDictionary<string, IHierarchyNode> hierarchy)
		{
			Hierarchy = hierarchy;
		}
	}
}
