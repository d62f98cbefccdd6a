/*
 * Immutable pair of a unit descriptor and a number. Only code in this assembly can create one, and
 * both parts are set once in the constructor.
 */
using System;

namespace BrivoRia.Converter
{
    public sealed class Unit
    {
        private double _value = 0.0;
        private UnitDescriptior _descriptior = null;

        /// <summary>
        /// Stores the descriptor as given, without a null check.
        /// </summary>
        internal Unit(UnitDescriptior descriptior, double value)
        {
            setDescriptior(descriptior);
            setValue(value);
        }

        public double Value
        {
            get
            {
                return _value;
            }
        }

        private void setValue(double value)
        {
            this._value = value;
        }

        public UnitDescriptior Descriptior
        {
            get
            {
                return _descriptior;
            }
        }

        private void setDescriptior(UnitDescriptior descriptor)
        {
            this._descriptior = descriptor;
        }
    }
}
