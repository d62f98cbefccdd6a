/*
 * Wraps a single settable integer position within a text.
 */
namespace BrivoRia.Dictionaries.Entity
{
public class PositionInText
{

	public int PosInText { get; set; }

	public PositionInText(int pos)
	{
		PosInText = pos;
	}
}
}
