/*
 * Checks that every T-SQL batch MsSqlVersionController would run parses. The controller's private
 * static GoSeparator regex is read by reflection, so scripts from both LoadScripts sets are split
 * exactly as the controller splits them; each batch goes through TSql160Parser and all errors are
 * gathered for one final assertion.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using BrivoRia.DbVersion;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Xunit;

namespace BrivoRia.Tests
{
    public class SchemaScriptTests
    {
        /// <summary>
        /// Reads the embedded scripts with MsSqlVersionController.LoadScripts, splits them on its own
        /// GO expression, and parses every batch it would send to SQL Server.
        /// </summary>
        [Fact]
        public void EveryBatchTheVersionControllerAppliesParses()
        {
            var go = (Regex)typeof(MsSqlVersionController).GetField("GoSeparator", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var errors = new List<string>();
            Assert.All(new[] { false, true }, oldStructure => Assert.NotEmpty(MsSqlVersionController.LoadScripts(oldStructure)));
            foreach (ScriptVersion script in MsSqlVersionController.LoadScripts(false).Concat(MsSqlVersionController.LoadScripts(true)))
            {
                // Blank pieces, such as the text after a final GO, are skipped.
                foreach (string batch in go.Split(script.Script).Where(b => !string.IsNullOrWhiteSpace(b)))
                {
                    IList<ParseError> parseErrors;
                    new TSql160Parser(true).Parse(new StringReader(batch), out parseErrors);
                    // Each message names the script by its ToString text and gives the parser's
                    // line within the batch, not within the whole script.
                    errors.AddRange(parseErrors.Select(e => script + " line " + e.Line + ": " + e.Message));
                }
            }
            Assert.Empty(errors);
        }
    }
}
