/*
 * Keeps the ordered list of match definitions for one field, starting with a single definition
 * built from that field. It also supplies the header colours used to tell definitions apart in a
 * grid. Definitions are reached by position: adding appends, and removing shifts later ones down.
 */
using System.Collections.Generic;
using cymetix.Data.MatchDefinition;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Windows;

namespace cymetix.Data.MatchDefinition
{
	public class MultipleMatchDefinitions
	{
		/// <summary>
		/// Header colours for one definition: two background colours, a text colour and a bold
		/// flag.
		/// </summary>
		public class GridHeaderColors
		{
			public readonly System.Drawing.Color BackColor;
			public readonly System.Drawing.Color BackColor2;
			public readonly System.Drawing.Color ForeColor;
			bool boldFont;

			public GridHeaderColors(System.Drawing.Color backColor, System.Drawing.Color backColor2, System.Drawing.Color foreColor)
			{
				BackColor = backColor;
				BackColor2 = backColor2;
				ForeColor = foreColor;
			}
			public bool BoldFont
			{
				get { return boldFont; }
				set { boldFont = value; }
			}
		}
		readonly private Field field;
		List<MatchDefinition> matchDefinitions = new List<MatchDefinition>();
		public MatchDefinition this[int index] { get { return matchDefinitions[index]; } }
		public int Count { get { return matchDefinitions.Count; } }

		/// <summary>
		/// The list holds exactly one definition right after construction; RemoveMatchDefinition
		/// can later take it down to zero.
		/// </summary>
		public MultipleMatchDefinitions(Field field)
		{
			this.field = field;
			AddMatchDefinition(new MatchDefinition(field));
		}
		public void AddMatchDefinition(MatchDefinition matchDefinition)
		{
			// The given MatchDefinition is appended to the list as passed.
			matchDefinitions.Add(matchDefinition);
		}
		/// <summary>
		/// Later definitions shift down by one; an index outside 0 to Count - 1 throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public void RemoveMatchDefinition(int index)
		{
			matchDefinitions.RemoveAt(index);
		}

		/// <summary>
		/// Cycles through ten colours by index modulo 10, so index 13 uses case 3. A negative index
		/// keeps its sign under % in C#, so it falls to the default case. Both backgrounds are the
		/// same colour, the text is white, and the font is always bold.
		/// </summary>
		public static GridHeaderColors GetDefinitionColor(int definitionIndex)
		{
			definitionIndex %= 10;
			GridHeaderColors gridHeaderColors;
			switch(definitionIndex)
			{
				case 0:
					gridHeaderColors = new GridHeaderColors(System.Drawing.Color.DarkBlue, System.Drawing.Color.DarkBlue, System.Drawing.Color.White);
					break;
				case 1:
					gridHeaderColors = new GridHeaderColors(System.Drawing.Color.Brown, System.Drawing.Color.Brown, System.Drawing.Color.White);
					break;
				case 2:
					gridHeaderColors = new GridHeaderColors(System.Drawing.Color.DarkOliveGreen, System.Drawing.Color.DarkOliveGreen, System.Drawing.Color.White);
					break;
				case 3:
					gridHeaderColors = new GridHeaderColors(System.Drawing.Color.DarkOrchid, System.Drawing.Color.DarkOrchid, System.Drawing.Color.White);
					break;
				case 4:
					gridHeaderColors = new GridHeaderColors(System.Drawing.Color.DarkSalmon, System.Drawing.Color.DarkSalmon, System.Drawing.Color.White);
					break;
				case 5:
					gridHeaderColors = new GridHeaderColors(System.Drawing.Color.DarkTurquoise, System.Drawing.Color.DarkTurquoise, System.Drawing.Color.White);
					break;
				case 6:
					gridHeaderColors = new GridHeaderColors(System.Drawing.Color.DarkViolet, System.Drawing.Color.DarkViolet, System.Drawing.Color.White);
					break;
				case 7:
					gridHeaderColors = new GridHeaderColors(System.Drawing.Color.DarkSlateGray, System.Drawing.Color.DarkSlateGray, System.Drawing.Color.White);
					break;
				case 8:
					gridHeaderColors = new GridHeaderColors(System.Drawing.Color.DarkMagenta, System.Drawing.Color.DarkMagenta, System.Drawing.Color.White);
					break;
				case 9:
					gridHeaderColors = new GridHeaderColors(System.Drawing.Color.DarkKhaki, System.Drawing.Color.DarkKhaki, System.Drawing.Color.White);
					break;
				default:
					gridHeaderColors = new GridHeaderColors(System.Drawing.Color.DarkGreen, System.Drawing.Color.DarkGreen, System.Drawing.Color.White);
					break;
			}
			gridHeaderColors.BoldFont = true;
			return gridHeaderColors;
		}
	}
}
