/*
 * Tests NavLib's NMEA parser on fixed sentences. The tests cover the split into talker, code and
 * fields, checks on the checksum and start character, and the decoding of GGA, VTG, MWV and MWD
 * values. They also test StringHelper's number and date parsing under a German culture.
 */
using System;
using System.Globalization;
using System.Threading;
using NavLib.Formatting;
using NavLib.NMEA;
using Xunit;

namespace USBWS.Tests
{
    public class NMEATests
    {
        [Fact]
        public void SentenceReadFromAPortIsDecoded()
        {
            // The trailing CR LF, as read from a serial port, must not spoil the checksum or the
            // last field.
            NMEA sentence = new NMEA("$GPHDT,274.07,T*03\r\n");
            Assert.True(sentence.OK);
            Assert.Equal("GP", sentence.Talker);
            Assert.Equal("HDT", sentence.Code);
            Assert.Equal(274.07, sentence.HDT_Heading, 6);
            // Without a checksum the last field stays whole.
            Assert.Equal("T", new NMEA("$GPHDT,274.07,T").Parameters[2].Data);
            // A proprietary sentence starts with P, so the talker is that single letter and the
            // code is the next three letters.
            NMEA proprietary = new NMEA("$PGRMZ,246,f,3*1B");
            Assert.Equal("P", proprietary.Talker);
            Assert.Equal("GRM", proprietary.Code);
        }

        /// <summary>
        /// The first case is valid, and the second changes one checksum digit. Lowercase hex is
        /// rejected, while a missing checksum is accepted. '!' is accepted as a start like '$', but
        /// a missing start character and empty text are rejected.
        /// </summary>
        [Theory]
        [InlineData("$WIMWV,214.8,R,10.0,N,A*1D", true)]
        [InlineData("$WIMWV,214.8,R,10.0,N,A*1E", false)]
        [InlineData("$WIMWV,214.8,R,10.0,N,A*1d", false)]
        [InlineData("$GPHDT,274.07,T", true)]
        [InlineData("!GPHDT,274.07,T*03", true)]
        [InlineData("GPHDT,274.07,T*03", false)]
        [InlineData("", false)]
        public void ChecksumAndStartAreChecked(string text, bool ok)
        {
            Assert.Equal(ok, new NMEA(text).OK);
        }

        [Fact]
        public void GgaMakesSouthAndWestNegative()
        {
            // Positions are degrees and minutes: 4807.038 is 48 + 7.038/60 = 48.1173 and 01131.000
            // is 11 + 31/60 = 11.5167, negated for S and W. The time 123519 is shown as
            // "12:35:19".
            NMEA sentence = new NMEA("$GPGGA,123519,4807.038,S,01131.000,W,1,08,0.9,545.4,M,46.9,M,,*48");
            Assert.Equal(-48.1173, sentence.GGA_Latitude, 4);
            Assert.Equal(-11.5167, sentence.GGA_Longitude, 4);
            Assert.Equal("12:35:19", sentence.GGA_Time);
        }

        [Fact]
        public void VtgGivesCourseAndSpeed()
        {
            // Course comes from the true-course field, 054.7, and speed from the knots field,
            // 005.5; the magnetic and km/h fields are not used.
            NMEA sentence = new NMEA("$GPVTG,054.7,T,034.4,M,005.5,N,010.2,K*48");
            Assert.Equal(54.7, sentence.VTG_COG, 6);
            Assert.Equal(5.5, sentence.VTG_SOG, 6);
        }

        /// <summary>
        /// The speed unit letter decides the conversion: K divides by 3.6, N multiplies by about
        /// 0.51444 (10 kn gives 5.1444), M keeps the value and X gives -1.
        /// </summary>
        [Theory]
        [InlineData("$WIMWV,214.8,R,0.1,K,A*28", 0.1 / 3.6)]
        [InlineData("$WIMWV,214.8,R,10.0,N,A*1D", 5.1444)]
        [InlineData("$WIMWV,214.8,R,10.0,M,A*1E", 10.0)]
        [InlineData("$WIMWV,214.8,R,10.0,X,A*0B", -1.0)]
        public void MwvSpeedIsInMetresPerSecond(string text, double speed)
        {
            NMEA sentence = new NMEA(text);
            Assert.Equal(speed, sentence.MWV_WindSpeed, 4);
            Assert.Equal(214.8, sentence.MWV_WindDirection, 6);
            Assert.Equal("R", sentence.MWV_Reference);
        }

        [Fact]
        public void MwdGivesDirectionAndSpeed()
        {
            // Direction is the true value, 270.0, not the magnetic 268.0; speed is the m/s field,
            // 5.1, not the 10.0 knots.
            NMEA sentence = new NMEA("$WIMWD,270.0,T,268.0,M,10.0,N,5.1,M*66");
            Assert.Equal(270.0, sentence.MWD_WindDirection, 6);
            Assert.Equal(5.1, sentence.MWD_WindSpeed, 6);
        }

        [Fact]
        public void NumbersAndDatesAreReadWhateverTheCulture()
        {
            Assert.Equal(12.5, StringHelper.LocalizedStringToDouble("12.5"), 6);
            // Unparseable text gives 0 rather than an exception.
            Assert.Equal(0, StringHelper.LocalizedStringToDouble("abc"));

            // The culture is restored in finally so that later tests keep the original culture.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                // Under de-DE the decimal separator is a comma, yet "274.07" must still decode as
                // 274.07.
                Assert.Equal(274.07, new NMEA("$GPHDT,274.07,T*03").HDT_Heading, 6);
                // Both the month-first form and the day-first dotted form must give the same
                // moment.
                Assert.Equal(new DateTime(2026, 12, 31, 10, 0, 0), StringHelper.LocalizedStringToDate("12/31/2026 10:00:00"));
                Assert.Equal(new DateTime(2026, 12, 31, 10, 0, 0), StringHelper.LocalizedStringToDate("31.12.2026 10:00:00"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
