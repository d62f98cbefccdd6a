/*
 * Builds flat lists of tree nodes from dot-separated category paths. Each node records its own
 * segment name, its full dotted path, its parent node's ID and a group number shared by every node
 * under the same root. Both static builders split each path on '.' and walk the segments left to
 * right. They reuse a node whose path already exists and otherwise create one linked to the node
 * for the preceding prefix. Nodes are created as LibraryTreeItem instances and returned in
 * creation order, so a parent always precedes its children.
 */
using System;
using System.Collections.Generic;

namespace BrivoRia.RegularExpressions
{
    public class CategoryTreeItem
    {
        /// <summary>
        /// Protected, so nodes come only from the builders or subclasses; each node gets a fresh ID
        /// that its children store as ParentID.
        /// </summary>
        protected CategoryTreeItem ()
        {
            ID = Guid.NewGuid();
        }

        #region properties

        public Guid ID { get; private set; }

        /// <summary>
        /// Guid.Empty marks a root node, one created for the first segment of a path.
        /// </summary>
        public Guid ParentID { get; protected set; }

        public string Category { get; set; }

        /// <summary>
        /// Roots take consecutive numbers from a counter starting at 0, and every descendant copies
        /// its root's number.
        /// </summary>
        public int Group { get; set; }

        public string DisplayName { get; protected set; }

        public string PathName { get; protected set; }

        #endregion

        #region methods

        /// <summary>
        /// Only one path is processed, so the list holds at most one node per segment; for
        /// "Text.Email" it returns Text (root, group 0) then Email (parent Text, group 0).
        /// </summary>
        public static List<CategoryTreeItem> AddNewItem(string categoryName)
        {
            List<CategoryTreeItem> list = new List<CategoryTreeItem>();

            CategoryTreeItem newCategory = new CategoryTreeItem();
            CategoryTreeItem existingGroup = new CategoryTreeItem();
            Int32 groupCounter = 0;
            CategoryTreeItem categori = new CategoryTreeItem();

            string[] pathParts = categoryName.Split(new char[] {'.'});
            string parentPath = "";

            #region Create Category Item

            foreach (string itemName in pathParts)
            {
                // Builds the prefix up to this segment, e.g. "Text" then "Text.Email"; the dot is
                // left out before the first segment.
                string currentPath = parentPath + (string.IsNullOrEmpty(parentPath) ? "" : ".") + itemName;

                existingGroup = list.Find(lti => lti.PathName == currentPath);
                
                if (existingGroup == null)
                {
                    // The node for the preceding prefix becomes the parent; none is found at the
                    // first segment, since parentPath is still empty.
                    newCategory = list.Find(lti => lti.PathName == parentPath);
                    categori = new LibraryTreeItem();
                    // Every node created here stores the whole input path, not just its own
                    // prefix.
                    categori.Category = categoryName;
                    categori.DisplayName = itemName;
                    categori.ParentID = ((newCategory == null) ? Guid.Empty : newCategory.ID);
                    categori.PathName = ((newCategory == null) ? itemName : newCategory.PathName + "." + itemName);
                    categori.Group = ((newCategory == null) ? groupCounter++ : newCategory.Group);

                    list.Add(categori);

                    // Advancing the prefix from the stored node keeps the next segment linked to
                    // it.
                    parentPath = categori.PathName;
                }
                else
                {
                    parentPath = existingGroup.PathName;
                }

            }

            #endregion

            return list;
        }

        /// <summary>
        /// Shares nodes across all input paths by searching subItems before creating one: for
        /// "A.B", "A.C", "D" it yields A (group 0), B and C under A, then D (group 1), so the
        /// shared root A is created once.
        /// </summary>
        public static List<CategoryTreeItem> CreateItemCollection(List<string> catagoryListName)
        {
            List<CategoryTreeItem> list = new List<CategoryTreeItem>();
            List<CategoryTreeItem> subItems = new List<CategoryTreeItem>();

            #region Catagory Collections

            CategoryTreeItem category = new CategoryTreeItem();

            Int32 groupCounter = 0;
            foreach (string atomPattern in catagoryListName)
                {
                        string[] catalogNameParts = atomPattern.Split(new char[] { '.' });
                        string parentPath = "";
                        CategoryTreeItem existingPath = new CategoryTreeItem();
                        CategoryTreeItem newCategory = new CategoryTreeItem();
                        foreach (string catalogName in catalogNameParts)
                        {
                            string currentPath = parentPath + (string.IsNullOrEmpty(parentPath) ? "" : ".") + catalogName;

                            existingPath = subItems.Find(lti => lti.PathName == currentPath);

                            if (existingPath == null)
                            {
                                newCategory = subItems.Find(lti => lti.PathName == parentPath);
                                category = new LibraryTreeItem();
                                // Category keeps the path string that first created the node;
                                // later paths that reuse the node leave it unchanged.
                                category.Category = atomPattern;
                                category.DisplayName = catalogName;
                                category.ParentID = ((newCategory == null) ? Guid.Empty : newCategory.ID);
                                category.PathName = ((newCategory == null) ? catalogName : newCategory.PathName + "." + catalogName);
                                category.Group = ((newCategory == null) ? groupCounter++ : newCategory.Group);

                                subItems.Add(category);

                                parentPath = category.PathName;
                            }
                            else
                            {
                                parentPath = existingPath.PathName;
                            }
                        }
                }

                #endregion

                list.AddRange(subItems);
                return list;
        }

        #endregion
    }
}
