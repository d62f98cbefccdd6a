/*
 * Lists five tree item kinds, from Column at zero to TriggerPart.
 */
namespace BrivoRia.BusinessLayer.Entities
{
	public enum TreeItemType
	{
		Column, 
		Property, 
		VocabWord, 
		Trigger,
		TriggerPart
	}
}
