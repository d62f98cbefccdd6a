/*
 * User control that lays out attribute and vocabulary-word text boxes, two read-only word grids
 * and four buttons.
 */
using System.Windows.Forms;

namespace BrivoRia.Attributes.GenerateWizard {
    public partial class CreateVocabularyWordsControl : UserControl {
        public CreateVocabularyWordsControl() {
            InitializeComponent();
        }
    }
}
