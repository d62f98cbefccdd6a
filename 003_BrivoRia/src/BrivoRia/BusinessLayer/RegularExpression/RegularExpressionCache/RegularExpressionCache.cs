/*
 * Caches regular expressions and the parent-child relations between them in memory and builds
 * trees from them. Each Regexp gets one top-level RegexBlock keyed by its id. Each relation adds,
 * under the parent's block, a new block keyed by the relation id that shares the child block's
 * Children dictionary. A relation is linked only if both its parent and child are already cached,
 * so expressions must be added first. GetChildren flattens a block depth-first into rows, and
 * GetRegexpTreeForParentRegexp turns those rows into a RegexpTree and builds the root's combined
 * expression.
 */
using System.Collections.Generic;
using System.Linq;
using BrivoRia.Core.Entities.Data;
using BrivoRia.BusinessLayer.Search;
using BrivoRia.Core.Entities;
using BrivoRia.Storage.MsSqlStorage;
using BrivoRia.Core.Helpers;
using BrivoRia.Core.Trees;

namespace BrivoRia.BusinessLayer.RegularExpression.RegularExpressionCache
{
    /* Класс для реализации дерева регулярных выражений */
    public class RegexBlock
    {
        private Regexp _expression;
        private RegexpRelation _relation;
        /// <summary>
        /// Keyed by relation id rather than child id, so one child can appear twice under a parent
        /// through two relations.
        /// </summary>
        private Dictionary<System.Guid, RegexBlock> _children;

        /// <summary>
        /// Top-level blocks get no relation; only blocks created for a relation carry one.
        /// </summary>
        public RegexBlock(Regexp regexp, RegexpRelation regexpRelation = null)
        {
            Expression = regexp;
            Relation = regexpRelation;
            Children = new Dictionary<System.Guid, RegexBlock>();
        }

        public Regexp Expression
        {
            get { return _expression; }
            set { _expression = value; }
        }

        public RegexpRelation Relation
        {
            get { return _relation; }
            set { _relation = value; }
        }

        public Dictionary<System.Guid, RegexBlock> Children
        {
            get { return _children; }
            set { _children = value; }
        }
    }

    public class RegexCache
    {
        /// <summary>
        /// One top-level block per regexp id; relation blocks exist only inside these blocks'
        /// Children.
        /// </summary>
        private Dictionary<System.Guid, RegexBlock> _expressions;
        /// <summary>
        /// Filled only by AddExpression and not by InitWithExistingEntities, so
        /// GetRegexpByExpression can't find regexps loaded through Init.
        /// </summary>
        private Dictionary<System.Guid, Regexp> _regexps;
        /// <summary>
        /// Filled only by AddRelation, including relations that could not be linked into a block.
        /// </summary>
        private Dictionary<System.Guid, RegexpRelation> _regexpRelarions;

        public RegexCache()
        {
            _expressions = new Dictionary<System.Guid, RegexBlock>();
            _regexps = new Dictionary<System.Guid, Regexp>();
            _regexpRelarions = new Dictionary<System.Guid, RegexpRelation>();
        }

        public Dictionary<System.Guid, RegexBlock> Expressions
        {
            get { return _expressions; }
        }

        public Dictionary<System.Guid, Regexp> Regexps
        {
            get { return _regexps; }
        }

        public Dictionary<System.Guid, RegexpRelation> RegexpRelarions
        {
            get { return _regexpRelarions; }
        }

        /// <summary>
        /// Adds every expression before any relation, because a relation is linked only when both
        /// of its ends are already in _expressions.
        /// </summary>
        public void InitWithExistingEntities(System.Collections.Generic.List<Regexp> expressions, List<RegexpRelation> relations)
        {
            foreach (var regexp in expressions)
            {
                AddRegexpInFabric(regexp);
            }

            foreach (var relation in relations)
            {
                AddRegexpRelarionInFabric(relation);
            }
        }

        /// <summary>
        /// If the id is already cached, the existing block and dictionary entry are kept and the
        /// passed object is ignored.
        /// </summary>
        public void AddExpression(Regexp regexp)
        {
            AddRegexpInFabric(regexp);
            
            if (!_regexps.ContainsKey(regexp.Id))
            {
                _regexps.Add(regexp.Id, regexp);
            }
        }

        public void AddRelation(RegexpRelation relation)
        {
            AddRegexpRelarionInFabric(relation);

            if (!_regexpRelarions.ContainsKey(relation.Id))
            {
                _regexpRelarions.Add(relation.Id, relation);
            }
        }
        
        /// <summary>
        /// The first Regexp registered for an id wins; a later one with the same id doesn't replace
        /// the block's Expression.
        /// </summary>
        private void AddRegexpInFabric(Regexp regexp)
        {
            RegexBlock block;

            if (!_expressions.TryGetValue(regexp.Id, out block))
            {
                block = new RegexBlock(regexp);
                _expressions.Add(regexp.Id, block);
            }
        }

        private void AddRegexpRelarionInFabric(RegexpRelation relation)
        {
            // A null relation, or one missing a parent or child id, is skipped without error.
            if (relation != null)
            {
                if (!relation.ParentId.HasValue) return;
                if (!relation.ChildId.HasValue) return;

                RegexBlock parentBlock;

                if (_expressions.TryGetValue(relation.ParentId.Value, out parentBlock))
                {
                    RegexBlock childBlock;

                    if (_expressions.TryGetValue(relation.ChildId.Value, out childBlock))
                    {
                        // A relation id already under this parent is skipped, so adding the same
                        // relations again changes nothing.
                        if (!parentBlock.Children.ContainsKey(relation.Id))
                        {
                            RegexBlock newchildBlock = new RegexBlock(childBlock.Expression, relation);
                            // Shares the child's Children dictionary by reference, so the order of
                            // relations doesn't matter. For example, with A→B and B→C, C appears
                            // under A's copy of B whichever relation came first.
                            newchildBlock.Children = childBlock.Children;

                            parentBlock.Children.Add(relation.Id, newchildBlock);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns an empty list for an unknown id. Otherwise the first row is the regexp itself at
        /// level 0 with null relation fields. For A→B→C the rows are A, B and C at levels 0, 1 and
        /// 2, all with Root set to A's id.
        /// </summary>
        public IList<sp_GetRegexpTreeForParentRegexpResult> GetChildren(System.Guid id)
        {
            IList<sp_GetRegexpTreeForParentRegexpResult> children = new List<sp_GetRegexpTreeForParentRegexpResult>();
            
            RegexBlock block;

            if (_expressions.TryGetValue(id, out block))
            {
                GetAllChaildrenFromTree(block, id, 0, children);
            }

            return children;
        }

        /// <summary>
        /// Pre-order: a block's row is added before its children's rows, which follow in dictionary
        /// enumeration order.
        /// </summary>
        private void GetAllChaildrenFromTree(RegexBlock block, System.Guid root, int level, IList<sp_GetRegexpTreeForParentRegexpResult> childResult)
        {
            var regexp = block.Expression;
            var relation = block.Relation;

            var res = new sp_GetRegexpTreeForParentRegexpResult
                      {
                          Id = regexp.Id,
                          ParentId = relation == null ? null : relation.ParentId,
                          Root = root,
                          IndexX = relation == null ? null : relation.IndexX,
                          IndexY = relation == null ? null : relation.IndexY,
                          Options = relation == null ? null : relation.Options,
                          RelationId = relation == null ? (System.Guid?)null : relation.Id,
                          Level = level,
                          Name = regexp.Name,
                          Expression = regexp.Expression,
                          MatchExample = regexp.MatchExample,
                          CategoryName = regexp.CategoryName,
                          Description = regexp.Description,
                          UseForMatch = regexp.UseForMatch,
                          ShowInUi = regexp.ShowInUi
                      };

            childResult.Add(res);

            if (block.Children == null || block.Children.Count == 0) return;

            foreach(var child in block.Children)
            {
                GetAllChaildrenFromTree(child.Value, root, level + 1, childResult);
            }
        }

        /// <summary>
        /// Builds a RegexpTree from the flat rows of GetChildren, using only cached data.
        /// </summary>
        public RegexpTree GetRegexpTreeForParentRegexp(System.Guid regexpId)
        {
            var regexpTree = new RegexpTree();

            var routeResult = GetChildren(regexpId);

            foreach (sp_GetRegexpTreeForParentRegexpResult item in routeResult)
            {
                var regexpItem = regexpTree.CreateItem();

                regexpItem.Id = item.Id.Value;
                regexpItem.RootId = item.Root ?? System.Guid.Empty;
                regexpItem.ParentId = item.ParentId ?? System.Guid.Empty;

                regexpItem.Name = item.Name;
                regexpItem.CategoryName = item.CategoryName;
                regexpItem.Description = item.Description;
                regexpItem.BaseExpression = item.Expression;
                regexpItem.MatchExample = item.MatchExample;
                regexpItem.UseForMatch = item.UseForMatch;
                regexpItem.ShowInUi = item.ShowInUi;

                // Only rows reached through a relation have a parent, so the level-0 row keeps
                // default indexes, options and relation id.
                if (regexpItem.ParentId != System.Guid.Empty)
                {
                    regexpItem.IndexX = item.IndexX ?? 0;
                    regexpItem.IndexY = item.IndexY ?? 0;

                    regexpItem.Propertyes = item.Options;

                    regexpItem.RelationId = item.RelationId ?? System.Guid.Empty;
                }

                // Each item is added only if the tree doesn't already report containing it.
                if (!regexpTree.Contains(regexpItem))
                    regexpTree.Add(regexpItem);
            }

            // The combined expression is built only when the root has children; a lone regexp
            // keeps its own Expression text.
            if (regexpTree.Root != null && regexpTree.Root.Childs.Count() > 0)
            {
                regexpTree.Root.BaseExpression = RegexHelper.BuildRegexByTree(regexpTree);
            }

            return regexpTree;
        }

        /// <summary>
        /// Registers regexp, sets ParentId to regexp.Id on each passed item (changing the caller's
        /// objects), and adds a RegexpRelation built from each item. A child that is not yet cached
        /// still lands in RegexpRelarions, but it is not linked into the tree.
        /// </summary>
        public void AddRegexpRelations(Regexp regexp, IEnumerable<RegexpRelationItem> relations)
        {
            // раскидываем выражения и отношения по фабрикам

            AddExpression(regexp);

            foreach (RegexpRelationItem regexpItem in relations)
            {
                regexpItem.ParentId = regexp.Id;
            }

            foreach (RegexpRelationItem regexpRelationItem in relations)
            {
                RegexpRelation relation = new RegexpRelation()
                                              {
                                                  Id = regexpRelationItem.Id,
                                                  ChildId = regexpRelationItem.ChildId,
                                                  ParentId = regexp.Id,
                                                  IndexX = regexpRelationItem.IndexX,
                                                  IndexY = regexpRelationItem.IndexY,
                                                  Options = regexpRelationItem.Options
                                              };

                AddRelation(relation);
            }
        }

        /// <summary>
        /// Looks in the block map, so it finds regexps added by both Init and AddExpression;
        /// returns null for an unknown id.
        /// </summary>
        public Regexp GetRegexpById(System.Guid regexpId)
        {
            RegexBlock block;

            if (_expressions.TryGetValue(regexpId, out block))
            {
                return block.Expression;
            }

            return null;
        }

        public Regexp GetRegexpByExpression(string expression)
        {
            // Exact, case-sensitive ordinal match, only among regexps added via AddExpression; if
            // several share the text, the first in dictionary order is returned.
            return _regexps.Values.FirstOrDefault(e => e.Expression.Equals(expression, System.StringComparison.Ordinal));
        }
    }
}
