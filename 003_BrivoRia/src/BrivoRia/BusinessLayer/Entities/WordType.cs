/*
 * Lists seven word states, with None as zero and the default value.
 */
namespace BrivoRia.BusinessLayer.Entities
{
	public enum WordType
	{
		None,
		KeyWord,
		Excluded,
		CanNotBeMatched,
		Selected,
		Suggestion,
		SelectedSuggestion
		
	}
}
