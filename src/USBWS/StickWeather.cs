using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using NavLib.Formatting;
using NavLib.NMEA;

namespace USBWS
{
  /// <summary>
  /// The main window: reads the weather stick's MDA sentences from a serial port, shows their
  /// values, averaged over pipeLength seconds, and logs each reading to the SQLite database.
  /// </summary>
  public partial class StickWeather : Form
  {
    private settings stationSettings;
    private SerialPort port;
    private SqliteConnection database;
    private timePipe temperaturePipe;
    private timePipe pressurePipe;
    private timePipe humidityPipe;
    private timePipe dewpointPipe;

    public StickWeather()
    {
      InitializeComponent();
      Icon = Icon.FromHandle(Properties.Resources.CyteNor_Icon.GetHicon());

      // "USBWS.exe 2" starts instance 2; no number means instance 1.
      string[] args = Environment.GetCommandLineArgs();
      int instance;
      if (args.Length < 2 || !int.TryParse(args[1], out instance)) instance = 1;
      stationSettings = new settings(instance);
      stationSettings.load();

      if (stationSettings.rememberWindowPosition)
      {
        StartPosition = FormStartPosition.Manual;
        Location = new Point(stationSettings.windowX, stationSettings.windowY);
      }

      temperaturePipe = new timePipe(stationSettings.pipeLength);
      pressurePipe = new timePipe(stationSettings.pipeLength);
      humidityPipe = new timePipe(stationSettings.pipeLength);
      dewpointPipe = new timePipe(stationSettings.pipeLength);
      show(new stickReading());

      database = new SqliteConnection("Data Source=" + stationSettings.dataBase);
      database.Open();
      using (SqliteCommand create = database.CreateCommand())
      {
        create.CommandText = "CREATE TABLE IF NOT EXISTS \"" + stationSettings.databaseTable + "\" (timestamp TEXT, temperature REAL, pressure REAL, humidity REAL, dewpoint REAL)";
        create.ExecuteNonQuery();
      }

      portList.Items.AddRange(SerialPort.GetPortNames());
      if (stationSettings.autoDetectPort) detectPort();
      else openPort(stationSettings.comPort);
      pollTimer.Start();
    }

    /// <summary>
    /// Opens the port at 4800 baud, 8N1; on failure the status line tells why and port stays null.
    /// </summary>
    private bool openPort(string name)
    {
      closePort();
      // Mono stores a blank setting as white space.
      if (string.IsNullOrWhiteSpace(name))
      {
        statusLabel.Text = "No port chosen.";
        return false;
      }
      try
      {
        port = new SerialPort(name, 4800, Parity.None, 8, StopBits.One);
        port.ReadTimeout = 500;
        port.Open();
        portList.SelectedItem = name;
        statusLabel.Text = "Reading " + name;
        return true;
      }
      catch (Exception e)
      {
        port = null;
        statusLabel.Text = "Can't open " + name + ": " + e.Message;
        return false;
      }
    }

    private void closePort()
    {
      if (port != null) port.Close();
      port = null;
    }

    /// <summary>
    /// Keeps the first port that delivers a valid sentence within three seconds.
    /// </summary>
    private void detectPort()
    {
      foreach (string name in portList.Items)
      {
        if (!openPort(name)) continue;
        DateTime deadline = DateTime.Now.AddSeconds(3);
        while (DateTime.Now < deadline)
        {
          try
          {
            if (new NMEA(port.ReadLine()).OK) return;
          }
          catch (TimeoutException) { }
        }
      }
      closePort();
      statusLabel.Text = "No weather stick found.";
    }

    private void portList_SelectionChangeCommitted(object sender, EventArgs e)
    {
      stationSettings.comPort = (string)portList.SelectedItem;
      openPort(stationSettings.comPort);
    }

    /// <summary>
    /// Mono's SerialPort raises no DataReceived, so the port is polled.
    /// </summary>
    private void pollTimer_Tick(object sender, EventArgs e)
    {
      try
      {
        while (port != null && port.BytesToRead > 0) handleLine(port.ReadLine());
      }
      catch (Exception ex)
      {
        statusLabel.Text = ex.Message;
      }
    }

    /// <summary>
    /// A valid MDA sentence becomes a reading that is logged and shown; any other line is skipped.
    /// </summary>
    internal void handleLine(string line)
    {
      NMEA sentence = new NMEA(line);
      if (!sentence.OK || sentence.Code != "MDA") return;
      // Pressure is sent in bar and shown in hPa.
      stickReading r = new stickReading(DateTime.Now, field(sentence, 3) * 1000, field(sentence, 5), field(sentence, 9), field(sentence, 11));
      log(r);
      show(r);
    }

    private static double field(NMEA sentence, int index)
    {
      string data = sentence.Parameters[index].Data;
      return data == "" ? double.NaN : StringHelper.LocalizedStringToDouble(data);
    }

    private void log(stickReading r)
    {
      using (SqliteCommand insert = database.CreateCommand())
      {
        insert.CommandText = "INSERT INTO \"" + stationSettings.databaseTable + "\" (timestamp, temperature, pressure, humidity, dewpoint) VALUES (@timestamp, @temperature, @pressure, @humidity, @dewpoint)";
        insert.Parameters.AddWithValue("@timestamp", r.timestampString);
        insert.Parameters.AddWithValue("@temperature", sqlValue(r.temperature));
        insert.Parameters.AddWithValue("@pressure", sqlValue(r.pressure));
        insert.Parameters.AddWithValue("@humidity", sqlValue(r.humidity));
        insert.Parameters.AddWithValue("@dewpoint", sqlValue(r.dewpoint));
        insert.ExecuteNonQuery();
      }
    }

    private static object sqlValue(double n)
    {
      return double.IsNaN(n) ? (object)DBNull.Value : n;
    }

    /// <summary>
    /// Shows the reading itself, or with pipeLength above 0 the average of the last pipeLength
    /// seconds.
    /// </summary>
    private void show(stickReading r)
    {
      if (stationSettings.pipeLength > 0)
      {
        r = new stickReading(r.timestamp, average(pressurePipe, r.timestamp, r.pressure), average(temperaturePipe, r.timestamp, r.temperature), average(humidityPipe, r.timestamp, r.humidity), average(dewpointPipe, r.timestamp, r.dewpoint));
      }
      temperatureLabel.Text = "Temperature: " + r.temperatureString + " °C";
      pressureLabel.Text = "Pressure: " + r.pressureString + " hPa";
      humidityLabel.Text = "Humidity: " + r.humidityString + " %";
      dewpointLabel.Text = "Dew point: " + r.dewPointString + " °C";
    }

    /// <summary>
    /// Adds a present value to the pipe and returns its average, NaN while it is empty.
    /// </summary>
    private static double average(timePipe pipe, DateTime time, double value)
    {
      pipe.clean();
      if (!double.IsNaN(value)) pipe.addFast(new reading(time, value));
      return pipe.Count > 0 ? pipe.avg : double.NaN;
    }

    private void StickWeather_FormClosing(object sender, FormClosingEventArgs e)
    {
      pollTimer.Stop();
      if (stationSettings.rememberWindowPosition)
      {
        stationSettings.windowX = Location.X;
        stationSettings.windowY = Location.Y;
      }
      stationSettings.save();
      closePort();
      database.Close();
    }
  }
}
