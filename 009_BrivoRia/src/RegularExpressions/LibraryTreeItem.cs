/*
 * Builds a library tree from the regular expressions the regexp service returns for the given
 * trigger ID. Each expression becomes a leaf item, and its dot-separated CategoryName is expanded
 * into category nodes the same way as in the base class. Category nodes are created only the first
 * time their full path appears and carry the current session project's ID. Each leaf points at the
 * node for its full category path and copies that node's group. The result lists all leaves first,
 * in service order, followed by the category nodes in creation order.
 */
using System;
using System.Collections.Generic;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Storage.MsSqlStorage;

namespace BrivoRia.RegularExpressions
{
    public class LibraryTreeItem : CategoryTreeItem
    {
        #region properties

        /// <summary>
        /// Category nodes take the project from Session.Current; leaves take the project of their
        /// own Regexp.
        /// </summary>
        public Guid? ProjectId { get; set; }

        /// <summary>
        /// Set only on leaf items; category nodes leave it null.
        /// </summary>
        public Regexp Pattern { get; private set; }

        #endregion

        #region methods

        public static List<LibraryTreeItem> CreateItemCollection(Guid editedTriggerId)
        {
            List<LibraryTreeItem> list = new List<LibraryTreeItem>();
            List<LibraryTreeItem> subItems = new List<LibraryTreeItem>();

            #region Structure

            LibraryTreeItem category = new LibraryTreeItem();
            LibraryTreeItem existingGroup = new LibraryTreeItem();
            // The service is disposed by the using block once the list has been read; items keep
            // references to the returned Regexp objects.
            using (IRegexpService regexpService = ServiceFactory.CreateRegexpService(true))
            {
                List<Regexp> regexList = regexpService.GetVisibleRegexpList(editedTriggerId);
                Int32 groupCounter = 0;
                foreach (Regexp atomPattern in regexList)
                {
                            // A lookup on the whole category path skips the segment walk when an
                            // earlier pattern already built that category; the found node then
                            // becomes the leaf's parent.
                            LibraryTreeItem existingCategory = subItems.Find(lti => lti.PathName == atomPattern.CategoryName);
                            if (existingCategory == null)
                            {
                                string[] catalogNameParts = atomPattern.CategoryName.Split(new char[] { '.' });
                                string parentPath = "";

                                 
                                foreach (string catalogName in catalogNameParts)
                                {
                                    string currentPath = parentPath + (string.IsNullOrEmpty(parentPath) ? "" : ".") + catalogName;

                                    existingGroup = subItems.Find(lti => lti.PathName == currentPath);

                                    if (existingGroup == null)
                                    {
                                        LibraryTreeItem newCategory = subItems.Find(lti => lti.PathName == parentPath);
                                        category = new LibraryTreeItem();
                                        category.Category = atomPattern.CategoryName;
                                        category.DisplayName = catalogName;
                                        category.ParentID = ((newCategory == null) ? Guid.Empty : newCategory.ID);
                                        category.PathName = ((newCategory == null) ? catalogName : newCategory.PathName + "." + catalogName);
                                        // Roots take the next counter value; e.g. patterns in
                                        // "Text.Email" and "Text.Phone" share group 0, and one in
                                        // "Numbers" gets group 1.
                                        category.Group = ((newCategory == null) ? groupCounter++ : newCategory.Group);
                                        category.ProjectId = Session.Current.CurrentProject.Id;

                                        subItems.Add(category);
                                        // After the walk this holds the node for the full path:
                                        // that path was not found above, so its last segment is
                                        // always created here.
                                        existingCategory = category;

                                        parentPath = category.PathName;
                                    }
                                    else
                                    {
                                        parentPath = existingGroup.PathName;
                                    }
                                }
                            }

                            LibraryTreeItem patternItem = new LibraryTreeItem();
                            patternItem.Category = atomPattern.CategoryName;
                            patternItem.Pattern = atomPattern;
                            patternItem.DisplayName = atomPattern.Name;
                            // Leaves get no PathName, so path lookups for later patterns never
                            // match them.
                            patternItem.ParentID = existingCategory.ID;
                            patternItem.Group = existingCategory.Group;
                            patternItem.ProjectId = atomPattern.ProjectId;

                            list.Add(patternItem);
                }
            }

            // Category nodes are appended after all leaves; Clear empties only subItems, since
            // AddRange has already copied the references into list.
            list.AddRange(subItems);
            subItems.Clear();

            #endregion

            return list;
        }

        #endregion
    }
}
