/*
 * Grades a deviation cell from Good to Bad, with NotApplicable as 0.
 */
namespace BrivoRia.ProcessingEngine.Tasks
{
    public enum DeviationCellState
    {
        NotApplicable,
        Good,
        NotBad,
        Bad
    }
}
