using System.Collections;
using NautilusDLL.Doe;
using Xunit;

namespace Backend.Tests
{
    public class DoeTests
    {
        const string P = "SECURITY_PARAMETER";

        [Fact]
        public void sortArraylist_sorts_in_place_ascending_and_rejects_a_wrong_parameter()
        {
            var calc = new CoefficientCalculation();
            var data = new ArrayList { 3.0, -1.0, 2.5, 0.0 };
            ArrayList sorted = calc.sortArraylist(data, P);
            Assert.Same(data, sorted);
            Assert.Equal(new ArrayList { -1.0, 0.0, 2.5, 3.0 }, sorted);

            Assert.Equal(new ArrayList { "Invalid Parameter" }, calc.sortArraylist(new ArrayList { 2.0, 1.0 }, "x"));
        }

        [Fact]
        public void Scalling_codes_a_setting_between_low_and_high()
        {
            var calc = new CoefficientCalculation();
            // low 10 -> -1, high 20 -> 1, midpoint 15 -> 0; 12 is 3 below the midpoint of half-span 5: -0.6
            Assert.Equal(-1, calc.Scalling(10, 20, 10), 10);
            Assert.Equal(1, calc.Scalling(20, 20, 10), 10);
            Assert.Equal(0, calc.Scalling(15, 20, 10), 10);
            Assert.Equal(-0.6, calc.Scalling(12, 20, 10), 10);
        }

        [Fact]
        public void EvaluatePredictionEquation_gives_one_value_per_response()
        {
            var calc = new CoefficientCalculation();
            // 2 factors, blocks [A, B, AB] per response, x = (0.5, -1):
            // r0: 10 + 1*0.5 + 2*(-1) + 3*(0.5*-1) = 7;  r1: 20 - 0.5 + 0 + 0.5*(-0.5) = 19.25
            ArrayList y = calc.EvaluatePredictionEquation(2, new ArrayList { 0.5, -1.0 },
                new ArrayList { 10.0, 20.0 }, new ArrayList { 1.0, 2.0, 3.0, -1.0, 0.0, 0.5 }, 1);
            Assert.Equal(2, y.Count);
            Assert.Equal(7, (double)y[0], 10);
            Assert.Equal(19.25, (double)y[1], 10);

            // 5 factors: 5 mains then pairs (0,1),(0,2),(0,3),(0,4),(1,2),(1,3),(1,4),... ; only
            // the 7th interaction, pair (1,4), is set: 5 + 2 * x1 * x4 = 5 + 2 * 2 * 7 = 33
            var effects = new ArrayList();
            for (int i = 0; i < 15; i++)
                effects.Add(i == 5 + 6 ? 2.0 : 0.0);
            y = calc.EvaluatePredictionEquation(5, new ArrayList { 1.0, 2.0, 3.0, 5.0, 7.0 }, new ArrayList { 5.0 }, effects, 1);
            Assert.Equal(33, (double)y[0], 10);
        }
    }
}
