/*
 * Keeps one in-memory copy of the window, database, pipe and port options and moves it to and from
 * one of two persisted application-settings stores. The number passed to the constructor picks the
 * store: 1 means Properties.Settings, and any other value means Properties.SettingsSecondary.
 * Callers call load to copy stored values in, read or change the properties, then call save to
 * copy them back and persist them. Until load runs, every property holds its type default (0,
 * false or null).
 */
namespace USBWS
{
  public class settings
  {
    /// <summary>
    /// The instance number is only stored here; load and save test it on every call, so changing it
    /// later switches the store those later calls use.
    /// </summary>
    public settings(int number) { this.instance = number; }

    public int instance { get; set; }

    public int windowX { get; set; }

    public int windowY { get; set; }
    public bool rememberWindowPosition { get; set; }
    public string dataBase { get; set; }
    public int pipeLength { get; set; }
    public bool useASCOM { get; set; }
    public bool autoDetectPort { get; set; }
    public string comPort { get; set; }
    public bool ascomAutoConnect { get; set; }
    public string databaseTable { get; set; }

    public void load()
    {
      // Only exactly 1 selects the primary store; 0, 2 or a negative number all read the secondary
      // one.
      if (instance == 1)
      {
        windowX = Properties.Settings.Default.windowX;
        windowY = Properties.Settings.Default.windowY;
        rememberWindowPosition = Properties.Settings.Default.rememberWindowPosition;
        dataBase = Properties.Settings.Default.dataBase;
        pipeLength = Properties.Settings.Default.pipeLength;
        useASCOM = Properties.Settings.Default.useASCOM;
        autoDetectPort = Properties.Settings.Default.autoDetectPort;
        comPort = Properties.Settings.Default.comPort;
        ascomAutoConnect = Properties.Settings.Default.ascomAutoConnect;
        databaseTable = Properties.Settings.Default.databaseTable;
      }
      else
      {
        windowX = Properties.SettingsSecondary.Default.windowX;
        windowY = Properties.SettingsSecondary.Default.windowY;
        rememberWindowPosition = Properties.SettingsSecondary.Default.rememberWindowPosition;
        dataBase = Properties.SettingsSecondary.Default.dataBase;
        pipeLength = Properties.SettingsSecondary.Default.pipeLength;
        useASCOM = Properties.SettingsSecondary.Default.useASCOM;
        autoDetectPort = Properties.SettingsSecondary.Default.autoDetectPort;
        comPort = Properties.SettingsSecondary.Default.comPort;
        ascomAutoConnect = Properties.SettingsSecondary.Default.ascomAutoConnect;
        databaseTable = Properties.SettingsSecondary.Default.databaseTable;
      }
    }

    /// <summary>
    /// Every property is written back, including any that were never loaded, so calling save before
    /// load overwrites the stored values with 0, false or null.
    /// </summary>
    public void save()
    {
      if (instance == 1)
      {
        Properties.Settings.Default.windowX = windowX;
        Properties.Settings.Default.windowY = windowY;
        Properties.Settings.Default.rememberWindowPosition = rememberWindowPosition;
        Properties.Settings.Default.dataBase = dataBase;
        Properties.Settings.Default.pipeLength = pipeLength;
        Properties.Settings.Default.useASCOM = useASCOM;
        Properties.Settings.Default.autoDetectPort = autoDetectPort;
        Properties.Settings.Default.comPort = comPort;
        Properties.Settings.Default.ascomAutoConnect = ascomAutoConnect;
        Properties.Settings.Default.databaseTable = databaseTable;
        // The assignments above only change the in-memory Default object; this call is what
        // persists them.
        Properties.Settings.Default.Save();
      }
      else
      {
        Properties.SettingsSecondary.Default.windowX = windowX;
        Properties.SettingsSecondary.Default.windowY = windowY;
        Properties.SettingsSecondary.Default.rememberWindowPosition = rememberWindowPosition;
        Properties.SettingsSecondary.Default.dataBase = dataBase;
        Properties.SettingsSecondary.Default.pipeLength = pipeLength;
        Properties.SettingsSecondary.Default.useASCOM = useASCOM;
        Properties.SettingsSecondary.Default.autoDetectPort = autoDetectPort;
        Properties.SettingsSecondary.Default.comPort = comPort;
        Properties.SettingsSecondary.Default.ascomAutoConnect = ascomAutoConnect;
        Properties.SettingsSecondary.Default.databaseTable = databaseTable;
        Properties.SettingsSecondary.Default.Save();
      }
    }
  }
}
