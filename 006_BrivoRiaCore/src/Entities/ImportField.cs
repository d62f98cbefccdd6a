/*
 * Describes one column of a merged import: its position and name, a fixed identity, flags that tie
 * it to the item definition or to scoring, flags for link columns and for the text used in row
 * matching, and custom or dynamic markers. Two derived read-only properties, IsMasterField and
 * MaterAttributeText, summarise the definition flags and the scoring weight; every other member
 * only stores a value. The identity is fixed at construction and has no setter, so it cannot
 * change for the life of the object.
 */
using System;
using System.Xml.Serialization;

namespace BrivoRia.Core.Entities
{
    /// <summary>
    /// Поле для объединеного импорта
    /// </summary>
    public sealed class ImportField
    {
        /// <summary>
        /// Set only by the constructors through SetUId; no member changes it afterwards.
        /// </summary>
        private Guid _uId;
        private int _fieldIndex;
        private string _fieldName;

        /// <summary>Свойство определения</summary>
        private bool _itemDefinition;
        /// <summary>Обязательный атрибут</summary>
        private bool _requiredAttribute;
        /// <summary>Для расчета значимости</summary>
        private bool _scoringAttribute;
        /// <summary>Вес</summary>
        private int _weightForScoring;
        /// <summary>Артикул товара</summary>
        private bool _itemName;

        private bool _isHyperlink;
        private bool _isPictureLink;

        private bool _textForRowMatching; //Поле source для разбивки и матчинга (Text for row parsing/matching 
        private bool _titleForRawMatching; //Поле Merchant product name/title для матчинга 
        private bool _attributesForRawMatching;    //Поле Merchant product attributes для матчинга 
        private bool _descriptionForRawMatching;    //Поле Merchant product description для матчинга 

        /// <summary>
        /// Принадлежность поля определению
        /// </summary>
        public bool IsMasterField
        {
            // True when any of the three definition flags is set or the weight is positive. For
            // example, weight 3 with all flags false gives true, while weight 0 or a negative
            // weight with all flags false gives false.
            get { return ItemDefinition || RequiredAttribute || ScoringAttribute || WeightForScoring > 0; }
        }

        /// <summary>
        /// These are independent flags with no effect on IsMasterField or MaterAttributeText.
        /// </summary>
        private bool _isCustom;
        private bool _isDynamicAttribute;
        private bool _isDynamicValue;
        public bool IsCustom
        {
            get { return _isCustom; }
            set { _isCustom = value; }
        }
        public bool IsDynamicAttribute
        {
            get { return _isDynamicAttribute; }
            set { _isDynamicAttribute = value; }
        }
        public bool IsDynamicValue
        {
            get { return _isDynamicValue; }
            set { _isDynamicValue = value; }
        }

        /// <summary>
        /// Returns the label of the first flag set, checked in the order ItemDefinition,
        /// RequiredAttribute, ScoringAttribute, so a field with both RequiredAttribute and
        /// ScoringAttribute reads "Required Attribute". A field that is a master field only through
        /// a positive WeightForScoring gets an empty string here.
        /// </summary>
        public string MaterAttributeText
        {
            get 
            {
                if (ItemDefinition)
                    return "Item Definition";
                if (RequiredAttribute)
                    return "Required Attribute";
                if (ScoringAttribute)
                    return "Scoring Attribute";
                return string.Empty; 
            }
        }

        private bool _isValueColumn;
        public bool IsValueColumn
        {
            get { return _isValueColumn; }
            set { _isValueColumn = value; }
        }

        public override string ToString()
        {
            // May return null when FieldName was never set.
            return FieldName;
        }
        
        /// <summary>
        /// Gives each new field a fresh random identifier. This is also the constructor
        /// XmlSerializer calls, and UId is excluded from serialization, so a deserialized field
        /// gets a new UId rather than the one it was saved with.
        /// </summary>
        public ImportField()
        {
            SetUId(Guid.NewGuid());
        }

        /// <summary>
        /// Takes the identifier from the caller, so two instances built with the same value share a
        /// UId.
        /// </summary>
        public ImportField(Guid uId)
        {
            SetUId(uId);
        }

        /// <summary>
        /// Свойство UId - Уникальный идентификатор
        /// </summary>
        [XmlIgnore]
        public Guid UId
        {
            get
            {
                return this._uId;
            }

        }

        /// <summary>
        /// Метод установки значения свойства UId - Уникальный идентификатор
        /// </summary>
        /// <param name="uId">Уникальный идентификатор</param>
        private void SetUId(Guid uId)
        {
            this._uId = uId;
        }

        /// <summary>
        /// Свойство FieldIndex - Индекс поля
        /// </summary>
        public int FieldIndex
        {
            get
            {
                return this._fieldIndex;
            }

            set
            {
                this._fieldIndex = value;
            }
        }


        public string FieldName
        {
            get
            {
                return this._fieldName;
            }

            set
            {
                this._fieldName = value;
            }
        }


        public bool ItemDefinition
        {
            get
            {
                return this._itemDefinition;
            }

            set
            {
                this._itemDefinition = value;
            }
        }

        public bool RequiredAttribute
        {
            get
            {
                return this._requiredAttribute;
            }

            set
            {
                this._requiredAttribute = value;
            }
        }

        public bool ScoringAttribute
        {
            get
            {
                return this._scoringAttribute;
            }

            set
            {
                this._scoringAttribute = value;
            }
        }

        /// <summary>
        /// Any positive value makes IsMasterField true on its own, even when no definition flag is
        /// set. The setter accepts any int, zero and negative values included.
        /// </summary>
        public int WeightForScoring
        {
            get
            {
                return this._weightForScoring;
            }

            set
            {
                this._weightForScoring = value;
            }
        }

        public bool ItemName
        {
            get
            {
                return this._itemName;
            }

            set
            {
                this._itemName = value;
            }
        }

        public bool IsHyperlink
        {
            get
            {
                return this._isHyperlink;
            }

            set
            {
                this._isHyperlink = value;
            }
        }

        public bool IsPictureLink
        {
            get
            {
                return this._isPictureLink;
            }

            set
            {
                this._isPictureLink = value;
            }
        }

       
        /// <summary>
        /// Kept apart from the three Raw matching flags below; nothing in this class ties them
        /// together or makes them exclusive.
        /// </summary>
        public bool TextForRowMatching
        {
            get
            {
                return this._textForRowMatching;
            }

            set
            {
                this._textForRowMatching = value;
            }
        }


        public bool TitleForRawMatching
        {
            get
            {
                return this._titleForRawMatching;
            }

            set
            {
                this._titleForRawMatching = value;
            }
        }

        
        public bool AttributesForRawMatching
        {
            get
            {
                return this._attributesForRawMatching;
            }

            set
            {
                this._attributesForRawMatching = value;
            }
        }

        
        public bool DescriptionForRawMatching
        {
            get
            {
                return this._descriptionForRawMatching;
            }

            set
            {
                this._descriptionForRawMatching = value;
            }
        }
        
    }
}
