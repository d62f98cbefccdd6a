// Stand-in for ICSharpCode.TextEditor: the code editor control, as a fixed-width multi-line text
// box. A highlighting strategy can be chosen by file name; text is shown without colouring.
using System.Drawing;
using System.Windows.Forms;

namespace ICSharpCode.TextEditor.Document
{
    public interface IHighlightingStrategy
    {
        string Name { get; }
    }

    public class DefaultHighlightingStrategy : IHighlightingStrategy
    {
        private readonly string name;

        public DefaultHighlightingStrategy(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }
    }

    public class HighlightingManager
    {
        private static readonly HighlightingManager manager = new HighlightingManager();

        public static HighlightingManager Manager
        {
            get { return manager; }
        }

        /// <summary>
        /// The strategy named after the file's language: "C#" for .cs files, "Default" otherwise.
        /// </summary>
        public IHighlightingStrategy FindHighlighterForFile(string fileName)
        {
            string extension = System.IO.Path.GetExtension(fileName ?? "").ToLowerInvariant();
            return new DefaultHighlightingStrategy(extension == ".cs" ? "C#" : "Default");
        }
    }

    public class TextDocument
    {
        public IHighlightingStrategy HighlightingStrategy { get; set; }
    }
}

namespace ICSharpCode.TextEditor
{
    public class TextEditorControl : TextBox
    {
        private readonly Document.TextDocument document = new Document.TextDocument();

        public TextEditorControl()
        {
            Multiline = true;
            AcceptsTab = true;
            AcceptsReturn = true;
            WordWrap = false;
            ScrollBars = ScrollBars.Both;
            Font = new Font(FontFamily.GenericMonospace, 9f);
        }

        public Document.TextDocument Document
        {
            get { return document; }
        }

        public string FileName { get; set; }

        public bool IsReadOnly
        {
            get { return ReadOnly; }
            set { ReadOnly = value; }
        }

        /// <summary>
        /// Applies changed editor options; the text box has none beyond its font.
        /// </summary>
        public void OptionsChanged()
        {
            Invalidate();
        }
    }
}
