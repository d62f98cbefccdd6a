namespace BrivoRia.Core.Settings
{
    using System;

    using global::BrivoRia.Core.Entities.Security;

    /// <summary>
    /// Output options. Unlike the import and matching settings nothing here is cached: every getter
    /// calls a loader, so values saved elsewhere show on the next read.
    /// </summary>
    public class OutputSettings : BaseSettings
    {
        private static readonly OutputSettings _currentOutputSettings = new OutputSettings();
        /// <summary>
        /// Set by the KeepStandardHistory setter only when the stored value actually changes. It is
        /// read and cleared in Save.
        /// </summary>
        private bool _keepStandardHistoryChanged;

        #region События
        /// <summary>
        /// Возникает после изменения настройки отображения истории стандартизации
        /// </summary>
        public event EventHandler KeepStandardHistoryChanged;

        /// <summary>
        /// Возникает после изменения в диалоге отображения полей
        /// </summary>
        public event EventHandler<UseDescriptionColumnChangedEventArgs> UseDescriptionColumnOptionChanged;
        #endregion

        public OutputSettings()
        {
        }
        protected override string SettingsTypeName
        {
            // The group name "OutputQualitySettings" differs from the class name. Keep this string
            // as is for values to be found under it.
            get { return "OutputQualitySettings"; }
        }
        
        public static OutputSettings Current
        {
            get { return _currentOutputSettings; }
        }

        /// <summary>
        /// Флаг использования колонки атрибутов на вкладках вывода
        /// </summary>
        public bool GenerateAttributeForColumns 
        {
            get { return LoadBoolValue("generateAttributeForColumns"); }
            set { SaveValue("generateAttributeForColumns", value); }
        }

        /// <summary>
        /// Флаг использования колонки сиквенса для вывода
        /// </summary>
        public bool DisplaySequentialTag
        {
            get { return LoadBoolValue("displaySequentialTag"); }
            set { SaveValue("displaySequentialTag", value); }
        }

        /// <summary>
        /// Флаг использования колонки слов для вывода
        /// </summary>
        public bool GenerateVocabularyWords
        {
            get { return LoadBoolValue("generateVocabularyWords"); }
            set { SaveValue("generateVocabularyWords", value); }
        }
        
        /// <summary>
        /// Флаг использования колонки описания для вывода
        /// </summary>
        public bool GenerateDescriptionColumn
        {
            get { return LoadBoolValue("generateDescriptionColumn"); }
            set 
            { 
                SaveValue("generateDescriptionColumn", value);
                
                // Raised immediately on every assignment, before Save runs and whether or not the
                // value changed. Listeners get the new value through the event args.
                this.UseDescriptionColumnOptionChanged?.Invoke(this, new UseDescriptionColumnChangedEventArgs { UseDescriptionColumn = value });
            }
        }

        /// <summary>
        /// делать ли заглавные буквы во всех словах детального описания
        /// </summary>
        public bool CapitalizeDetailedDescription
        {
            get { return LoadBoolValue("capitalizeDetailedDescription"); }
            set
            {
                SaveValue("capitalizeDetailedDescription", value);
            }
        }

        /// <summary>
        /// Каким образом отображать вариации слов:
        /// <list type="bullet">
        ///   <item>0 - использя разделяющего знака</item>
        ///   <item>1 - уникальные слова в отдельную колонку</item>
        ///   <item>2 - уникальные варианты слов в отдельную колонку</item>
        /// </list>
        /// </summary>
        public int ExportWordVariationsMode
        {
            get { return LoadIntValue("exportWordVariationsMode"); }
            // Any int is stored as given; only 0, 1 and 2 have the meanings described above.
            set { SaveValue("exportWordVariationsMode", value); }
        }

        /// <summary>
        /// Разделитель словаря для вывода
        /// </summary>
        public char AttributeSeparator
        {
            // Returns ',' when nothing is stored.
            get { return LoadCharValue("attributeSeparator", ','); }
            set { SaveValue("attributeSeparator", value); }
        }

        /// <summary>
        /// Режим одного атрибута для одного столбца для вывода
        /// </summary>
        public bool OneValuePerAttribute
        {
            get { return LoadBoolValue("oneValuePerAttribute"); }
            set { SaveValue("oneValuePerAttribute", value); }
        }

        public bool IsMultifunctionSelect
        {
            get { return LoadBoolValue("IsMultifunctionSelect"); }
            set { SaveValue("IsMultifunctionSelect", value); }
        }

        /// <summary>
        /// Количество букв начала слова
        /// </summary>
        public int CountLetter
        {
            // Returns 30 when nothing is stored.
            get { return LoadIntValue("countLetter", 30); }
            set { SaveValue("countLetter", value); }
        }

        /// <summary>
        /// Режим первых букв слова
        /// </summary>
        public int CountFirstLetters
        {
            get { return LoadIntValue("CountFirstLetters"); }
            set { SaveValue("CountFirstLetters", value); }
        }
        /// <summary>
        /// Флаг использования пользовательского разделителя для десятичных значений
        /// </summary>
        public bool UseCustomDecimalFormatDelimeter
        {
            get { return LoadBoolValue("useCustomDecimalFormatDelimeter"); }
            set { SaveValue("useCustomDecimalFormatDelimeter", value); }
        }

        /// <summary>
        /// Использовать значение по умолчанию для атрибутов (Для десятичных и логических атрибутов)
        /// </summary>
        public bool UseAttributeDefaultValue
        {
            get { return LoadBoolValue("useAttributeDefaultValue"); }
            set { SaveValue("useAttributeDefaultValue", value); }
        }
        
        /// <summary>
        /// Флаг использования пользовательского значения Стандартного отклонения для расчета атрибутов
        /// </summary>
        public bool AllowCustomizeStandardDeviationFactors
        {
            get { return LoadBoolValue("allowCustomizeStandardDeviationFactors"); }
            set { SaveValue("allowCustomizeStandardDeviationFactors", value); }
        }
        
        /// <summary>
        /// делать ли детализированный отчет вывода
        /// </summary>
        public bool GenerateDetailedSummaryReport
        {
            get { return LoadBoolValue("generateDetailedSummaryReport"); }
            set
            {
                SaveValue("generateDetailedSummaryReport", value);
            }
        }

        /// <summary>
        /// Флаг использования только атрибутов форматов по категориям для стандартизации данных 
        /// </summary>
        public bool UseOnlyFormatCategoriesForStandardization
        {
            get { return LoadBoolValue("useOnlyFormatCategoriesForStandardization"); }
            set { SaveValue("useOnlyFormatCategoriesForStandardization", value); }
        }

        /// <summary>
        /// Пользовательский разделитель для десятичных значений при выводе
        /// </summary>
        public char CustomDecimalFormatDelimeter
        {
            // Returns '\0' when nothing is stored.
            get { return LoadCharValue("customDecimalFormatDelimeter", '\0'); }
            set { SaveValue("customDecimalFormatDelimeter", value); }
        }

        /// <summary>
        /// Отображать ли историю стандартизации
        /// </summary>
        public bool KeepStandardHistory
        {
            get { return LoadBoolValue("keepStandardHistory"); }
            set
            {
                // Comparing against the stored value means assigning the current value again
                // neither writes nor marks a change.
                if (LoadBoolValue("keepStandardHistory") != value)
                {
                    SaveValue("keepStandardHistory", value);

                    // The event is deferred to Save rather than raised here, unlike
                    // UseDescriptionColumnOptionChanged.
                    _keepStandardHistoryChanged = true;
                }
            }
        }

        public override void Save()
        {
            // Viewer is admitted here, unlike in ImportSettings.Save.
            CheckAccess(new[] { UserRoles.Admin, UserRoles.User, UserRoles.Viewer });

            base.Save();

            // The event is raised only after base.Save returns. If base.Save throws, the flag
            // stays set and the next successful Save raises the event.
            if (_keepStandardHistoryChanged)
            {
                // Cleared before invoking, so a handler that calls Save again does not raise the
                // event a second time.
                _keepStandardHistoryChanged = false;
                this.KeepStandardHistoryChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Аргументы события изменения в диалоге полей
    /// </summary>
    public class UseDescriptionColumnChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Carries the new GenerateDescriptionColumn value to listeners of
        /// UseDescriptionColumnOptionChanged.
        /// </summary>
        private bool _useDescriptionColumn;

        /// <summary>
        /// Флаг использования описания
        /// </summary>
        public bool UseDescriptionColumn
        {
            get { return this._useDescriptionColumn; }
            set { _useDescriptionColumn = value; }
        }
    }
}
