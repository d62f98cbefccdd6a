/*
 * Extends the RegexpItemRelations data entity with three values that callers set: the related
 * Regexp, a nullable project id and a project name. RegexCache.AddRegexpRelations reads Id,
 * ChildId, IndexX, IndexY and Options from these items and overwrites their ParentId.
 */
using System;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Storage.MsSqlStorage;

namespace BrivoRia.BusinessLayer.RegularExpression
{
    public class RegexpRelationItem : BrivoRia.Core.Entities.Data.RegexpItemRelations
    {
        private Regexp _regexp;

        /// <summary>
        /// Nullable, so an item can carry no project id at all.
        /// </summary>
        private Guid? _projectId;
        private string _projectName;

        public RegexpRelationItem() : base()
        {
        }

        public Regexp RegularExpression
        {
            get
            {
                return _regexp;
            }
            set
            {
                _regexp = value;
            }
        }

        public Guid? ProjectId
        {
            get
            {
                return _projectId;
            }
            set
            {
                _projectId = value;
            }
        }

        public string ProjectName
        {
            get
            {
                return _projectName;
            }
            set
            {
                _projectName = value;
            }
        }
    }
}
