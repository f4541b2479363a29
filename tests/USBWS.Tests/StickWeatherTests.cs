/*
 * Runs the main window end to end against a temporary SQLite file. The test stores instance-1
 * settings, and the StickWeather constructor then loads them. It feeds two MDA lines through
 * handleLine and checks the labels, then closes the window and reads the logged rows back.
 */
using System;
using System.IO;
using Mono.Data.Sqlite;
using Xunit;

namespace USBWS.Tests
{
    public class StickWeatherTests
    {
        [Fact]
        public void MdaSentenceIsLoggedAndShownAndABadOneIsSkipped()
        {
            // A new file name each run means the table starts empty; the file is deleted at the
            // end.
            string dataBase = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db3");
            settings stationSettings = new settings(1);
            stationSettings.load();
            stationSettings.dataBase = dataBase;
            // With pipeLength 0 the labels show each reading itself, not averages.
            stationSettings.pipeLength = 0;
            stationSettings.autoDetectPort = false;
            // Auto-detect is off and the port is blank, so openPort stops at "No port chosen."
            // without opening any port.
            stationSettings.comPort = "";
            // Saving must come first because the constructor loads the settings itself.
            stationSettings.save();

            StickWeather window = new StickWeather();
            window.Show();
            // Field 3, 1.0132 bar, times 1000 gives 1013.2 hPa. The empty humidity field becomes
            // NaN, so it shows "---" and is stored as null.
            window.handleLine("$WIMDA,29.9198,I,1.0132,B,21.5,C,,C,,,9.2,C,,T,,M,,N,,M*0A\r");
            // This line carries the first line's checksum over changed fields, so it fails the
            // check and is skipped.
            window.handleLine("$WIMDA,29.9198,I,1.0132,B,25.5,C,,C,45.0,,9.2,C,,T,,M,,N,,M*0A\r");
            Assert.Equal("Temperature: 21.5 °C", window.temperatureLabel.Text);
            Assert.Equal("Pressure: 1013.2 hPa", window.pressureLabel.Text);
            Assert.Equal("Humidity: --- %", window.humidityLabel.Text);
            Assert.Equal("Dew point: 9.2 °C", window.dewpointLabel.Text);
            // Closing runs FormClosing, which closes the window's database connection before the
            // test opens the file.
            window.Close();

            using (SqliteConnection connection = new SqliteConnection("Data Source=" + dataBase))
            {
                connection.Open();
                SqliteCommand select = connection.CreateCommand();
                select.CommandText = "SELECT temperature, pressure, humidity, dewpoint, count(*) FROM Stickstation";
                using (SqliteDataReader row = select.ExecuteReader())
                {
                    Assert.True(row.Read());
                    Assert.Equal(21.5, row.GetDouble(0), 6);
                    Assert.Equal(1013.2, row.GetDouble(1), 6);
                    Assert.True(row.IsDBNull(2));
                    Assert.Equal(9.2, row.GetDouble(3), 6);
                    // A count of 1 shows that the second line was not logged.
                    Assert.Equal(1, row.GetInt64(4));
                }
            }
            File.Delete(dataBase);
        }
    }
}
