using NautilusDLL.Conversion;
using Xunit;

namespace Backend.Tests
{
    // Unit names as Namespace_Conversion.Constants spells them.
    public class ConversionTests
    {
        // ---- Job 9: unit conversion, all nine quantities ----

        [Fact]
        public void Job9_converts_each_quantity()
        {
            var c = new ConversionCalculation();
            Assert.Equal(21.5278208, c.CalculateArea("sq m", "sq feet", 2), 7);        // 2 * 10.7639104
            Assert.Equal(50.8, c.CalculateDistance("inches", "mm", 2), 9);             // 2 * 25.4
            Assert.Equal(212, c.CalculateTemp("deg C", "deg F", 100), 9);              // 100 * 9/5 + 32
            Assert.Equal(163.87064, c.CalculateVolume("cubic inches", "cubic cm", 10), 9);
            Assert.Equal(4.5359237, c.CalculateWeight("lbs", "kg", 10), 9);
            Assert.Equal(145, c.CalculatePressure("bar", "psi", 10), 9);               // 10 * 14.5
            Assert.Equal(500, c.CalculateTonnage("Metric ton", "kN", 50), 9);          // 50 * 10
            Assert.Equal(5400, c.CalculateTime("hrs", "sec", 1.5), 9);                 // 1.5 * 3600
            Assert.Equal(50.8, c.CalculateVelocity("inches/sec", "mm/sec", 2), 9);     // 2 * 25.4
        }

        [Fact]
        public void Unmatched_units_are_taken_as_the_last_unit_of_their_group()
        {
            var c = new ConversionCalculation();
            // Source: an unknown unit is read as sq feet, feet, cubic feet, lbs, bar, Metric ton,
            // sec, deg F.
            Assert.Equal(92903.04, c.CalculateArea("sq yards", "sq mm", 1), 6);
            Assert.Equal(0.3048, c.CalculateDistance("yards", "m", 1), 9);
            Assert.Equal(1728, c.CalculateVolume("litre", "cubic inches", 1), 9);
            Assert.Equal(16, c.CalculateWeight("stone", "oz", 1), 9);
            Assert.Equal(14.5, c.CalculatePressure("kPa", "psi", 1), 9);
            Assert.Equal(1.1, c.CalculateTonnage("lbf", "US tons", 1), 9);
            Assert.Equal(2, c.CalculateTime("days", "min", 120), 9);
            Assert.Equal(100, c.CalculateTemp("K", "deg C", 212), 9);
            // Target: an unknown unit is converted to that last unit.
            Assert.Equal(3.2808399, c.CalculateDistance("mm", "yards", 1000), 7);
            Assert.Equal(2.20462262, c.CalculateWeight("kg", "stone", 1), 9);
            Assert.Equal(0.909, c.CalculateTonnage("US tons", "lbf", 1), 9);
            // ... except time, where an unknown target leaves minutes and hours as they are.
            Assert.Equal(3, c.CalculateTime("hrs", "days", 3), 9);
        }

        [Fact]
        public void Inches_and_MPa_also_match_by_prefix()
        {
            var c = new ConversionCalculation();
            // "sq inches" and "inches" accept a leading part of the name; MPa also ignores case.
            Assert.Equal(144, c.CalculateArea("sq feet", "sq in", 1), 9);
            Assert.Equal(645.16, c.CalculateArea("sq in", "sq mm", 1), 9);
            Assert.Equal(3, c.CalculateArea("sq in", "sq in", 3), 9);
            Assert.Equal(25.4, c.CalculateDistance("in", "mm", 1), 9);
            Assert.Equal(145.04, c.CalculatePressure("mpa", "psi", 1), 9);
            Assert.Equal(6.9, c.CalculatePressure("psi", "MPA", 1000), 9);
        }

        [Fact]
        public void Velocity_reads_only_the_source_unit()
        {
            var c = new ConversionCalculation();
            Assert.Equal(2, c.CalculateVelocity("mm/sec", "inches/sec", 50.8), 9);
            Assert.Equal(2, c.CalculateVelocity("mm/sec", "mm/sec", 50.8), 9);
            Assert.Equal(25.4, c.CalculateVelocity("inches/sec", "inches/sec", 1), 9);
        }
    }
}
