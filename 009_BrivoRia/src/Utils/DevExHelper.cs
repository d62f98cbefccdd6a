/*
 * Binds DevExpress lookup editors to a list built from an enum's names, one item per name, in the
 * order Enum.GetNames returns them. Any failure while building or binding is logged, and the
 * editor is left with no data source.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using log4net;

namespace BrivoRia.Utils {
    public static class DevExHelper {
        private static readonly ILog log = LogManager.GetLogger(typeof(DevExHelper));

        public static void FillLookUpFromEnum<TEnumType>(LookUpEdit edit) {
            try {
                edit.Properties.DataSource = GetItemList<TEnumType>();
            } catch (Exception exp) {
                log.Error(exp);
                edit.Properties.DataSource = null;
            }
        }

        public static void FillLookupFromEnum<TEnumType>(RepositoryItemLookUpEdit edit) {
            try {
                edit.DataSource = GetItemList<TEnumType>();
                // Member names are set only when they are still null, so names a caller configured
                // earlier are kept.
                if (edit.ValueMember == null)
                    edit.ValueMember = "Value";
                if (edit.DisplayMember == null)
                    edit.DisplayMember = "Description";
            } catch (Exception exp) {
                log.Error(exp);
                edit.DataSource = null;
            }
        }

        /// <summary>
        /// A type argument that is not an enum makes Enum.GetNames throw, and both public fill
        /// methods catch that.
        /// </summary>
        private static List<LookUpEditEnumItem<TEnumType>> GetItemList<TEnumType>() {
            var items = new List<LookUpEditEnumItem<TEnumType>>();
            var names = Enum.GetNames(typeof(TEnumType));
            foreach (var name in names)
                items.Add(new LookUpEditEnumItem<TEnumType>(name));
            return items;
        }
    }
}
