/*
 * Groups standardization rules that share one expression text. It keeps that text, its length, and
 * the type and definition of the rule it was built with. More rules can be appended to
 * RulesWithExpression, while Reg and WordCount stay null and zero until a caller assigns them.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using BrivoRia.Core.Entities;

namespace BrivoRia.Core.Dictionary
{
   public class RulesElementForDictionary
   {
      private readonly string expression;
      private Regex reg;
      private readonly short length;
      private Byte wordcount;
      private readonly RuleMatchType ruleType;
      private readonly Guid definitionId;

      public readonly List<StandardizationRule> RulesWithExpression = new List<StandardizationRule>();

      public RulesElementForDictionary(string expression, StandardizationRule rule)
      {
         this.expression = expression;
         // Length is fixed here from the text, so a null expression throws at this point.
         length = (short)expression.Length;
         RulesWithExpression.Add(rule);
         // Only the constructor's rule sets Type; rules appended later to RulesWithExpression do
         // not change it.
         ruleType = rule.Type;
         definitionId = rule.DefinitionId;
      }

      public String Expression { get { return expression; } }
      public Regex Reg { get { return reg; } set { reg = value; } }
      public short Length { get { return length; } }
      public Byte WordCount { get { return wordcount; } set { wordcount = value; } }
      public RuleMatchType Type { get { return ruleType; } }
      /// <summary>
      /// The definition of the first rule, like Type.
      /// </summary>
      public Guid DefinitionId { get { return definitionId; } }
   }
}
