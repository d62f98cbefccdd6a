/*
 * Holds the cell styling that tells result datasets apart. ResultColors pairs a back colour and a
 * fore colour with a font style and copies them onto a DevExpress AppearanceObject. DatasetsColors
 * supplies a fixed palette of ten such styles, chosen by dataset index.
 */
using System.Drawing;
using System.Collections.Generic;
using DevExpress.Utils;

namespace cymetix.FuzzyDups
{
	public class ResultColors
	{
		public readonly System.Drawing.Color BackColor;
		public readonly System.Drawing.Color ForeColor;
		public readonly System.Drawing.FontStyle FontStyle;

		public ResultColors(System.Drawing.Color backColor, System.Drawing.Color foreColor, System.Drawing.FontStyle fontStyle)
		{
			this.BackColor = backColor;
			this.ForeColor = foreColor;
			this.FontStyle = fontStyle;
		}

		public void ApplyToAppearanceObject(AppearanceObject appearanceObject)
		{
			appearanceObject.BackColor = this.BackColor;
			appearanceObject.ForeColor = this.ForeColor;
			// Builds a new Font from the current one with only the style replaced, so the family
			// and size stay the same.
			appearanceObject.Font = new System.Drawing.Font(appearanceObject.Font, this.FontStyle);
		}
	}



	public class DatasetsColors
	{
		public ResultColors this[int index]
		{
			get
			{
				// Wraps indexes past the end of the palette, so with ten entries index 13 reuses
				// entry 3.
				int  i = index % this.colorsList.Count;
				return colorsList[i];
			}
		}

		internal List<ResultColors> colorsList = new List<ResultColors>();

		public DatasetsColors()
		{
			// Ten entries, each with a different background and black regular text; their order
			// decides which dataset gets which colour.
			colorsList.Add(new ResultColors(Color.FromArgb(155, 255, 245), Color.Black, FontStyle.Regular));
			colorsList.Add(new ResultColors(Color.FromArgb(153, 255, 193), Color.Black, FontStyle.Regular));
			colorsList.Add(new ResultColors(Color.FromArgb(255, 255, 170), Color.Black, FontStyle.Regular));
			colorsList.Add(new ResultColors(Color.FromArgb(255, 245, 145), Color.Black, FontStyle.Regular));
			colorsList.Add(new ResultColors(Color.FromArgb(255, 208, 158), Color.Black, FontStyle.Regular));
			colorsList.Add(new ResultColors(Color.FromArgb(255, 158, 155), Color.Black, FontStyle.Regular));
			colorsList.Add(new ResultColors(Color.FromArgb(255, 153, 192), Color.Black, FontStyle.Regular));
			colorsList.Add(new ResultColors(Color.FromArgb(250, 170, 255), Color.Black, FontStyle.Regular));
			colorsList.Add(new ResultColors(Color.FromArgb(201, 163, 255), Color.Black, FontStyle.Regular));
			colorsList.Add(new ResultColors(Color.FromArgb(158, 147, 255), Color.Black, FontStyle.Regular));
		}
	}


}
