namespace BrivoRia.BusinessLayer.RegularExpression.Generator
{
    /// <summary>
    /// Lists eight regular expression kinds; Basic is zero and the default, Custom seven.
    /// </summary>
    public enum RegexpType
    {
        Basic,             
        Delimeter,         
        Unit,
        Text,             
        Numeric,
        Size,
        UserInput,
        Custom        
    }
}
