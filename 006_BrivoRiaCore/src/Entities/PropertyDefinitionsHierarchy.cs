/*
 * Defines the data carriers for a hierarchy of definitions and their attributes.
 * PropDefHierarchyItem is one node of that tree, linked to its parent by ParentID and to the
 * object it stands for by RealId and RealParentId. PropertyInfo describes one attribute of a
 * definition with its flags, limits and scoring values, and keeps a list of
 * PropertyDefinitionRelation pairs naming the parents it is given for. All three classes only
 * store values; none checks ids, ranges or consistency between them.
 */
using System;
using System.ComponentModel;
using BrivoRia.Core.DefinitionHierarchy;

namespace BrivoRia.Core.Entities
{
    /// <summary>
    /// Класс ветки иерархии
    /// </summary>
    public class PropDefHierarchyItem
    {

        /// <summary>
        /// Nullable, unlike RealParentId, so a tree item can carry no parent id at all, while the
        /// object ids always hold some Guid, Guid.Empty by default.
        /// </summary>
        private Guid? _parentId;//Идентификатор родителя
        private Guid _id;//Идентификатор элемента

        /// <summary>
        /// Идентификатор родителя
        /// </summary>
        public Guid? ParentID
        {
            get { return _parentId; }
            set { _parentId = value; }
        }


        /// <summary>
        /// Идентификатор элемента
        /// </summary>
        public Guid ID
        {
            get { return _id; }
            set { _id = value; }
        }


        private string _name;

        /// <summary>
        /// Наименование
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private NodeType _type;
        /// <summary>
        /// Тип
        /// </summary>
        public NodeType ItemType
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Tree ids (ID, ParentID) and object ids (RealId, RealParentId) are stored separately, and
        /// nothing here keeps them in step.
        /// </summary>
        private Guid _realId;
        /// <summary>
        /// Идентификатор объекта
        /// </summary>
        public Guid RealId
        {
            get { return _realId; }
            set { _realId = value; }
        }

        private Guid _realParentId; 
        /// <summary>
        /// Идентификатор родителя объекта
        /// </summary>
        public Guid RealParentId
        {
            get { return _realParentId; }
            set { _realParentId = value; }
        }

        private int _order;
        /// <summary>
        /// Номер
        /// </summary>
        public int Order
        {
            get { return _order; }
            set { _order = value; }
        }

        /// <summary>
        /// Stored as text here, whereas PropertyInfo.Weight is an Int16; moving a weight between
        /// the two needs a conversion that this class does not do.
        /// </summary>
        private string _weight;
        /// <summary>
        /// Вес
        /// </summary>
        public string Weight
        {
            get { return _weight; }
            set { _weight = value; }
        }

       
        /// <summary>
        /// IsRequired, IsVirtual, IsInherited, IsSpecial, IsExclude and IsDisabled mirror the flags
        /// of the same names on PropertyInfo, but nothing here copies one set to the other.
        /// </summary>
        private bool _required;
        /// <summary>
        /// Является обязательным атрибутом?
        /// </summary>
        public bool IsRequired
        {
            get { return _required; }
            set { _required = value; }
        }

        private bool _isVirtual;
        /// <summary>
        /// Является виртуальным атрибутом?
        /// </summary>
        public bool IsVirtual
        {
            get { return _isVirtual; }
            set { _isVirtual = value; }
        }

        private bool _isInherited;
        /// <summary>
        /// Является унаследованным атрибутом?
        /// </summary>
        public bool IsInherited
        {
            get { return _isInherited; }
            set { _isInherited = value; }
        }

        private bool _isSpecial;
        /// <summary>
        /// Является специальным атрибутом?
        /// </summary>
        public bool IsSpecial
        {
            get { return _isSpecial; }
            set { _isSpecial = value; }
        }

        private bool _isExclude;
        /// <summary>
        /// Элемент исключен?
        /// </summary>
        public bool IsExclude
        {
            get { return _isExclude; }
            set { _isExclude = value; }
        }

        private bool _isDisabled;

        public bool IsDisabled
        {
            get { return _isDisabled; }
            set { _isDisabled = value; }
        }
    }

    /// <summary>
    /// Атрибуты определений
    /// </summary>
    public class PropertyInfo
    {
        /// <summary>
        /// Starts with an empty RelationList, so callers can add to it without a null check. Weight
        /// starts at 1 rather than the Int16 default of 0.
        /// </summary>
        public PropertyInfo()
        {
            RelationList = new System.Collections.Generic.List<PropertyDefinitionRelation>();
            // для совместимости
            Weight = 1;
        }

        private Guid _id;
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private Guid _definitionId;
        public Guid DefinitionId
        {
            get { return _definitionId; }
            set { _definitionId = value; }
        }

        private Guid _propertyId;
        public Guid PropertyId
        {
            get { return _propertyId; }
            set { _propertyId = value; }
        }

        /// <summary>
        /// Spec12: Список на родительского элемента для которых указано данное свойство.
        /// Используется при переборе элементов иерархий 
        /// </summary>
        public System.Collections.Generic.List<PropertyDefinitionRelation> RelationList;

        private string _name;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Int16 limits the weight to -32768..32767; the setter takes any value in that range, zero
        /// and negatives included.
        /// </summary>
        private Int16 _weight;

        public Int16 Weight
        {
            get { return _weight; }
            set { _weight = value; }
        }


        private bool _isRequired;

        public bool IsRequired
        {
            get { return _isRequired; }
            set { _isRequired = value; }
        }

        private bool _isVirtual;

        public bool IsVirtual
        {
            get { return _isVirtual; }
            set { _isVirtual = value; }
        }

        private bool _isInherited;

        public bool IsInherited
        {
            get { return _isInherited; }
            set { _isInherited = value; }
        }

        private bool _isSpecial;

        public bool IsSpecial
        {
            get { return _isSpecial; }
            set { _isSpecial = value; }
        }

        private bool _isExclude;

        public bool IsExclude
        {
            get { return _isExclude; }
            set { _isExclude = value; }
        }


        /// <summary>
        /// Kept as a string whatever the attribute's type; nothing here parses it or checks it
        /// against MinValue and MaxValue.
        /// </summary>
        private string _defaultValue;
        public string DefaultValue    
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }

       

        /// <summary>
        /// Null leaves the lower bound unset, which is distinct from 0. MaxValue below works the
        /// same way, and nothing here checks that MinValue does not exceed MaxValue.
        /// </summary>
        private double? _minValue;

        public double? MinValue
        {
            get { return _minValue; }
            set { _minValue = value; }
        }

        private double? _maxValue;

        public double? MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }

        private bool _isDisabled;

        public bool IsDisabled
        {
            get { return _isDisabled; }
            set { _isDisabled = value; }
        }

        /// <summary>
        /// Score and Treshold are nullable like the bounds, so either can be left unset.
        /// </summary>
        private double? _score;

        public double? Score
        {
            get { return _score; }
            set { _score = value; }
        }

        private double? _treshold;

        public double? Treshold
        {
            get { return _treshold; }
            set { _treshold = value; }
        }

        private bool _isPrimary;//Является основным для определения ?
        public bool IsPrimary
        {
            get { return _isPrimary; }
            set { _isPrimary = value; }
        }

        private bool _isIgnoreEmptyValue;//Игнорировать пустые значения ?
        public bool IsIgnoreEmptyValue
        {
            get { return _isIgnoreEmptyValue; }
            set { _isIgnoreEmptyValue = value; }
        }


    }

    /// <summary>
    /// Информация о родительских типах объекта-определения
    /// </summary>
    public class PropertyDefinitionRelation
    {
        /// <summary>
        /// Both ids are readonly and set only in the constructor, so a relation never changes after
        /// it is created; to change one, replace the list entry.
        /// </summary>
        private readonly Guid _generalId;
        private readonly Guid _depentId;

        /// <summary>
        /// Takes the two ids in the order general then dependent and accepts any Guid, Guid.Empty
        /// included.
        /// </summary>
        public PropertyDefinitionRelation(Guid generalId, Guid depentId)
        {
            _generalId = generalId;
            _depentId = depentId;
        }

        public Guid GeneralId
        {
            get { return _generalId; }
        }

        public Guid DepentId
        {
            get { return _depentId; }
        }
    }
}
