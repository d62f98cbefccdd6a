/*
 * Base for classes that reduce an array of values to one number.
 */
using System;

namespace BrivoRia.Converter.Parsers
{
    public abstract class BaseComputingClass
    {
        public abstract double Compute(double[] values);
    }
}
