namespace BrivoRia.Dialogs
{
    /// <summary>
    /// The three texts of a record that EditRawDataDialog edits: title, attributes and description.
    /// </summary>
    public class RawDataDataContainer
    {
        public RawDataDataContainer(string titleText, string attributesText, string descriptionText)
        {
            TitleText = titleText;
            AttributesText = attributesText;
            DescriptionText = descriptionText;
        }

        public string TitleText { get; private set; }

        public string AttributesText { get; private set; }

        public string DescriptionText { get; private set; }
    }
}
