/*
 * Extends the coordinate mapper so each column index also yields a Field descriptor.
 */
namespace	cymetix.XtraGridHelper {
    using cymetix.Data;
    
    public interface ITypedContainer2CoordsMapper : IContainer2CoordsMapper
    {
        Field GetField(int colIndex);
    }
}
