namespace LumenWorks.Framework.IO.Csv
{
    using System;
    
    /// <summary>
    /// Action to perform when a missing field needs to be returned while reading a CSV file.
    /// </summary>
    public enum MissingFieldAction 
    {
        
        /// <summary>
        /// Generate a ParseError event, if no event handler manage to fix the problem then throw an exception.
        /// </summary>
        ParseError,
        
        /// <summary>
        /// Replace the missing field by an empty value.
        /// </summary>
        ReplaceByEmpty,
        
        /// <summary>
        /// Replace the missing field by a null value.
        /// </summary>
        ReplaceByNull
    }
}
