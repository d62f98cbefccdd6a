/*
 * Holds one matched value: its data, expression string, position and token lists, plus flags for
 * approval, intersection and skipping. The constructor starts Approval as false and Pattern and
 * ResultString as empty.
 */
using System;
using System.Collections.Generic;
using BrivoRia.RegularExpressions;

namespace BrivoRia.Dictionaries.Entity
{
	public class  ValueExpression : ICloneable
	{
		public ValueExpression(string data, string expression,int pos)
		{
			Data = data;
			Position = pos;
			ExpressionString = expression;
			Approval = false;
			Pattern = "";
			ResultString = "";
		}
		public string Data { get; set; }

		public string ExpressionString { get; set; }

		public int Position { get; set; }

		public bool Approval { get; set; }

		public string Pattern { get; set; }

		public string ResultString { get; set; }

		public List<WordTokens> ExpressionTokens= new List<WordTokens>(); 

		public List<WordTokens> WordSplit = new List<WordTokens>();

		public List<WordTokens> BestExpressionTokens = new List<WordTokens>(); 

		public bool IsIntersectionRegexp { get; set; }
		public bool IsSkip { get; set; }

		#region Члены ICloneable

		/// <summary>
		/// MemberwiseClone is shallow, so a clone shares all three token lists with the original,
		/// and adding a token to one shows in both.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}

		#endregion
	}


}
