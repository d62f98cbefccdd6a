/*
 * Checks the LINQ to SQL attribute mappings of the current and old data contexts, and how the
 * version controller loads and selects migration scripts. MappingErrors collects association
 * faults as strings so that each one is reported, while faults in function mappings fail at once
 * through assertions.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Linq;
using BrivoRia.DbVersion;
using BrivoRia.Storage.Migration;
using BrivoRia.Storage.MsSqlStorage;
using Xunit;

namespace BrivoRia.Tests
{
    public class StorageTests
    {
        /// <summary>
        /// Loads the LINQ to SQL mapping and walks every table, association and function, so that a
        /// wrong key, key type or type name fails.
        /// </summary>
        private static List<string> MappingErrors(Type context)
        {
            var errors = new List<string>();
            MetaModel model = new AttributeMappingSource().GetModel(context);
            foreach (MetaTable table in model.GetTables())
            {
                foreach (MetaAssociation association in table.RowType.Associations)
                {
                    string name = table.TableName + "." + association.ThisMember.Name;
                    if (association.ThisKey.Count != association.OtherKey.Count)
                        errors.Add(name + ": key count");
                    // Only the positions both keys share are compared, so a count mismatch is
                    // reported once and the shared positions are still checked.
                    for (int i = 0; i < Math.Min(association.ThisKey.Count, association.OtherKey.Count); i++)
                    {
                        // Nullable wrappers are removed, so an int? key against an int key counts
                        // as the same type.
                        Type thisType = Nullable.GetUnderlyingType(association.ThisKey[i].Type) ?? association.ThisKey[i].Type;
                        Type otherType = Nullable.GetUnderlyingType(association.OtherKey[i].Type) ?? association.OtherKey[i].Type;
                        if (thisType != otherType)
                            errors.Add(name + ": key type");
                    }
                    // The other side of an association must itself be a mapped table.
                    if (model.GetTable(association.OtherType.Type) == null)
                        errors.Add(name + ": no table for " + association.OtherType.Name);
                }
            }
            // Parameters and result types are checked with assertions, which stop at the first
            // failure.
            foreach (MetaFunction function in model.GetFunctions())
            {
                foreach (MetaParameter parameter in function.Parameters)
                    Assert.NotNull(parameter.DbType);
                foreach (MetaType result in function.ResultRowTypes)
                    Assert.NotEmpty(result.DataMembers);
            }
            return errors;
        }

        [Fact]
        public void DataContextMappingsLoad()
        {
            Assert.Empty(MappingErrors(typeof(DMDataContext)));
            // Checks that DMDataContext maps at least one function, so the function loop in
            // MappingErrors does not pass on an empty list.
            Assert.NotEmpty(new AttributeMappingSource().GetModel(typeof(DMDataContext)).GetFunctions());
            Assert.Empty(MappingErrors(typeof(OldDMDataContext)));
        }

        [Fact]
        public void VersionControllerPicksTheScriptsADatabaseStillNeeds()
        {
            // The scripts loaded with false must number more than one, come sorted by Number, and
            // each contain "CREATE" in any case.
            List<ScriptVersion> scripts = MsSqlVersionController.LoadScripts(false);
            Assert.True(scripts.Count > 1);
            Assert.Equal(scripts.OrderBy(s => s.Number).Select(s => s.Number), scripts.Select(s => s.Number));
            Assert.All(scripts, s => Assert.Contains("CREATE", s.Script, StringComparison.OrdinalIgnoreCase));

            // Given the scripts in reverse and a null current version, SelectScripts returns every
            // script in ascending order.
            Assert.Equal(scripts.Select(s => s.Number), MsSqlVersionController.SelectScripts(Enumerable.Reverse(scripts), null).Select(s => s.Number));
            // With the first number as the current version, all later scripts remain; with the
            // last number, none remain.
            Assert.Equal(scripts.Skip(1).Select(s => s.Number), MsSqlVersionController.SelectScripts(scripts, scripts[0].Number).Select(s => s.Number));
            Assert.Empty(MsSqlVersionController.SelectScripts(scripts, scripts.Last().Number));
            Assert.NotEmpty(MsSqlVersionController.LoadScripts(true));
        }
    }
}
