/*
 * Exercises UnitConverter, UnitConversion and UnitParser: conversions between registered units in
 * both directions, rejection of unknown units, incompatible pairs and unparsable input, the list
 * of units a unit may convert to, and parsing of decimals and fractions.
 */
using System;
using System.Linq;
using BrivoRia.Converter;
using BrivoRia.Converter.Exceptions;
using BrivoRia.Converter.Parsers;
using Xunit;

namespace BrivoRia.Tests
{
    public class ConverterTests
    {
        [Fact]
        public void ConvertsBetweenRegisteredUnitsBothWays()
        {
            // UnitConversion accepts one ';'-joined pair or two names, and both forms are used: 1
            // inch gives 2.54, and 5.08 centimeters gives 2 inches, each compared to 6 decimal
            // places.
            Assert.Equal(2.54, UnitConverter.Convert("1", new UnitConversion("inch;centimeter")).Value, 6);
            Unit back = UnitConverter.Convert("5.08", new UnitConversion("centimeter", "inch"));
            Assert.Equal(2, back.Value, 6);
            Assert.Equal("inch", back.Descriptior.UnitName);
        }

        [Fact]
        public void RefusesUnknownUnitAndUnconvertiblePair()
        {
            Assert.Throws<ArgumentException>(() => new UnitConversion("inch;parsec"));
            // An unknown unit name already fails in the UnitConversion constructor, while an
            // inch-to-kilogram pair fails only on conversion, as a ConversionException wrapping
            // another ConversionException.
            var e = Assert.Throws<ConversionException>(() => UnitConverter.Convert("1", new UnitConversion("inch;kilogram")));
            Assert.IsType<ConversionException>(e.InnerException);
            Assert.Throws<ConversionException>(() => UnitConverter.Convert("abc", new UnitConversion("inch;centimeter")));
        }

        [Fact]
        public void AllowedConversionsListOnlyConvertibleUnits()
        {
            var inch = UnitConverter.Units["inch"];
            var allowed = UnitConverter.GetAllowedConversions(inch).Select(u => u.UnitName).ToList();
            Assert.Contains("centimeter", allowed);
            Assert.DoesNotContain("inch", allowed);
            Assert.DoesNotContain("kilogram", allowed);
        }

        [Fact]
        public void ParserReadsDecimalsAndFractions()
        {
            double value;
            Assert.True(UnitParser.TryParse("1 1/2", out value));
            Assert.Equal(1.5, value);
            Assert.True(UnitParser.TryParse("0.25", out value));
            Assert.Equal(0.25, value);
            // A zero denominator makes TryParse return false rather than produce a value.
            Assert.False(UnitParser.TryParse("1/0", out value));
        }
    }
}
