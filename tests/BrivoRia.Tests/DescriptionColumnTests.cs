using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text.RegularExpressions;
using BrivoRia.Analysis.Categorization;
using BrivoRia.Analysis.Objects;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Dictionary;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using Xunit;

namespace BrivoRia.Tests
{
    public class DescriptionColumnTests
    {
        private static readonly CategoryInfo bolt = new CategoryInfo { DefinitionId = Guid.NewGuid(), DefinitionName = "Bolt", TotalCategoryWeight = 10 };

        /// <summary>Answers GetBestDefinition with the bolt category, as the database would.</summary>
        private class BestDefinitionAnswer : RealProxy
        {
            public BestDefinitionAnswer() : base(typeof(IDefinitionService)) { }

            public override IMessage Invoke(IMessage message)
            {
                var call = (IMethodCallMessage)message;
                object answer = call.MethodName == nameof(IDefinitionService.GetBestDefinition)
                    ? new ProductItemBestDefinition { BestDefinitionId = bolt.DefinitionId, BestDefinitionName = bolt.DefinitionName, BestScore = 100, Matches = new List<ProductDefinitionScore>() }
                    : null;
                return new ReturnMessage(answer, null, 0, call.LogicalCallContext, call);
            }
        }

        private static RulesElementForDictionary Rule(string expression, string property, RuleMatchType type, string outputFormat = null)
        {
            var rule = new StandardizationRule
            {
                DefinitionId = bolt.DefinitionId, PropertyId = Guid.NewGuid(), PropertyName = property, PropertyWeight = 5,
                Expression = expression, Type = type, OutputFormat = outputFormat, CategoryInfo = bolt
            };
            return new RulesElementForDictionary(expression, rule) { Reg = type == RuleMatchType.RegEx ? new Regex(expression, RegexOptions.IgnoreCase) : null };
        }

        [Fact]
        public void DescriptionJoinsTheChosenColumnsInTheirOrder()
        {
            RulesElementForDictionary[] rules =
            {
                Rule("SS", "Material", RuleMatchType.VocabularyWord, "Stainless"),
                Rule("HEX", "Head", RuleMatchType.VocabularyWord, "Hex"),
                Rule(@"\d+(?= in)", "Length", RuleMatchType.RegEx)
            };
            var chosen = new List<OutputColumnForDescription>
            {
                new OutputColumnForDescription { OutputColumnName = "Material", UseInDescription = true, OrderInDescription = 2 },
                new OutputColumnForDescription { OutputColumnName = "Head", UseInDescription = false, OrderInDescription = 0 },
                new OutputColumnForDescription { OutputColumnName = "Length", UseInDescription = true, OrderInDescription = 1 }
            };

            var values = new FullCategorizer().Standardize(new RawData { ProductItemId = Guid.NewGuid(), Data = "Bolt ss hex 2 in" },
                rules.ToDictionary(r => r.Expression), 2, new Dictionary<Guid, CategoryInfo> { { bolt.DefinitionId, bolt } }, null,
                (IDefinitionService)new BestDefinitionAnswer().GetTransparentProxy(), null,
                new StandardizationSettings { GenerateDescriptionColumn = true }, new CategorizationSettings(), null, null, chosen)
                .ToDictionary(v => v.Key.Name, v => v.Value);

            Assert.Equal(new[] { "Hex" }, values["Head"]);
            Assert.Equal(new[] { "2 Stainless" }, values["Description"]);
        }
    }
}
