using System.Collections;
using System.Linq;
using NiceNumber;
using Xunit;

namespace Backend.Tests
{
    public class NiceNumTests
    {
        static decimal[] D(ArrayList list) { return list.Cast<decimal>().ToArray(); }

        [Fact]
        public void Ticks_From_To_give_class_marks_and_edges()
        {
            // 110..150, Sturges with 16 values: k = 5, nice range 50, interval 10; the first tick
            // is the nice 100 moved up to 110, the last is within max + one interval.
            var nice = new NiceNum();
            Assert.Equal(new decimal[] { 110, 120, 130, 140, 150, 160 }, D(nice.Ticks(110, 150, true, false, 16)));
            Assert.Equal(new decimal[] { 105, 115, 125, 135, 145, 155 }, D(nice.From(110, 150, true, false, 16)));
            Assert.Equal(new decimal[] { 115, 125, 135, 145, 155, 165 }, D(nice.To(110, 150, true, false, 16)));
        }

        [Fact]
        public void Ticks_start_at_a_nice_0_when_the_range_holds_it()
        {
            var nice = new NiceNum();
            // 13..100 with 100 values: interval 10, the start searched in [-12, 13] finds 0, and the
            // first tick moves up to 10 so that the first class holds data.
            Assert.Equal(new decimal[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 110 }, D(nice.Ticks(13, 100, true, false, 100)));
        }

        [Fact]
        public void Ticks_of_equal_values_take_the_span_as_1()
        {
            // All values 5: range 1, interval 0.2; the class 4.9..5.1 holds them.
            var nice = new NiceNum();
            Assert.Equal(new decimal[] { 5, 5.2m }, D(nice.Ticks(5, 5, true, false, 16)));
            Assert.Equal(new decimal[] { 4.9m, 5.1m }, D(nice.From(5, 5, true, false, 16)));
        }

        [Fact]
        public void Interval_follows_the_chosen_rule()
        {
            // range 87, optR 100: Sturges k = 8 gives interval 10 (the comment's example);
            // the cube-root rule k = 12 searches [87/17, 100/11] = [5.1, 9.1] and picks 6.
            var nice = new NiceNum();
            Assert.Equal(100m, nice.CalculateOptR(13, 100));
            Assert.Equal(10m, nice.CalculateOptI(true, false, 100, 87, 100m));
            Assert.Equal(6m, nice.CalculateOptI(false, true, 100, 87, 100m));
        }
    }
}
