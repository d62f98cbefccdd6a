/*
 * Builds an in-memory tree of regular-expression items without parent object links. A single root
 * is held apart, and every other item sits in a dictionary of child lists keyed by its ParentId.
 * Items are created only through CreateItem, which binds them to their tree, and are then attached
 * with Add. Navigation goes back through the tree: Childs is a dictionary lookup, and Parent
 * searches depth-first from the root. An item's Regexp applies its XML-stored properties to its
 * base expression, except for parentless items or items with no properties.
 */
using System;
using System.Runtime.CompilerServices;
using BrivoRia.Core.Entities.Data.PropertyObjects;
using BrivoRia.Core.Helpers;
using BrivoRia.Core.Entities.Data;
using System.Collections.Generic;

namespace BrivoRia.Core.Trees
{
    public class RegexpTree
    {
        private RegexTreeItem _rootItem;

        /// <summary>
        /// Maps a parent id to the items added under it. A key exists only once at least one child
        /// has been added, which HasChaild relies on.
        /// </summary>
        private Dictionary<Guid, List<RegexTreeItem>> _items;

        public RegexpTree()
        {
            SetItems(new Dictionary<Guid, List<RegexTreeItem>>());
        }

        public RegexTreeItem Root
        {
            get
            {
                return _rootItem;
            }
        }

        private void SetRoot(RegexTreeItem value)
        {
            _rootItem = value;
        }

        internal Dictionary<Guid, List<RegexTreeItem>> Items
        {
            get
            {
                return _items;
            }
        }

        internal void SetItems(Dictionary<Guid, List<RegexTreeItem>> value)
        {
            _items = value;
        }

        public RegexTreeItem CreateItem()
        {
            return new RegexTreeItem(this);
        }

        /// <summary>
        /// Добавляет элемент в дерево
        /// </summary>
        public void Add(RegexTreeItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            if (item.Tree != this)
            {
                throw new ArgumentException("Вставка объекта с другого дерева запрещена");
            }

            // An item whose Id equals its RootId becomes the root and replaces any earlier root;
            // it is never put in Items.
            if (item.Id == item.RootId)
            {
                SetRoot(item);
                return;
            }
            if (!Items.ContainsKey(item.ParentId))
            {
                Items.Add(item.ParentId, new List<RegexTreeItem>());
            }
            // There is no duplicate check, so adding the same item twice lists it twice under its
            // parent.
            Items[item.ParentId].Add(item);
        }

        /// <summary>
        /// Возвращает значение, показывающее, содержится ли 
        /// указанный элемент в дереве
        /// </summary>
        public bool Contains(RegexTreeItem item)
        {
            // Matching is by Id, IndexX and IndexY rather than by reference, so an equal copy
            // counts as contained. The root always yields false, and a null item throws
            // NullReferenceException.
            if (item.Id != item.RootId &&
                Items.ContainsKey(item.ParentId) &&
                Items[item.ParentId].Find(i => i.Id == item.Id &&
                                               i.IndexX == item.IndexX &&
                                               i.IndexY == item.IndexY) != null)
            {
                return true;
            }
            return false;
        }

    }

    public class RegexTreeItem : RegexpItem
    {
        private Guid _relationId;
        private Guid _parentId;
        private Guid _rootId;
        private RegexpTree _tree;

        private string _baseExpression;
        private int _indexX;
        private int _indexY;
        private string _propertiesXml;

        /// <summary>
        /// Internal, so outside code obtains items only through RegexpTree.CreateItem, which fixes
        /// the owning tree that Add checks.
        /// </summary>
        internal RegexTreeItem(RegexpTree tree)
        {
            SetTree(tree);
        }

        /// <summary>
        /// Получает или задает первичный ключ связи RegexpItem - RegexpItem
        /// </summary>
        public Guid RelationId
        {
            get { return _relationId; }
            set { _relationId = value; }
        }

        /// <summary>
        /// Получает или задает родительский объект
        /// </summary>
        public Guid ParentId
        {
            get { return _parentId; }
            set { _parentId = value; }
        }

        /// <summary>
        /// Получает или задает идентификатор кореневого свойства
        /// </summary>
        public Guid RootId
        {
            get { return _rootId; }
            set { _rootId = value; }
        }


        public RegexpTree Tree
        {
            get { return _tree; }
        }

        private void SetTree(RegexpTree value)
        {
            _tree = value;
        }

        /// <summary>
        /// Возвращает родительский элемент
        /// </summary>
        public RegexTreeItem Parent
        {
            get
            {
                if (ParentId == Guid.Empty)
                {
                    return null;
                }

                // For any non-empty ParentId, a root must already be added, because Tree.Root is
                // dereferenced here.
                if (ParentId == Tree.Root.Id)
                {
                    return Tree.Root;
                }

                // If no item in the tree has that id, the search returns null, so the item also
                // reports IsRoot as true.
                return FindParent(Tree.Root);
            }
        }

        /// <summary>
        /// Возвращает дочерние элементы
        /// </summary>
        public IEnumerable<RegexTreeItem> Childs
        {
            get
            {
                if (Tree.Items.ContainsKey(Id))
                {
                    // Returns the tree's own list, not a copy, so changes to it change the tree.
                    return Tree.Items[Id];
                }
                return new List<RegexTreeItem>();
            }
        }

        /// <summary>
        /// Возвращает регулярное выражение элемента
        /// </summary>
        public string Regexp
        {
            get
            {
                // Parentless items and items with null or empty property XML return the base
                // pattern unchanged.
                if (ParentId == Guid.Empty || string.IsNullOrEmpty(Propertyes))
                {
                    return BaseExpression;
                }
                return RegexHelper.ApplyRegexPropertiesToRegex(BaseExpression, GetPropertyes());
            }
        }

        /// <summary>
        /// Получает или задает шаблон регулярного выражения
        /// </summary>
        public string BaseExpression
        {
            get { return _baseExpression; }
            set { _baseExpression = value; }
        }

        /// <summary>
        /// Индекс шаблона в массиве регулярных выражений
        /// </summary>
        public int IndexX
        {
            get { return _indexX; }
            set { _indexX = value; }
        }

        /// <summary>
        /// Индекс значения в массиве регулярных выражений
        /// </summary>
        public int IndexY
        {
            get { return _indexY; }
            set { _indexY = value; }
        }

        /// <summary>
        /// Получает или задает строку, содержащую xml представление свойств регулярного выражения
        /// </summary>
        public string Propertyes
        {
            get { return _propertiesXml; }
            set
            {
                _propertiesXml = value;
            }
        }

        /// <summary>
        /// Возвращает объект свойств регулярного выражения
        /// </summary>
        public RegexProperties GetPropertyes()
        {
            if (ParentId == Guid.Empty)
            {
                return new RegexProperties();
            }

            // Parses the XML string on every call, so each call returns a new properties object.
            return RegexProperties.FromXml(Propertyes);
        }

        private RegexTreeItem FindParent(RegexTreeItem item)
        {
            // Depth-first search that returns the first descendant whose Id equals this item's
            // ParentId; in the worst case it visits every item below the root.
            foreach (var child in item.Childs)
            {
                if (child.Id == this.ParentId)
                {
                    return child;
                }
                var found = FindParent(child);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Получает значение, показывающее, что объект не имеет родительского объекта
        /// </summary>
        public bool IsRoot
        {
            get
            {
                // Follows Parent, not RootId, so an item whose parent cannot be found is reported
                // as a root too.
                return Parent == null;
            }
        }

        /// <summary>
        /// Получает значение, показывающее, что объект имеет дочерние объекты
        /// </summary>
        public bool HasChaild
        {
            get
            {
                // Presence of the key is enough, because Add creates a list only when it appends a
                // child to it.
                return Tree.Items.ContainsKey(Id);
            }
        }

        public override bool IsParent
        {
            get { return HasChaild; }
        }

        /// <summary>
        /// Получает значение, показывающее, что объект является простым(отсутствуют дочерние объекты)
        /// </summary>
        public bool IsSimple
        {
            get
            {
                return !HasChaild;
            }
        }
    }
}
