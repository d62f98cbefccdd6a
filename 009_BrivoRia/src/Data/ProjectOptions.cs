/*
 * Exposes project settings as properties. ConversionAccuracy is kept in the object itself, while
 * the rest read and write through the shared ImportSettings.Current and OutputSettings.Current, so
 * every instance sees and changes the same values.
 */
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Settings;

namespace BrivoRia.Data
{
	public class ProjectOptions
	{
		public ProjectOptions()
		{
			// The three output assignments go through their setters, so creating an instance
			// resets those values in the shared OutputSettings.
			ConversionAccuracy = 2;

			IsMultifunctionSelect = true;
			CountLetters = 30;
			CountFirstLetters = 0;
		}
		#region Legacy parameters.

		public int ConversionAccuracy { get; set; }

		#endregion

		#region Definition parameters

		public bool JoinDefinitionNames
		{
			get { return ImportSettings.Current.JoinDefinitionNames; }
			set { ImportSettings.Current.JoinDefinitionNames = value; }
		}

		public bool UseDefinitionNamesForRules
		{
			get { return ImportSettings.Current.UseDefinitionNamesForRules; }
			set { ImportSettings.Current.UseDefinitionNamesForRules = value; }
		}

		public bool UseSpecialAttribute
		{
			get { return ImportSettings.Current.CreateSpecialAttribute; }
			set
			{
				// Turning the option off first deletes the rules for special properties through a
				// disposable definition service. If that throws, the stored setting stays
				// unchanged. Setting false again runs the deletion again.
				if (!value)
				{
					using (IDefinitionService service = ServiceFactory.CreateDefinitionService(true))
					{
						service.DeleteRulesForSpecialProperties();
					}
				}
				ImportSettings.Current.CreateSpecialAttribute = value;
			}
		}

		public bool CreateRequiredAttributesByCategory
		{
			get { return ImportSettings.Current.CreateRequiredAttributesByCategory; }
			set { ImportSettings.Current.CreateRequiredAttributesByCategory = value; }
		}

		#endregion

		#region Output parameters

		public bool IsMultifunctionSelect
		{
			get { return OutputSettings.Current.IsMultifunctionSelect; }
			set { OutputSettings.Current.IsMultifunctionSelect = value; }
		}

		public int CountLetters
		{
			get { return OutputSettings.Current.CountLetter; }
			set { OutputSettings.Current.CountLetter = value; }
		}

		public int CountFirstLetters
		{
			get { return OutputSettings.Current.CountFirstLetters; }
			set { OutputSettings.Current.CountFirstLetters = value; }
		}

		#endregion
	}
}
