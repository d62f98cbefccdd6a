/*
 * The partial DefinitionService class asks a stored procedure to pick the best product definition
 * for a product item, and finds regex rule matches in an input string. GetBestDefinition sends the
 * caller's scores as a table-valued parameter along with the project and item ids. It optionally
 * reads the returned match rows, then reads the output parameters once the reader is closed.
 * FindAnalyserMatches tests each regex trigger flagged for matching against the input, logging and
 * skipping any expression that throws. KeepLongestMatches edits such a list in place, dropping
 * matches that begin inside a match at least as long.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Storage.MsSqlStorage;
using System.Data;
using BrivoRia.Core.Entities;
using System.Text.RegularExpressions;
using System.Data.Linq.SqlClient;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Extensions;

namespace BrivoRia.BusinessLayer.Services
{
    sealed partial class DefinitionService : BaseService<Definition, Guid>, IDefinitionService
    {
        /// <summary>
        /// Returns a result whose Matches list is always set and whose other fields come from the
        /// procedure's output parameters, with defaults where those are NULL.
        /// </summary>
        public ProductItemBestDefinition GetBestDefinition(Guid productItemId,
           Guid? productItemVersionId,
            Guid? masterSourceId,
            Guid? partitionType,
            List<ProductDefinitionScore> scores,
            bool bestDefinition,
            bool loadMatches = false)
        {
            ProductItemBestDefinition result = new ProductItemBestDefinition();

            // The command borrows the DataContext connection, so only the command is disposed here
            // and the connection stays with the context.
            using (SqlCommand cmd = new SqlCommand("dbo.pr_get_best_product_definition", (SqlConnection)DataContext.Connection))
            {
                cmd.CommandType = CommandType.StoredProcedure;

                // Each score becomes one row of this table, which is sent whole as @InputMatches.
                // An empty scores list sends an empty table, and a null list throws in the loop
                // below.
                DataTable table = new DataTable();
                table.Columns.Add(new DataColumn("InputId", typeof(Guid)));
                table.Columns.Add(new DataColumn("StartPos", typeof(int)));
                table.Columns.Add(new DataColumn("Length", typeof(int)));
                table.Columns.Add(new DataColumn("Regexp", typeof(String)));

                foreach (ProductDefinitionScore score in scores)
                {
                    DataRow row = table.NewRow();
                    // Every score needs a non-null Rule, since its InputId is read directly.
                    row["InputId"] = score.Rule.InputId;
                    row["StartPos"] = score.StartPos;
                    row["Length"] = score.Length;
                    row["Regexp"] = score.Regexp;
                    table.Rows.Add(row);
                }

                cmd.Parameters.AddWithValue("@InputMatches", table).SqlDbType = SqlDbType.Structured;

                // A current project must be set on the session, because its Id is dereferenced
                // without a check.
                cmd.Parameters.AddWithValue("@ProjectId", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;


                // The partition type and version id are added only when present, so otherwise the
                // procedure receives no such parameter at all.
                if (partitionType != null)
                    cmd.Parameters.AddWithValue("@InputPartitionTypeId", partitionType.Value).SqlDbType = SqlDbType.UniqueIdentifier;
                cmd.Parameters.AddWithValue("@ProductItemId", productItemId).SqlDbType = SqlDbType.UniqueIdentifier;
                cmd.Parameters.AddWithValue("@MasterSource", masterSourceId).SqlDbType = SqlDbType.UniqueIdentifier;
                cmd.Parameters.AddWithValue("@IsBestDefinition", bestDefinition).SqlDbType = SqlDbType.Bit;

                //set the matching product item definition (if we match a p.i as a source)
                if (productItemVersionId != null)
                    cmd.Parameters.AddWithValue("@ProductItemVersionId", productItemVersionId).SqlDbType = SqlDbType.UniqueIdentifier;

                cmd.Parameters.AddWithValue("@LoadMatches", loadMatches).SqlDbType = SqlDbType.Bit;

                // The variable-length NVarChar outputs need an explicit Size, here 400 and 512
                // characters.
                SqlParameter outputBestDefinitionId = cmd.Parameters.Add("@BestDefinitionId", SqlDbType.UniqueIdentifier);
                outputBestDefinitionId.Direction = ParameterDirection.Output;

                SqlParameter outputBestDefinitionName = cmd.Parameters.Add("@BestDefinitionName", SqlDbType.NVarChar);
                outputBestDefinitionName.Direction = ParameterDirection.Output;
                outputBestDefinitionName.Size = 400;

                SqlParameter outputScore = cmd.Parameters.Add("@Score", SqlDbType.Int);
                outputScore.Direction = ParameterDirection.Output;

                SqlParameter outputCount = cmd.Parameters.Add("@DefinitionCount", SqlDbType.Int);
                outputCount.Direction = ParameterDirection.Output;

                SqlParameter outputDefinitions = cmd.Parameters.Add("@Definitions", SqlDbType.NVarChar);
                outputDefinitions.Direction = ParameterDirection.Output;
                outputDefinitions.Size = 512;

                // The connection is opened only when needed and is left open afterwards for the
                // shared context.
                if (cmd.Connection.State != ConnectionState.Open)
                    cmd.Connection.Open();

                // Output parameter values become available only after the reader is closed, which
                // is why they are read after this using block.
                using (var reader = cmd.ExecuteReader())
                {
                    result.Matches = new List<ProductDefinitionScore>();

                    // When loadMatches is false, the returned rows are never read and Matches
                    // stays empty.
                    if (loadMatches)
                        while (reader.Read())
                        {
                            // The casts require exact column types. Group, Order and CodeSize must
                            // be unboxed as int before narrowing to short, because unboxing
                            // straight to Int16 would throw. Confidence and ApplyResult arrive as
                            // decimal, and NULL Code, Confidence, ApplyResult or CodeSize become
                            // null or 0. The rule gets the expression upper-cased, while Regexp
                            // keeps the stored case.
                            ProductDefinitionScore sr = new ProductDefinitionScore
                            {
                                StartPos = (Int32)reader["StartPos"],
                                Length = (int)reader["Length"],
                                Regexp = (String)reader["Regexp"],

                                Rule = new StandardizationRule((((String)reader["Regexp"])).ToUpper(),
                                                               (String)reader["TaxonomyPath"],
                                                               (reader["Code"] == DBNull.Value) ? null : (String)reader["Code"],
                                                               (Guid)reader["TagId"],
                                                               (String)reader["TagName"],
                                                               (RuleMatchType)reader["MatchType"],
                                                               (Boolean)reader["UseForStandardization"],
                                                               (bool)reader["SuggestPriceChange"],
                                                               (Int16)(Int32)reader["Group"],
                                                               (Int16)(Int32)reader["Order"],
                                                               (String)reader["TaxonomyPath"],
                                                               null, false,
                                                               (Guid)reader["TaxonomyId"],
                                                               (reader["Confidence"] == DBNull.Value) ? 0.0 : (Double)(Decimal)reader["Confidence"],
                                                               (reader["ApplyResult"] == DBNull.Value) ? 0.0 : (Double)(Decimal)reader["ApplyResult"],
                                                               (bool)reader["IsCoding"],
                                                               (bool)reader["InputCoding"],
                                                               (reader["CodeSize"] == DBNull.Value) ? (short)0: (short)(Int32)reader["CodeSize"])
                                {
                                    // PropertyId is set after construction because it is not a
                                    // constructor argument.
                                    PropertyId = (Guid) reader["PropertyId"]
                                }
                            };
                            result.Matches.Add(sr);
                        }
                }

                // NULL outputs become Guid.Empty, a null name, score 0, count 0 and null
                // definitions.
                result.BestDefinitionId = (outputBestDefinitionId.Value != DBNull.Value) ? (Guid)outputBestDefinitionId.Value : default(Guid);
                result.BestDefinitionName = (outputBestDefinitionName.Value != DBNull.Value) ? (string)outputBestDefinitionName.Value : null;
                result.BestScore = (outputScore.Value != DBNull.Value) ? (Int32)outputScore.Value : 0;
                // ProductItemId simply echoes the argument.
                result.ProductItemId = productItemId;
                result.DefinitionCount = (outputCount.Value != DBNull.Value) ? (Int32)outputCount.Value : 0;
                result.Definitions = (outputDefinitions.Value != DBNull.Value) ? ((string)outputDefinitions.Value) : null;
            }
            return result;
        }

        /// <summary>
        /// Returns an empty list when the input is null, empty or HasDigit is false for it.
        /// </summary>
        private List<AnalyserMatch> FindAnalyserMatches(String inputValue)
        {
            List<AnalyserMatch> result = new List<AnalyserMatch>();

            if (String.IsNullOrEmpty(inputValue) || !inputValue.HasDigit())
                return result;

            // The query is only composed here and in the filter below. It runs against the
            // database when the foreach enumerates it.
            var query = from r in DataContext.Rules
                        join rexp in DataContext.Regexps on r.InputId equals rexp.Id
                        select new { rule = r, trigger = rexp };

            query = from r in query
                    where r.rule.Type == (int)RuleMatchType.RegEx
                        && r.trigger.Expression != null
                        &&  r.trigger.Expression.Length > 0
                        && r.trigger.UseForMatch == true
                    select r;

            // Distinct collapses duplicate rule rows with the same property, input, expression and
            // trigger. A trigger can still yield several matches if it serves more than one
            // property.
            foreach (var r in query.Select(a => new
            {
                PropertyId = a.rule.PropertyId,
                InputId = a.rule.InputId,
                Expression = a.trigger.Expression,
                TriggerId = a.trigger.Id
            }).Distinct())
            {
                try
                {

                    // Only the first match of each expression counts, compared case-insensitively.
                    // An invalid pattern throws, and the catch logs it and moves to the next
                    // expression so the rest are still tried.
                    Match match = Regex.Match(inputValue, r.Expression, RegexOptions.IgnoreCase);
                    if (match.Success)
                    {
                        // Group 0 is the whole match. For input "AB 500MG" and pattern \d+MG this
                        // gives StartPos 3, Length 5 and Text "500MG".
                        result.Add(new AnalyserMatch
                        {
                            TriggerId = r.TriggerId,
                            PropertyId = r.PropertyId,
                            Length = match.Groups[0].Length,
                            StartPos = match.Groups[0].Index,
                            Text = match.ToString()
                        });
                    }

                }
                catch (Exception err) { log.Error(err); continue;}

            }
            log.DebugFormat("matches found {0} ", result.Count);
            return result;
        }

        /// <summary>
        /// Mutates the given list. Every match that starts inside a match at least as long is
        /// removed, while matches that start before another match are left in place.
        /// </summary>
        private void KeepLongestMatches(List<AnalyserMatch> matches)
        {
            //duplicates start pos with different regexp rules
            List<AnalyserMatch> removable = new List<AnalyserMatch>();

            foreach (AnalyserMatch m in matches)
            {
                // A match already marked for removal cannot remove others.
                if (removable.Contains(m))
                    continue;

                // A candidate is any other match starting inside m: StartPos from m.StartPos up to
                // but not including m.StartPos + m.Length. For m at 3 with length 5, matches
                // starting at 3 through 7 count, so one that merely touches m's end is not
                // treated as overlapping.
                List<AnalyserMatch> subMatches = matches.FindAll(delegate(AnalyserMatch x) { return x != m && x.StartPos >= m.StartPos && x.StartPos < m.StartPos + m.Length; });

                if (subMatches.Count == 0)
                    continue;

                int maxMatchLength = subMatches.Max(t => t.Length);

                // With m at (3,5) and x at (5,2), x is removed. If x were (4,6) instead, nothing
                // is removed on m's turn, and x's window from 4 to 9 excludes 3, so both stay.
                // With equal lengths, whichever comes first in the list removes the other.
                if (m.Length >= maxMatchLength)
                    subMatches.ForEach(delegate(AnalyserMatch s) { removable.Add(s); });
            }


            // Removal waits until after the loop because changing the list inside foreach would
            // throw InvalidOperationException.
            removable.ForEach(new Action<AnalyserMatch>(delegate(AnalyserMatch s) { matches.Remove(s); }));
        }
    }
}
