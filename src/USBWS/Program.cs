using System;
using System.Windows.Forms;

namespace USBWS
{
  static class Program
  {
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main()
    {
      // Visual styles must be enabled before any form is created or controls keep the classic
      // look.
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      // Run blocks until the main weather window closes, which ends the application.
      Application.Run(new StickWeather());
    }
  }
}
