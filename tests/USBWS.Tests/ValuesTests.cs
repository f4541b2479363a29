/*
 * Tests stickReading formatting and timePipe statistics. Display values are rounded to one
 * decimal, and the SQL and one-line text keep a point whatever the culture. An empty reading shows
 * placeholders, and the pipe gives plain and angular averages. Clean drops readings older than the
 * pipe length.
 */
using System;
using System.Globalization;
using System.Threading;
using Xunit;

namespace USBWS.Tests
{
    public class ValuesTests
    {
        [Fact]
        public void FullReadingIsFormattedForDisplaySqlAndOneLine()
        {
            DateTime time = new DateTime(2026, 12, 13, 10, 20, 30);
            // The constructor takes pressure before temperature: 1013.25 is pressure and 21.54 is
            // temperature.
            stickReading r = new stickReading(time, 1013.25, 21.54, 45, -3.2);
            // One decimal: 21.54 gives "21.5" and 1013.25 gives "1013.3".
            Assert.Equal("21.5", r.temperatureString);
            Assert.Equal("1013.3", r.pressureString);
            Assert.Equal("45.0", r.humidityString);
            Assert.Equal("-3.2", r.dewPointString);
            Assert.Equal("-3.2", r.dewPointSQL);
            Assert.Equal("2026-12-13 10:20:30", r.timestampString);
            // The one-line text is the local timestamp, then the same moment in UTC, then the four
            // values, joined by the given separator.
            Assert.Equal("2026-12-13 10:20:30," + time.ToUniversalTime().ToString("yyyy-MM-dd HH:mm:ss") + ",21.5,1013.3,45.0,-3.2", r.toOneLine(','));

            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // Under de-DE the SQL and one-line values must still use a point, not a comma.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                Assert.Equal("-3.2", r.dewPointSQL);
                Assert.EndsWith(",21.5,1013.3,45.0,-3.2", r.toOneLine(','));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void EmptyReadingShowsPlaceholders()
        {
            // A reading built without values shows "---" on screen and "null" in SQL and timestamp
            // text; toOneLine without an argument separates fields with ';'.
            stickReading r = new stickReading();
            Assert.Equal("---", r.temperatureString);
            Assert.Equal("null", r.pressureSQL);
            Assert.Equal("null", r.timestampString);
            Assert.StartsWith("null;", r.toOneLine());
            Assert.EndsWith(";null;null;null;null", r.toOneLine());
        }

        [Fact]
        public void PipeGivesAverageMinimumAndMaximum()
        {
            timePipe pipe = new timePipe(60);
            pipe.add(-5);
            pipe.add(-3);
            // The average of -5 and -3 is -4.
            Assert.Equal(-4, pipe.avg, 6);
            Assert.Equal(-5, pipe.min);
            Assert.Equal(-3, pipe.max);

            // An angular average of 350 and 10 must be 0 (or 360), not the plain average of 180;
            // the check accepts either side of the wrap.
            timePipe wind = new timePipe(60);
            wind.add(350);
            wind.add(10);
            Assert.True(wind.angularAvg < 1e-9 || wind.angularAvg > 360 - 1e-9);
        }

        [Fact]
        public void CleanDropsOnlyOldReadingsAndFindMatchesTheTimestamp()
        {
            DateTime young = DateTime.Now.AddSeconds(-5);
            // In a 10-second pipe, clean removes only the 20-second-old reading and returns the
            // count removed, 1.
            timePipe pipe = new timePipe(10);
            pipe.addFast(new reading(DateTime.Now.AddSeconds(-20), 1));
            pipe.addFast(new reading(young, 2));
            Assert.Equal(1, pipe.clean());
            // find needs the exact timestamp; one second off gives null.
            Assert.Equal(2, pipe.find(young).value);
            Assert.Null(pipe.find(young.AddSeconds(1)));
        }
    }
}
