/*
 * Checks the static UnitsConvertion helpers for SI prefixes: the factor between two prefixes,
 * stepping a prefix through its integer power, reading the prefix off a unit string, and picking a
 * prefix that fits a value.
 */
using Xunit;

namespace Controls.Tests
{
    public class UnitsConvertionTests
    {
        [Fact]
        public void ConvertsBetweenPrefixes()
        {
            // k to m is 10^3 / 10^-3 = 1e6, compared to 6 decimal places.
            Assert.Equal(1e6, UnitsConvertion.ConvertUnit(Coefficient.k, Coefficient.m), 6);
            // m minus 3 landing on u shows the integer is the power of ten.
            Assert.Equal(Coefficient.u, UnitsConvertion.IntToCoefficient(UnitsConvertion.CoefficientToInt(Coefficient.m) - 3));
        }

        [Theory]
        [InlineData("мкВ", Coefficient.u)]
        [InlineData("мВ", Coefficient.m)]
        [InlineData("Гц", Coefficient.baseUnit)]
        [InlineData("ГГц", Coefficient.G)]
        [InlineData("Г", Coefficient.G)]
        [InlineData("", Coefficient.baseUnit)]
        public void ReadsThePrefixOfAUnit(string unit, Coefficient expected)
        {
            Assert.Equal(expected, UnitsConvertion.StringToCoefficient(unit));
        }

        [Fact]
        public void PicksThePrefixThatSuitsTheValue()
        {
            // 2500 mV is 2.5 V, so the base unit is chosen.
            Assert.Equal(Coefficient.baseUnit, UnitsConvertion.DefineOptimizeCoefficient(Coefficient.m, 2500));
            // The sign is ignored: -5000 still moves up to k.
            Assert.Equal(Coefficient.k, UnitsConvertion.DefineOptimizeCoefficient(Coefficient.baseUnit, -5000));
            Assert.Equal(Coefficient.n, UnitsConvertion.DefineOptimizeCoefficient(Coefficient.baseUnit, 0));
        }
    }
}
