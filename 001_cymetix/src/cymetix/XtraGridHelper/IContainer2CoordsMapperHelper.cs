namespace cymetix.XtraGridHelper
{
    /// <summary>
    /// Reads a mapper's cells by column name.
    /// </summary>
    public static class IContainer2CoordsMapperHelper
    {
        /// <summary>
        /// The cell of the named column, or null when the mapper has no such column.
        /// </summary>
        public static object GetData(IContainer2CoordsMapper mapper, int rowIndex, string columnName)
        {
            for (int colIndex = 0; colIndex < mapper.ColumnCount; colIndex++)
            {
                if (mapper.GetColumnName(colIndex) == columnName)
                {
                    return mapper.GetData(rowIndex, colIndex);
                }
            }
            return null;
        }
    }
}
