namespace USBWS.Properties
{
    /// <summary>
    /// The secondary settings store, used by every instance but 1: the same settings and defaults
    /// as Settings, stored apart from them.
    /// </summary>
    internal class SettingsSecondary : Settings
    {
        private static SettingsSecondary defaultInstance = ((SettingsSecondary)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new SettingsSecondary())));

        public static new SettingsSecondary Default
        {
            get
            {
                return defaultInstance;
            }
        }
    }
}
