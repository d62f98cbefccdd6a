/*
 * Holds two public boolean flags, both false in a default struct value.
 */
namespace BrivoRia.BusinessLayer.Entities
{
	public struct MigrationOptons
	{
		public bool isHaveHierarchy;
		public bool isHaveSourceData;
	}
}
