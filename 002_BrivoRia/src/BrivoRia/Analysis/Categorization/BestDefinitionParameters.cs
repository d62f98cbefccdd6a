/*
 * Groups the inputs of one best-definition calculation into one mutable object, so a categorizer
 * receives them through a single parameter. The caller fills the properties and passes the object
 * to CalculateBestDefinition, which reads the text, settings, identifiers and flags and forwards
 * most of them to IDefinitionService.GetBestDefinition.
 */
using System;
using System.Collections.Generic;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Dictionary;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Analysis.Objects;
using BrivoRia.Core.DefinitionHierarchy;

namespace BrivoRia.Analysis.Categorization
{
    public class BestDefinitionParameters
    {
        private IDefinitionService _definitionService;

        public IDefinitionService DefinitionService
        {
            get { return _definitionService; }
            set { _definitionService = value; }
        }

        private Dictionary<string, RulesElementForDictionary> _analyzeRules;

        public Dictionary<string, RulesElementForDictionary> AnalyzeRules
        {
            get { return _analyzeRules; }
            set { _analyzeRules = value; }
        }

        private string _currentString;

        public string CurrentString
        {
            get { return _currentString; }
            set { _currentString = value; }
        }

        private Dictionary<Guid, CategoryInfo> _definitionsInfo;

        public Dictionary<Guid, CategoryInfo> DefinitionsInfo
        {
            get { return _definitionsInfo; }
            set { _definitionsInfo = value; }
        }

        private CategorizationSettings _settings;

        public CategorizationSettings Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }

        private Guid _productItemId;

        public Guid ProductItemId
        {
            get { return _productItemId; }
            set { _productItemId = value; }
        }

        /// <summary>
        /// Null means no preferred definition. The value is passed unchanged to GetBestDefinition
        /// alongside CurrentDefinitionId.
        /// </summary>
        private Guid? _prefferedDefinitionId;

        public Guid? PrefferedDefinitionId
        {
            get { return _prefferedDefinitionId; }
            set { _prefferedDefinitionId = value; }
        }

        private HierarchyCollection _hierarchyCollection;

        public HierarchyCollection HierarchyCollection
        {
            get { return _hierarchyCollection; }
            set { _hierarchyCollection = value; }
        }

        /// <summary>
        /// Identifies the definition the product item is being analysed under. BuildHierarchy sets
        /// it to the definition it was given.
        /// </summary>
        private Guid? _currentDefinitionId;

        public Guid? CurrentDefinitionId
        {
            get { return _currentDefinitionId; }
            set { _currentDefinitionId = value; }
        }

        /// <summary>
        /// Passed to GetBestDefinition as its update flag. BuildHierarchy sets it to false, so
        /// building a hierarchy does not request an update of the product item.
        /// </summary>
        private bool _updateProductItem;

        public bool UpdateProductItem
        {
            get { return _updateProductItem; }
            set { _updateProductItem = value; }
        }

        /// <summary>
        /// When true, GetBestDefinition is asked to return the matches it used. BuildHierarchy
        /// depends on this because it builds the hierarchy from bestItem.Matches.
        /// </summary>
        private bool _returnMatches;

        public bool ReturnMatches
        {
            get { return _returnMatches; }
            set { _returnMatches = value; }
        }
    }
}
