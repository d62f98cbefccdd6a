/*
 * Exposes the DM_Storage list of product item parts through a property and defines TableKey, a key
 * made of a table name and a numeric id, where two keys with equal name and id compare equal and
 * produce the same hash.
 */
using System;
using System.Collections.Generic;
using BrivoRia.Storage.MsSqlStorage;

namespace BrivoRia.BusinessLayer.Services
{
    public partial class StorageService:BaseService
    {

        public partial class DM_Storage
        {
            /// <summary>
            /// Getter and setter go straight to productItemPartStore, so assigning replaces the
            /// stored list reference itself.
            /// </summary>
            public List<ProductItem_Part> ProductItemParts
            {
                get { return productItemPartStore; }
                set { productItemPartStore = value; }
            }
        }

        public class TableKey:IEquatable<TableKey>
        {
            /// <summary>
            /// Создает новый экземпляр класса <see cref="StorageService.TableKey"/>.
            /// </summary>
            public TableKey()
            {}

            public TableKey(string tableName, long id)
            {
                TableName = tableName;
                Id = id;
            }

            private string tableName;
            public string TableName
            {
                get { return tableName; }
                set { tableName = value; }
            }
            private long id;
            public long Id
            {
                get { return id; }
                set { id = value; }
            }

            public bool Equals(TableKey other)
            {
                if (other == null)
                    return false;
                // TableKey does not overload ==, so this shortcut matches only the very same
                // instance.
                if (other == this)
                    return true;
                // String == is ordinal and case-sensitive, so "Orders"/5 and "orders"/5 are
                // different keys.
                return other.TableName == TableName && other.Id == Id;
            }

            public override int GetHashCode()
            {
                // Multiplication binds before XOR, so only the id hash is scaled by 397, and a
                // null TableName throws here.
                return TableName.GetHashCode() ^ Id.GetHashCode()*397;
            }

            public override string ToString()
            {
                // A named key renders like "Orders/42", while a null or empty name falls back to
                // the default type name.
                if (!string.IsNullOrEmpty(TableName))
                    return TableName + "/" + Id;
                return base.ToString();
            }
        }
    }
}
