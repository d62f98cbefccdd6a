/*
 * Contract that treats a data container as a grid of cells read and written by row and column
 * index, with counts and column names.
 */
namespace	cymetix.XtraGridHelper {
    
    public interface IContainer2CoordsMapper
    {
        object GetData(int rowIndex, int colIndex);
        void SetData(object obj, int rowIndex, int colIndex);
        
        int RecordCount { get;}
        int ColumnCount { get;}
        string GetColumnName(int colIndex);
    }
}
