/*
 * Extends the coordinate mapper so rows can be added from a DataRow or a reader, with an out flag
 * for whether each row was copied, and so the mapper can be cleared.
 */
namespace cymetix.XtraGridHelper
{
    using System.Data;
    using cymetix.Data;
    
    public interface ILoadableContainer2CoordsMapper : IContainer2CoordsMapper
    {
        void AddMapperRow(DataRow dataRow, out bool rowCopied);
        void AddMapperRow(IGardeLioReader iGardeLioReader, out bool rowCopied);
        void ClearMapper();
    }
}
