namespace BrivoRia.Core.Licensing
{
    /// <summary>
    /// Where a licence can be bought.
    /// </summary>
    public class BuyLink
    {
        private const string Link = "http://www.vendor.example/";

        public string GetBuyLink()
        {
            return Link;
        }
    }
}
