/*
 * Checks that DataBaseManager.BytesToString scales a count by 1024 into the largest unit, keeps
 * one decimal only when needed and preserves the sign.
 */
using System.Globalization;
using TalnoLin.DB.Storage;
using Xunit;

namespace TalnoLin.DB.Tests
{
    public class BytesToStringTests
    {
        [Fact]
        public void WritesTheCountInTheLargestUnitWithOneDecimal()
        {
            // The invariant culture fixes the decimal separator as a point.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

            Assert.Equal("0B", DataBaseManager.BytesToString(0));
            Assert.Equal("1.5KB", DataBaseManager.BytesToString(1536));
            Assert.Equal("-2MB", DataBaseManager.BytesToString(-2 * 1024 * 1024));
        }
    }
}
