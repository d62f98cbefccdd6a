using BrivoRia.Core.Settings;

namespace BrivoRia.Core.Settings
{
    namespace BrivoRia.Core.Settings
    {
        /// <summary>
        /// Settings of variables generation
        /// </summary>
        public class GenerateSettings
        {
            /// <summary>
            /// This class sits in a nested namespace, so its full name repeats
            /// BrivoRia.Core.Settings twice. Files that use it import that doubled namespace.
            /// </summary>
            private GenerationWordsSettings vocabulary;
            /// <summary>
            /// The public field and the Regex property refer to the same object.
            /// </summary>
            public GenerationRegexSettings regex;


            public GenerateSettings()
            {
                vocabulary = new GenerationWordsSettings();
                regex = new GenerationRegexSettings();
            }

            /// <summary>
            /// settings must not be null. The regex part builds its own GenerationWordsSettings, so
            /// Vocabulary and Regex.GenerationWordVariants are separate objects.
            /// </summary>
            public GenerateSettings(ImportSettings settings)
            {
                vocabulary = new GenerationWordsSettings(settings);
                regex = new GenerationRegexSettings(settings);
            }

            /// <summary>
            /// Vocabulary settings
            /// </summary>
            public GenerationWordsSettings Vocabulary
            {
                get { return vocabulary; }
                set { vocabulary = value; }
            }

            /// <summary>
            /// Regex settings
            /// </summary>
            public GenerationRegexSettings Regex
            {
                get { return regex; }
                set { regex = value; }
            }
        }
    }
}
