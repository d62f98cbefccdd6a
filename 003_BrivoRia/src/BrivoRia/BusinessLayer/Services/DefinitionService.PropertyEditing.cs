/*
 * Reads and edits properties (attributes) for the current project and their links to definitions,
 * as part of DefinitionService. Reads use LINQ queries over DataContext. AddProperty and
 * AddAttribute run stored procedures through a SqlCommand on the context's own connection and read
 * the new id back from an output parameter. Updates, deletes and copies call methods on
 * DataContext. Most methods read Session.Current.CurrentProject, and the attribute methods also
 * read Session.Current.User, so a session must be set up before they are called. AddProperty also
 * passes vocabulary words to a VocabularyService that shares the same DataContext.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Storage.MsSqlStorage;

namespace BrivoRia.BusinessLayer.Services
{
    sealed partial class DefinitionService : BaseService<Definition, Guid>, IDefinitionService
    {
        /// <summary>
        /// Returns the properties linked to at least one non-special property definition whose
        /// definition belongs to the current project, sorted by name. A property linked to several
        /// definitions appears only once because its ids go through Distinct. If nothing matches,
        /// the result is an empty list.
        /// </summary>
        public List<Property> GetOrdinaryProperties()
        {
            // определения элементов (классов), в которых используется атрибут
            var propDefs = from propDef in DataContext.PropertyDefinitions
                           join defs in DataContext.Definitions on propDef.DefinitionId equals defs.Id
                           where propDef.IsSpecial == false && defs.ProjectId == Session.Current.CurrentProject.Id
                           select new { propDef, defs };

            // идентификаторы атрибутов, которые указаны в propDef
            var propertyIds = (from propDef in propDefs
                               select propDef.propDef.PropertyId).Distinct().ToList();

            // propertyIds has already been turned into a list, so this is a second query that
            // filters Properties by those ids.
            var result = from prp in DataContext.Properties
                         where propertyIds.Contains(prp.Id)
                         orderby prp.Name
                         select prp;
            
            return result.ToList();
        }

        /// <summary>
        /// Searches all projects, not only the current one, and returns null when no property has
        /// this id.
        /// </summary>
        public Property GetPropertyById(Guid id)
        {
            return DataContext.Properties.FirstOrDefault(x=>x.Id == id);
        }

        /// <summary>
        /// The name must match within the current project. The method returns null when nothing
        /// matches, and the first row found if the name occurs more than once.
        /// </summary>
        public Property GetPropertyByName(string name)
        {
            return DataContext.Properties.FirstOrDefault(x => x.Name == name && x.ProjectId == Session.Current.CurrentProject.Id);
        }

        /// <summary>
        /// Добавление свойства и привязка к нему свойства
        /// </summary>
        /// <param name="property">свойство</param>
        /// <param name="categoryId">категория</param>
        /// <param name="valueType">тип значения</param>
        /// <param name="measureUnits">единицы измерения</param>
        /// <param name="readOnly">только для чтения</param>
        /// <param name="changeable">доступно для редактированию</param>
        /// <param name="confirmable">подтверждаемо</param>
        /// <param name="pattern">регулярное выражение</param>
        public Guid AddProperty(Property property, Guid categoryId, int valueType, int measureUnits = 1, 
                                bool readOnly = false, bool changeable = false, bool confirmable = false, 
                                List<string> vocabs = null, string pattern = null)
        {
            // The vocabulary service is built on this same DataContext and is disposed once any
            // words have been added.
            using (var vocabularyService = new VocabularyService(this.DataContext))
            {
                Guid? id = null;
                // Uses the context's own connection, so the stored procedure runs on the same
                // connection that DataContext queries use.
                using (var command = new SqlCommand("AddProperty", (SqlConnection)this.DataContext.Connection))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandTimeout = 300;
                    // The project comes from the session, not from the property object.
                    command.Parameters.AddWithValue("Project", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;
                    command.Parameters.AddWithValue("CategoryId", categoryId).SqlDbType = SqlDbType.UniqueIdentifier;
                    command.Parameters.AddWithValue("ValueType", valueType).SqlDbType = SqlDbType.Int;
                    command.Parameters.AddWithValue("Name", property.Name).SqlDbType = SqlDbType.NVarChar;
                    command.Parameters.AddWithValue("Description", property.Description).SqlDbType = SqlDbType.NVarChar;
                    command.Parameters.AddWithValue("Pattern", pattern).SqlDbType = SqlDbType.NVarChar;
                    command.Parameters.AddWithValue("MeasureUnits", measureUnits).SqlDbType = SqlDbType.Int;
                    command.Parameters.AddWithValue("ReadOnly", readOnly).SqlDbType = SqlDbType.Bit;
                    command.Parameters.AddWithValue("Changeable", changeable).SqlDbType = SqlDbType.Bit;
                    command.Parameters.AddWithValue("Confirmable", confirmable).SqlDbType = SqlDbType.Bit;
                    // Id is an output parameter. property.Id is only its starting value, and the
                    // id returned by the procedure replaces it.
                    var idParam = command.Parameters.AddWithValue("Id", property.Id);
                    idParam.SqlDbType = SqlDbType.UniqueIdentifier;
                    idParam.Direction = ParameterDirection.Output;

                    // Opens the connection only if it is closed, and leaves it open afterwards.
                    if(command.Connection.State != ConnectionState.Open)
                        command.Connection.Open();
                    command.ExecuteNonQuery();

                    // The output value is parsed from its string form, so Guid.Parse throws if the
                    // procedure does not set a valid id.
                    id = Guid.Parse(idParam.Value.ToString());
                }
                // Writes the new id back onto the caller's object, so the caller's Property
                // carries the database id.
                property.Id = id.Value;

                // Words are added only for a non-empty list, linked to the new property id and the
                // given category.
                if (vocabs != null && vocabs.Count > 0)
                    vocabularyService.AddVocabularyWord(property.Id, categoryId, vocabs, null, true);
            }

            return property.Id;
        }

        /// <summary>
        /// Обновление свойства и его привязки к классу
        /// </summary>
        /// <param name="property">свойство</param>
        /// <param name="definitionId">класс</param>
        /// <param name="categoryId">категория</param>
        /// <param name="valueType">тип значения</param>
        /// <param name="readOnly">только чтение</param>
        /// <param name="changeable">доступно для редактирования</param>
        /// <param name="confirmable">подтверждаемо</param>
        /// <param name="pattern">регулярное выражение</param>
        /// <param name="minValue">минимально допустимое значение</param>
        /// <param name="maxValue">максимально допустимое значение</param>
        /// <param name="onlyMandatoryLibrary">только из обязательного словаря</param>
        /// <param name="displayColorName">цвет при отображении</param>
        public void UpdateProperty(Property property, Guid definitionId, Guid categoryId, int valueType,
                                   bool readOnly, bool changeable, bool confirmable, string pattern,
                                   double? minValue, double? maxValue, bool onlyMandatoryLibrary, string displayColorName)
        {
            // Holding lock_object stops callers that share it from overlapping while the shared
            // context timeout is raised and then set back.
            lock (lock_object)
            {
                //raising timeout to 500 seconds, to make smooth changes of values in attributes with changing data type
                var old_datacontext_timeout = DataContext.CommandTimeout;
                DataContext.CommandTimeout = 500;

                // A null description is sent as an empty string, and a blank pattern such as "  "
                // is sent as null. minValue and maxValue are cast to decimal?, so a null stays
                // null and 2.5 becomes 2.5m.
                DataContext.UpdateProperty(property.Id, property.Name, property.Description ?? string.Empty, valueType, 
                                            readOnly, changeable, definitionId, categoryId, confirmable,
                                            string.IsNullOrWhiteSpace(pattern) ? null : pattern,
                                            (decimal?)minValue, (decimal?)maxValue,
                                            onlyMandatoryLibrary, Session.Current.CurrentProject.Id, displayColorName);
                
                //restoring previous timeout
                DataContext.CommandTimeout = old_datacontext_timeout;
            }
        }

        /// <summary>
        /// Добавление атрибута, причастность к конкретной иерархии не определяется
        /// </summary>
        /// <param name="property">сам атрибут</param>
        public Guid AddAttribute(Property property)
        {
            // Unlike AddProperty, this takes no category id or definition. The category is sent by
            // name, and the current user id is sent as well.
            Guid? id = null;
            using (var command = new SqlCommand("AddAttribute", (SqlConnection)this.DataContext.Connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // Sets its own timeout of 300 seconds on the command. DataContext.CommandTimeout
                // is not changed.
                command.CommandTimeout = 300;
                var idParam = command.Parameters.AddWithValue("Id", property.Id);
                idParam.SqlDbType = SqlDbType.UniqueIdentifier;
                idParam.Direction = ParameterDirection.Output;
                command.Parameters.AddWithValue("Name", property.Name).SqlDbType = SqlDbType.NVarChar;
                command.Parameters.AddWithValue("Description", property.Description).SqlDbType = SqlDbType.NVarChar;
                command.Parameters.AddWithValue("Project", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;
                command.Parameters.AddWithValue("User", Session.Current.User.Id).SqlDbType = SqlDbType.UniqueIdentifier;
                command.Parameters.AddWithValue("CategoryName", property.CategoryName).SqlDbType = SqlDbType.NVarChar; 
                // ValueType is sent as SmallInt here, whereas AddProperty sends it as Int.
                command.Parameters.AddWithValue("ValueType", property.ValueType).SqlDbType = SqlDbType.SmallInt;
                command.Parameters.AddWithValue("BaseUnitId", property.BaseUnitId).SqlDbType = SqlDbType.UniqueIdentifier;

                if (command.Connection.State != ConnectionState.Open)
                    command.Connection.Open();
                command.ExecuteNonQuery();

                // Parsed in the same way as in AddProperty, and written back into property.Id
                // inside the using block.
                id = Guid.Parse(idParam.Value.ToString());
                property.Id = id.Value;
            }

            return property.Id;
        }

        /// <summary>
        /// Обновить атрибут
        /// </summary>
        /// <param name="property">обновленный атрибут</param>
        public void UpdateAttribute(Property property)
        {
            // Mirrors the AddAttribute parameters without the output id. A null description is
            // sent as an empty string.
            DataContext.UpdateAttribute(property.Id, property.Name, property.Description ?? string.Empty, 
                                        Session.Current.CurrentProject.Id, Session.Current.User.Id, property.CategoryName,
                                        property.ValueType, property.BaseUnitId);
        }

        public void DeleteProperty(Guid id, Guid definitionId)
        {
             // Passes both ids straight to DataContext. Unlike the other write methods here, it
             // sends no project id.
             DataContext.DeleteProperty(id, definitionId);
        }

        /// <summary>
        /// перенос атрибута в другой класс
        /// и изменения в категории
        /// </summary>
        /// <param name="id">айдишник атрибута</param>
        /// <param name="definitionId">иерархия в котрой он есть</param>
        /// <param name="definitionIdTo">иерархия в которую нужно перенести</param>
        /// <param name="categoryId">категория в который он лежит</param>
        public void CopyProperty(Guid id, Guid definitionId, Guid definitionIdTo, Guid categoryId)
        {
            // The target definition is passed before the source, which is the reverse of this
            // method's parameter order, so swapping the arguments here would copy in the opposite
            // direction.
            DataContext.CopyPropertyToDefinition(id, definitionIdTo, definitionId, categoryId, Session.Current.CurrentProject.Id);
        }

    }
}
