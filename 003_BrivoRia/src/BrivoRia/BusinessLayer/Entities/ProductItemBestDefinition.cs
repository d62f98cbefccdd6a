using System;
using System.Collections.Generic;
using BrivoRia.Core.Entities.Data;

namespace BrivoRia.BusinessLayer.Entities
{
	/// <summary>
	/// Class conatin information about matching definition for product item 
	/// </summary>
	public class ProductItemBestDefinition
	{
		/// <summary>
		/// Prodct item id for which matching category founded
		/// </summary>
		public Guid ProductItemId { get; set; }

		/// <summary>
		/// Best category Id 
		/// </summary>
		public Guid BestDefinitionId { get; set; }

		/// <summary>
		/// Best catgegory name
		/// </summary>
		public string BestDefinitionName { get; set; }

		/// <summary>
		/// Best harmonization core
		/// </summary>
		public int BestScore { get; set; }

		/// <summary>
		/// Count of founded category
		/// </summary>
		public int DefinitionCount { get; set; }

		/// <summary>
		/// String of category id  by comma separated
		/// </summary>
		public string Definitions { get; set; }

		/// <summary>
		/// List of founded matching category  
		/// </summary>
		public List<ProductDefinitionScore> Matches { get; set; }

		/// <summary>
		/// Label marker insight score
		/// </summary>
		public decimal GalbeRelBestScore { get; set; }

	}
}
