/*
 * Bundles an import field with the caption, name and row count of the data set it comes from. It
 * holds no logic: the parameterless constructor leaves the field and both strings null and
 * RowsCount at zero, and every property can be replaced freely.
 */
namespace BrivoRia.Core.Entities
{
    /// <summary>
    /// Поля
    /// </summary>
    public class ImportFieldInfo
    {
        private ImportField _field;
        private string _dataSetCaption;
        private string _dataSetName;
        private int _rowsCount;

        public ImportFieldInfo()
        {
        }

        /// <summary>
        /// Holds a reference to the ImportField, so changes made through it show in the shared
        /// field object.
        /// </summary>
        public ImportField ImportField
        {
            get
            {
                return this._field;
            }

            set
            {
                this._field = value;
            }
        }

        public string DataSetCaption
        {
            get
            {
                return this._dataSetCaption;
            }

            set
            {
                this._dataSetCaption = value;
            }
        }

        public string DataSetName
        {
            get
            {
                return this._dataSetName;
            }

            set
            {
                this._dataSetName = value;
            }
        }

        public int RowsCount
        {
            get
            {
                return this._rowsCount;
            }

            set
            {
                this._rowsCount = value;
            }
        }
    }
}
