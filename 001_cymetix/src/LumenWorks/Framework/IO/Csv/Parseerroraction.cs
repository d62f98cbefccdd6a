namespace	LumenWorks.Framework.IO.Csv {
    using System;
    
    /// <summary>
    /// Action to perform when a parse error is encountered while reading a CSV file.
    /// </summary>
    public enum ParseErrorAction 
    {
        
        /// <summary>
        /// Raise a ParseError event and take an action according to its outcome (<see cref="RaiseEvent"/>).
        /// </summary>
        RaiseEvent,
        
        /// <summary>
        /// Discard the current line <see cref="AdvanceToNextLine"/> and move to the next one. The parsing of the next line is not affected.
        /// </summary>
        AdvanceToNextLine,
        
        /// <summary>
        /// Throw an exception with a descriptive message.
        /// </summary>
        ThrowException
    }
}
