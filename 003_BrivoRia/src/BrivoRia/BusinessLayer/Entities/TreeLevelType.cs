/*
 * Lists four tree levels; Definition is zero and so the default value.
 */
namespace BrivoRia.BusinessLayer.Entities
{
	public enum TreeLevelType
	{
		Definition,
		Property,
		Attribute, 
		KeyWord 
	}
}
