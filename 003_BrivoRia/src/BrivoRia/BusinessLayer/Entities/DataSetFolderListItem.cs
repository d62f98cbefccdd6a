/*
 * Holds one folder's id, name and description, an optional data set id and a selection flag.
 */
using System;

namespace BrivoRia.BusinessLayer.Entities
{
    public class DataSetFolderListItem {
        public Guid? DataSetId { get; set; }
        public Guid FolderId { get; set; }
        public string FolderName { get; set; }
        public string Description { get; set; }
        public bool IsSelected { get; set; }
    }
}
