using System;
using System.Collections.Generic;
using System.Linq;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Extensions;
using BrivoRia.Core.Helpers;
using BrivoRia.Core.Trees;
using BrivoRia.Storage.MsSqlStorage;
using BrivoRia.BusinessLayer.RegularExpression;
using Variable = BrivoRia.Core.Entities.Variable;

namespace BrivoRia.BusinessLayer.Services
{
	/// <summary>
	/// Класс для работы с таблицей Regexp.
	/// </summary>
	sealed partial class RegexpService : BaseService<Regexp, Guid>
	{
		#region Constructors
		/// <summary>
		/// Конструктор.
		/// </summary>
		public RegexpService(bool debug = true) : base(debug) { }
		#endregion

		/// <summary>
		/// Выборка регулярных выражений.
		/// </summary>
		/// <param name="categoryId">ИД категории для отбора.</param>
		/// <param name="propertyId">ИД свойства для отбора.</param>
		/// <returns>Список регулярных выражений</returns>
		public List<RegexpItem> FindRegexpItems(Guid categoryId, Guid propertyId)
		{
			List<RegexpItem> items = new List<RegexpItem>();

			// Only post-audit rules count; a pattern tied to several matching rules appears once
			// per rule.
			var ruleRegexps =
				from r in DataContext.Regexps
				join x in DataContext.Rules
				on r.Id equals x.InputId
				where x.Type == (int)BrivoRia.Core.Common.InputTypes.RegularExpression && x.DefinitionId == categoryId && x.PropertyId == propertyId
				select r;

			foreach (Regexp exp in ruleRegexps)
			{
				RegexpItem regexpItem = new RegexpItem();
				regexpItem.Assign(exp);
				regexpItem.Id = exp.Id;
				// A pattern with no project is a system pattern shared by all projects.
				regexpItem.IsSystem = !exp.ProjectId.HasValue;

				items.Add(regexpItem);
			}
			return items;
		}

		/// <summary>
		/// Возвращает элемент Regexp по имени ассоциированного выражения.
		/// </summary>
		/// <param name="itemName">название регулярного выражения</param>
		/// <returns>регулярное выражение</returns>
		public Regexp GetByName(string itemName)
		{
			var items =
				from x in DataContext.Regexps
				where x.Name == itemName
				select x;

			return items.FirstOrDefault();
		}

		/// <summary>
		/// Возвращает элемент Regexp по ИД.
		/// </summary>
		/// <param name="itemId">ИД регулярного выражения</param>
		/// <returns>регулярное выражение</returns>
		public Regexp GetById2(Guid itemId)
		{
			var items =
				from x in DataContext.Regexps
				where x.Id == itemId
				select x;

			return items.FirstOrDefault();
		}

		/// <summary>
		/// Возвращает Regexp с заданным именем из проекта или системный.
		/// </summary>
		/// <param name="itemName">название регулярного выражения</param>
		/// <param name="projectId">ИД проекта</param>
		/// <returns>регулярное выражение</returns>
		public Regexp GetByNameAndProject(string itemName, Guid projectId)
		{
			// Project patterns and system patterns (null ProjectId) both match, and no ordering is
			// applied, so when a name exists in both the row returned is whichever the database
			// yields first.
			var patterns =
				from x in DataContext.Regexps
				where x.Name == itemName
				where x.ProjectId == projectId || x.ProjectId == null
				select x;

			return patterns.FirstOrDefault();
		}

		/// <summary>
		/// Проверяет, существует ли другой Regexp с заданным именем.
		/// </summary>
		/// <param name="itemName">название регулярного выражения</param>
		/// <param name="excludingId">ИД исключаемого регулярного выражения</param>
		/// <returns>признак существования</returns>
		public bool ExistsWithNameExcludingId(string itemName, Guid excludingId)
		{
			// When excludingId is the id of an existing pattern, that pattern does not count as a
			// duplicate of itself.
			var patterns =
				from x in DataContext.Regexps
				where x.Name == itemName
				where x.Id != excludingId
				select x;

			return patterns.Count() > 0;
		}

		/// <summary>
		/// Выбирает регулярные выражения.
		/// </summary>
		/// <returns>список регулярных выражений</returns>
		public List<Regexp> GetAvailableRegexps()
		{
			// Needs a current project in the session; the query sees patterns of that project plus
			// system ones.
			var patterns =
				from x in DataContext.Regexps
				where x.ProjectId == Session.Current.CurrentProject.Id || x.ProjectId == null
				select x;

			return patterns.ToList();
		}

		/// <summary>
		/// Получить дерево регулярных выражений, связанных узлов.
		/// </summary>
		/// <param name="categoryId">Id родительского регулярного выражения</param>
		/// <returns>RegexpTree</returns>
		public RegexpTree BuildRegexpTree(Guid categoryId)
		{
			RegexpTree tree = new RegexpTree();
			foreach (sp_GetRegexpTreeForParentRegexpResult item in DataContext
				.GetRegexpTreeForParentRegexp(categoryId))
			{
				RegexTreeItem regex = tree.CreateItem();
				// Id is nullable in the procedure result; a row without an Id throws
				// InvalidOperationException here.
				regex.Id = item.Id.Value;
				regex.RootId = item.Root ?? Guid.Empty;
				regex.ParentId = item.ParentId ?? Guid.Empty;
				regex.Name = item.Name;
				regex.CategoryName = item.CategoryName;
				regex.Description = item.Description;
				regex.BaseExpression = item.Expression;
				regex.MatchExample = item.MatchExample;
				regex.UseForMatch = item.UseForMatch;
				regex.ShowInUi = item.ShowInUi;
				// Layout position, options and relation id are copied only for child rows; root
				// rows keep the item defaults for these fields.
				if (regex.ParentId != Guid.Empty)
				{
					regex.IndexX = item.IndexX ?? 0;
					regex.IndexY = item.IndexY ?? 0;
					regex.Propertyes = item.Options;
					regex.RelationId = item.RelationId ?? Guid.Empty;
				}
				// The stored procedure can return the same node more than once, so a repeated item
				// is skipped and the first copy wins.
				if (!tree.Contains(regex))
				{
					tree.Add(regex);
				}
			}

			// The composed expression replaces the root's stored one only when the root has
			// children; a lone root or an empty result keeps its own expression, and an empty
			// result leaves Root as the tree gives it.
			if (tree.Root != null && tree.Root.Childs.Count() > 0)
			{
				tree.Root.BaseExpression = RegexHelper.BuildRegexByTree(tree);
			}
			return tree;
		}

		/// <summary>
		/// Patterns shown to the user: those of the project and the system ones.
		/// </summary>
		public List<Regexp> GetVisibleRegexps(Guid projectId)
		{
			return DataContext.Regexps
			                  .Where(r => r.ShowInUi && (r.ProjectId == projectId || r.ProjectId == null))
			                  .OrderBy(r => r.Name)
			                  .ToList();
		}

		/// <summary>
		/// Removes the pattern with its parts and the rules, and their output columns, that use it.
		/// </summary>
		public void DeleteRegexp(Guid id)
		{
			var regexpType = (int)BrivoRia.Core.Common.InputTypes.RegularExpression;
			var rules = DataContext.Rules.Where(r => r.InputId == id && r.Type == regexpType);
			DataContext.OutputColumnRules.DeleteAllOnSubmit(DataContext.OutputColumnRules.Where(c => rules.Select(r => r.Id).Contains(c.RuleId)));
			DataContext.Rules.DeleteAllOnSubmit(rules);
			DataContext.RegexpRelations.DeleteAllOnSubmit(DataContext.RegexpRelations.Where(r => r.ParentId == id || r.ChildId == id));
			DataContext.Regexps.DeleteAllOnSubmit(DataContext.Regexps.Where(r => r.Id == id));
			DataContext.SubmitChanges();
		}

		/// <summary>
		/// Removes the part at the position from the pattern; false when it has no such part.
		/// </summary>
		public bool DeleteRegexpByNumber(int number, Guid id)
		{
			var parts = DataContext.RegexpRelations.Where(r => r.ParentId == id && r.IndexX == number).ToList();
			if (parts.Count == 0)
				return false;
			DataContext.RegexpRelations.DeleteAllOnSubmit(parts);
			DataContext.SubmitChanges();
			return true;
		}

		/// <summary>
		/// Stores the pattern, adding it when new; with saveRelations its parts are replaced by the
		/// given ones.
		/// </summary>
		public void UpdateWithRelations(Regexp regexp, List<RegexpRelationItem> relations, bool saveRelations)
		{
			var stored = DataContext.Regexps.SingleOrDefault(r => r.Id == regexp.Id);
			if (stored == null)
			{
				stored = new Regexp { Id = regexp.Id, CreatedBy = Session.Current.User.Id };
				DataContext.Regexps.InsertOnSubmit(stored);
			}
			else
			{
				stored.ChangedBy = Session.Current.User.Id;
			}
			stored.Name = regexp.Name;
			stored.Expression = regexp.Expression;
			stored.MatchExample = regexp.MatchExample;
			stored.CategoryName = regexp.CategoryName;
			stored.Description = regexp.Description;
			stored.ShowInUi = regexp.ShowInUi;
			stored.UseForMatch = regexp.UseForMatch;
			stored.ProjectId = regexp.ProjectId;

			if (saveRelations && relations != null)
			{
				DataContext.RegexpRelations.DeleteAllOnSubmit(DataContext.RegexpRelations.Where(r => r.ParentId == regexp.Id));
				foreach (var item in relations)
				{
					var storageItem = new RegexpRelation();
					storageItem.Assign(item);
					storageItem.Id = item.Id != Guid.Empty ? item.Id : Guid.NewGuid();
					storageItem.ParentId = regexp.Id;
					DataContext.RegexpRelations.InsertOnSubmit(storageItem);
				}
			}
			DataContext.SubmitChanges();
		}

		/// <summary>
		/// The definitions whose rules use the pattern, with their projects.
		/// </summary>
		public IEnumerable<DefinitionItem> GetAssociatedDefinitions(Guid id)
		{
			var regexpType = (int)BrivoRia.Core.Common.InputTypes.RegularExpression;
			return (from r in DataContext.Rules
			        join d in DataContext.Definitions on r.DefinitionId equals d.Id
			        join p in DataContext.Projects on d.ProjectId equals p.Id
			        where r.InputId == id && r.Type == regexpType
			        select new { d.Id, d.ParentId, d.Name, d.Description, d.ProjectId, ProjectName = p.Name })
				.Distinct()
				.ToList()
				.Select(d => new DefinitionItem
				{
					Id = d.Id,
					ParentId = d.ParentId ?? Guid.Empty,
					Name = d.Name,
					Description = d.Description,
					ProjectId = d.ProjectId,
					ProjectName = d.ProjectName
				})
				.ToList();
		}

		/// <summary>
		/// Every part of every pattern.
		/// </summary>
		public List<RegexpRelationItem> GetAllRelationItems()
		{
			return DataContext.RegexpRelations
			                  .Where(r => r.ParentId != null && r.ChildId != null)
			                  .ToList()
			                  .Select(r => new RegexpRelationItem
			                  {
				                  Id = r.Id,
				                  ParentId = r.ParentId.Value,
				                  ChildId = r.ChildId.Value,
				                  IndexX = r.IndexX,
				                  IndexY = r.IndexY,
				                  Options = r.Options
			                  })
			                  .ToList();
		}

		/// <summary>
		/// The variables of the given pattern parts, named $1, $2 ... in part order.
		/// </summary>
		public List<Variable> LoadVariables(List<Guid> ids)
		{
			int index = 1;
			var query = from relation in DataContext.RegexpRelations
			            join baseItem in DataContext.Regexps on relation.ChildId equals baseItem.Id
			            where ids.Contains(relation.Id)
			            orderby relation.IndexX, relation.IndexY
			            select new { RelationId = relation.Id, baseItem.Name };
			return query.ToList().Select(item => new Variable
			{
				Name = item.Name,
				RelationId = item.RelationId,
				VariableName = String.Format("$" + "{0}", index++)
			}).ToList();
		}
	}
}
