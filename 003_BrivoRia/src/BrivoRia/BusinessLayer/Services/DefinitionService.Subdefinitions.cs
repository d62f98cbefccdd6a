using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using BrivoRia.Core;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Extensions;
using BrivoRia.Storage.MsSqlStorage;
using System.Data.SqlClient;
using System.Data;

namespace BrivoRia.BusinessLayer.Services
{
    /// <summary>
    /// Сервис для работы с определениями.
    /// </summary>
    internal sealed partial class DefinitionService : BaseService<Definition, Guid>, IDefinitionService
    {
        /// <summary>
        /// Метод, который запрашивает определение по идентификатору.
        /// Результат не используется, метод всегда возвращает null.
        /// </summary>
        /// <param name="definitionId">Идентификатор определения.</param>
        /// <param name="virtualPropertyDefinitionId">Идентификатор опред свва</param>
        /// <returns>Всегда null.</returns>
        public DefinitionItem FindDefinitionWithVirtualProperty(Guid definitionId, Guid virtualPropertyDefinitionId)
        {
            var userDefinition = DataContext.Definitions.FirstOrDefault(definition => definition.Id == definitionId);

            return null;
        }

        /// <summary>
        /// Метод, который возвращает все определения, у которых нет дочерних определений.
        /// </summary>
        /// <returns>Список дочерних определений.</returns>
        public List<DefinitionItem> GetLeafDefinitions()
        {
            var result = new List<DefinitionItem>();

            // A definition is a leaf when no row names it as ParentId; the whole filter is
            // translated to SQL, so this is one query rather than one per row.
            var modifiedParentDefinitions = DataContext.Definitions.Where(definition => !DataContext.Definitions.Select(d => d.ParentId).Contains(definition.Id));

            foreach (var modifiedParentDefinition in modifiedParentDefinitions)
            {
                var item = new DefinitionItem();
                item.Assign(modifiedParentDefinition);

                result.Add(item);
            }

            return result;
        }


        /// <summary>
        /// Метод, который достает из СУБД все дочерние определения к определениям, с указанным идентификатором.
        /// Использует рекурсивный спуск.
        /// </summary>
        /// <param name="definitionId">Идентификатор определения, из которого извлекаются все дочерние определения, до 
        /// тех пор, пока не будут дети.</param>
        /// <returns>Коллекция всех дочерних определений.</returns>
        public List<DefinitionItem> GetLeafDefinitions(Guid definitionId)
        {
            List<DefinitionItem> result = new List<DefinitionItem>();
            // ToList materialises the children before the loop, so the nested queries below run on
            // the same connection without an open reader. Returns an empty list when the
            // definition has no children, and the definition itself is never included.
            var modifiedParentDefinitions = DataContext.Definitions.Where(definition => definition.ParentId == definitionId).ToList();

            foreach (var modifiedParentDefinition in modifiedParentDefinitions)
            {
                // One existence query per child; a child with no children of its own is a leaf,
                // otherwise the search descends into it.
                if (!DataContext.Definitions.Any(d => d.ParentId == modifiedParentDefinition.Id))
                {
                    var item = new DefinitionItem();
                    item.Assign(modifiedParentDefinition);

                    result.Add(item);
                }
                else
                {
                    // Recursion follows ParentId links, so a cycle in the stored hierarchy would
                    // never end.
                    var subdefinitions = GetLeafDefinitions(modifiedParentDefinition.Id);

                    if (subdefinitions != null)
                    {
                        result.AddRange(subdefinitions);
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Метод, который по определению и идентификатору определения свойств, указывает наследуемое это определение или же 
        /// нет.
        /// </summary>
        /// <param name="definition">Определение.</param>
        /// <param name="definedPropertyDefinitionId">Идентификатор определения свойства.</param>
        /// <returns>Признак того, что определение свойства наследуемо или же нет.</returns>
        public bool IsPropertyInherited(DefinitionItem definition, Guid definedPropertyDefinitionId)
        {
            // Matches on PropertyId, so the second argument is compared with the property id, not
            // with the property definition's own Id.
            var propertyDefinition = DataContext.PropertyDefinitions.FirstOrDefault(pd => pd.DefinitionId == definition.Id && pd.PropertyId == definedPropertyDefinitionId);

            // A missing property definition counts as not inherited.
            if (propertyDefinition != null && propertyDefinition.IsInherited)
                return true;

            return false;
        }


        /// <summary>
        /// Метод, который по идентификаторам определения и определения свойства, достает все идентификаторы определений, 
        /// для которых наследуется данное определение свойства. 
        /// </summary>
        /// <param name="definitionId">Идентификатор определения.</param>
        /// <param name="propertyDefinitionId">Идентификатор определения свойства.</param>
        /// <returns>Коллекция всех определений, к которым применяется данное определение свойства.</returns>
        public List<Guid> GetChildDefinitionsForPropertyDefinition(Guid definitionId, Guid propertyDefinitionId)
        {
            List<Guid> resultDefinitionsId = new List<Guid>();

            var query = new DataTable();

            using (var cmd = new SqlCommand("dbo.GetAllSubDefinitions"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // The command shares the data context's connection, so it only works while that
                // connection is a SqlConnection.
                cmd.Connection = (System.Data.SqlClient.SqlConnection)DataContext.Connection;

                cmd.Parameters.AddWithValue("@definitionId", definitionId)
                    .SqlDbType = SqlDbType.UniqueIdentifier;
                cmd.Parameters.AddWithValue("@propertyDefinitionId", propertyDefinitionId)
                    .SqlDbType = SqlDbType.UniqueIdentifier;

                // Opens the connection only if the context has not already done so; a connection
                // opened here is left open when the method ends.
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }

                using (var adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(query);
                }

                // The procedure's result set must have a non-null uniqueidentifier column named
                // id, otherwise Field<Guid> throws.
                resultDefinitionsId = query.AsEnumerable().Select(dataRow => dataRow.Field<Guid>("id")).ToList(); 
            }


            return resultDefinitionsId;
        }


        /// <summary>
        /// Метод, который применяет рекурсивный спуск, достает все подопределения, согласно id определения свойств, которые
        /// он по идентификаторам и определения, и определения свойства.
        /// </summary>
        /// <param name="definitionId">Идентификатор определения.</param>
        /// <param name="propertyDefinitionId">Идентификатор определения свойства.</param>
        /// <returns>Коллекция определений.</returns>
        public List<Guid> GetDescendantDefinitionIds(Guid definitionId, Guid propertyDefinitionId)
        {
            // Same result as CollectDescendantDefinitionIds, which walks the tree in code rather
            // than in the stored procedure.
            return CollectDescendantDefinitionIds(definitionId, propertyDefinitionId);
        }

        /// <summary>
        /// Метод. который применяет рекурсивный спуск, достает все подопределения, согласно id определения свойств, которые
        /// он по идентификаторам и определения, и определения свойства.
        /// </summary>
        /// <param name="definitionId">Идентификатор определения.</param>
        /// <param name="propertyDefinitionId">Идентификатор определения свойства.</param>
        /// <returns>Коллекция определений.</returns>
        public List<Guid> CollectDescendantDefinitionIds(Guid definitionId, Guid propertyDefinitionId)
        {
            var result = new List<Guid>();

            var join = DataContext.Definitions
                .Join(DataContext.PropertyDefinitions,
                    d => d.Id,
                    propDef => propDef.DefinitionId, (d, pd) => new { d, pd });

            // Only children whose own property definition for this property is marked inherited
            // are followed; a child without it cuts off its whole subtree.
            var query = join.Where(j => j.pd.IsInherited == true &&
                                        j.pd.PropertyId == propertyDefinitionId &&
                                        j.d.ParentId == definitionId);

            var definitions = query.Select(j => j.d.Id).ToList();

            // ToList materialises the ids before the loop, so the recursive call issues new queries on
            // the same context without an open reader.
            foreach (var definition in definitions)
            {
                // Order is depth-first: each id is followed by all of its descendants' ids before
                // its next sibling.
                result.Add(definition);
                result.AddRange(CollectDescendantDefinitionIds(definition, propertyDefinitionId));
            }

            return result;
        }


        /// <summary>
        /// Метод, который применяет рекурсивный спуск, достает все подопределения, согласно id определения свойств, которые
        /// он по идентификаторам и определения, и определения свойства.
        /// </summary>
        /// <param name="definitionId">Идентификатор определения.</param>
        /// <param name="propertyDefinitionId">Идентификатор определения свойства.</param>
        /// <returns>Коллекция определений.</returns>
        public List<DefinitionItem> GetAllSubdefinitions(Guid definitionId, Guid propertyDefinitionId)
        {
            return GetChildDefinitionItems(definitionId, propertyDefinitionId);
        }
    }
}
