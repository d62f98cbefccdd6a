using System;
using System.Collections.Generic;

using BrivoRia.Core.Entities.Data;

namespace BrivoRia.BusinessLayer.Entities
{
	/// <summary>
	/// Class contain single information about standardization
	/// </summary>
	public class StandardizationInfo
	{
		/// <summary>
		/// Both lists start empty so that DataSetsCount and DefinitionsCount return zero instead of
		/// throwing before they are filled. Setting either list to null later makes those counts
		/// throw.
		/// </summary>
		public StandardizationInfo()
		{
			this.StandardDataSets = new List<DataSet>();
			this.FormatDefinitions = new List<FormatDefinition>();
		}

		/// <summary>
		/// Create standardization date
		/// </summary>
		public DateTime CreateDate { get; set; }

		/// <summary>
		/// Name of standardization output
		/// </summary>
		public string OutputName { get; set; }

		/// <summary>
		/// identify format
		/// </summary>
		public Guid FormatId { get; set; }

		/// <summary>
		/// name of standardization format
		/// </summary>
		public string FormatName { get; set; }

		/// <summary>
		/// identify of user who craete standardization
		/// </summary>
		public Guid CreatedBy { get; set; }

		/// <summary>
		/// name of user who created standardization
		/// </summary>
		public string CreatedByName { get; set; }

		/// <summary>
		/// Source project name
		/// </summary>
		public string ProjectName { get; set; }

		/// <summary>
		/// Type of standardization
		/// </summary>
		public bool StandardizationMode { get; set; }

		/// <summary>
		/// List of dataset in standardization
		/// </summary>
		public List<DataSet> StandardDataSets { get; set; }

		/// <summary>
		/// List of definition with matching attributes
		/// </summary>
		public List<FormatDefinition> FormatDefinitions { get; set; }

		/// <summary>
		/// standardization format short description
		/// </summary>
		public string FormatDescription { get; set; }

		/// <summary>
		/// count of dataset in standardization
		/// </summary>
		public int DataSetsCount
		{
			get
			{
				return this.StandardDataSets.Count;
			}
		}

		/// <summary>
		/// Count definition which was matched in standardization
		/// </summary>
		public int DefinitionsCount
		{
			get
			{
				return this.FormatDefinitions.Count;
			}
		}

		/// <summary>
		/// Mode of standardization
		/// </summary>
		public string StandardizationModeText
		{
			get
			{
				// True maps to "DetailView" and false to "OneCellView". These strings are the
				// visible mode names, so renaming them changes the output.
				return this.StandardizationMode == true ? "DetailView" : "OneCellView";
			}
		}

		/// <summary>
		/// extension for save in hdd
		/// </summary>
		public string InfoExtension { get; set; }
	}
}
