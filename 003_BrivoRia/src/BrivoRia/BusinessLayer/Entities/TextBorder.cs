namespace BrivoRia.BusinessLayer.Entities
{
	/// <summary>
	/// class store information about borders in string
	/// </summary>
	public class TextBorder
	{
        /// <summary>
        /// initialize instance of class <see cref="TextBorder"/>
        /// </summary>
        /// <param name="startPos">Start position</param>
        /// <param name="finishPos">Finish position</param>
		public TextBorder(int startPos, int finishPos)
		{
			// Positions are stored as given; nothing checks that the start is not after the
			// finish.
			this.StartPos = startPos;
			this.FinishPos = finishPos;
		}

		/// <summary>
		/// border start position
		/// </summary>
		public int StartPos { get; set; }

		/// <summary>
		/// border finish position
		/// </summary>
		public int FinishPos { get; set; }
	}
}
