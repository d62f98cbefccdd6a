namespace BrivoRia.BusinessLayer.Entities
{
    /// <summary>
    /// Whether a product meets the harmonization thresholds.
    /// </summary>
    public enum ComplianceStatus
    {
        Compliant,
        NonCompliant
    }
}
