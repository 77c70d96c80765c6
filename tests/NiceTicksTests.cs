using System.Collections.Generic;
using Nice;
using Xunit;

namespace Backend.Tests
{
    public class NiceTicksTests
    {
        [Fact]
        public void Get_Nice_Ticks_covers_range_with_nice_interval()
        {
            // range 95 -> ceiling nice 100; 100/4 = 25 -> rounded nice 20; 0..100 step 20
            var nice = new Nice_Ticks();
            List<double> ticks = nice.Get_Nice_Ticks(0, 95, 5);
            Assert.Equal(new List<double> { 0, 20, 40, 60, 80, 100 }, ticks);
            Assert.Equal(20, nice.Get_Interval());
            // Interval 0.1: each tick is the tenth it stands for, the last one exactly 1.
            Assert.Equal(new List<double> { 0, 0.1, 0.2, 0.3, 0.4, 0.5, 0.6, 0.7, 0.8, 0.9, 1 }, nice.Get_Nice_Ticks(0, 1, 11));
        }
    }
}
