/*
 * Exposes the application's Temp, Projects and Export folder paths to a grid as a three-row,
 * three-column table. GetData reads each row's name or current path from gardelio.App.Paths, and
 * SetData writes an edited path or clears it when the restore cell is set to true. Any change is
 * then passed to SetLastVisitedPath with the matching path kind.
 */
using System.Windows.Forms;

using gardelio;
using cymetix.XtraGridHelper;
using BrivoRia.Core.Entities.Data;

namespace DataMatch.AppSettings
{
	public class PathsVisualizator : IContainer2CoordsMapper
	{
		public PathsVisualizator()
		{

		}

		#region IContainer2CoordsMapper Members
		/// <summary>
		/// Row order must match the rowIndex branches in GetData and SetData: 0 Temp, 1 Projects, 2
		/// Export.
		/// </summary>
		private string[] pathNames = new string[] { "Temp", "Projects", "Export" };
		/// <summary>
		/// Column 0 holds the row label, column 1 the editable path and column 2 the restore flag.
		/// </summary>
		private string[] fieldNames = new string[] { "Name" , "Path", "Restore to default"};

		/// <summary>
		/// Column 2 yields an empty string, and columns beyond 2 yield null.
		/// </summary>
		public object GetData(int rowIndex, int colIndex)
		{
			object ret = null;
			if(colIndex == 0)
			{
				ret = pathNames[rowIndex];
			}
			else if(colIndex == 1)
			{
				if(rowIndex == 0)
				{
					ret = gardelio.App.Paths.Temp;
				}
				else if(rowIndex == 1)
				{
					ret = gardelio.App.Paths.Projects;
				}
                else if (rowIndex == 2)
                {
                    ret = gardelio.App.Paths.Export;
                }
            }
			else if(colIndex == 2)
			{
				ret = "";
			}

			return ret;
		}

		public void SetData(object obj, int rowIndex, int colIndex)
		{
			bool bChanged = false;
			// Export is only a starting value; rows 0 to 2 overwrite it.
			gardelio.App.Paths.VisitedPathKind pathKind = gardelio.App.Paths.VisitedPathKind.Export;
			string path = "";
			if(colIndex == 1)
			{
				if(obj != null)
				{
					bChanged = true;
					path = obj.ToString();
					if(rowIndex == 0)
					{
						gardelio.App.Paths.Temp = path;
						pathKind = gardelio.App.Paths.VisitedPathKind.Temp;
					}
					else if(rowIndex == 1)
					{
						gardelio.App.Paths.Projects = path;
						pathKind = gardelio.App.Paths.VisitedPathKind.Projects;
					}
                    else if (rowIndex == 2)
                    {
                        gardelio.App.Paths.Export = path;
                        pathKind = gardelio.App.Paths.VisitedPathKind.Export;
                    }
                }
			}
			else if(colIndex == 2 && obj is bool && (bool)obj)
			{
				bChanged = true;
				if(rowIndex == 0)
				{
					gardelio.App.Paths.Temp = "";
					pathKind = gardelio.App.Paths.VisitedPathKind.Temp;
				}
				else if(rowIndex == 1)
				{
					gardelio.App.Paths.Projects = "";
					pathKind = gardelio.App.Paths.VisitedPathKind.Projects;
				}
                else if (rowIndex == 2)
                {
                    gardelio.App.Paths.Export = "";
                    pathKind = gardelio.App.Paths.VisitedPathKind.Export;
                }
            }
			if(bChanged)
			{
				// After a restore, path is still "", so an empty last visited path is recorded for
				// that kind.
				App.Paths.SetLastVisitedPath(path, pathKind, SourceDb.SqlServer);
			}
		}

		/// <summary>
		/// The count comes from pathNames, so a new row also needs new branches in GetData and
		/// SetData.
		/// </summary>
		public int RecordCount
		{
			get
			{
				return this.pathNames.Length;
			}
		}

		public int ColumnCount
		{
			get
			{
				return this.fieldNames.Length;
			}
		}

		public string GetColumnName(int colIndex)
		{
			return this.fieldNames[colIndex];
		}
		#endregion
	}
}
