using System.Windows.Forms;

namespace ProductMatch.Common.UI.Help
{
	/// <summary>
	/// Help info for the control.
	/// </summary>
	public interface IControlHelp
	{
		/// <summary>
		/// HTML file name .
		/// </summary>
		string TopicId { get; } 
	}
}
