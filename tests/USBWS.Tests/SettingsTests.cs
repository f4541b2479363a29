using Xunit;

// The settings stores are shared by the whole test run.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace USBWS.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void EachInstanceKeepsItsOwnStore()
        {
            // New values each run, so that values stored by an earlier run prove nothing.
            int x = new System.Random().Next(1000);
            settings first = new settings(1);
            first.load();
            first.windowX = x;
            first.pipeLength = 0;
            first.comPort = "/dev/ttyUSB0";
            first.save();
            settings second = new settings(2);
            second.load();
            second.windowX = x + 1;
            second.pipeLength = 30;
            second.comPort = "/dev/ttyUSB1";
            second.save();
            // Drops what is held in memory, so that load reads what save stored.
            Properties.Settings.Default.Reload();
            Properties.SettingsSecondary.Default.Reload();

            first = new settings(1);
            first.load();
            second = new settings(2);
            second.load();
            Assert.Equal(x, first.windowX);
            Assert.Equal(0, first.pipeLength);
            Assert.Equal("/dev/ttyUSB0", first.comPort);
            Assert.Equal(x + 1, second.windowX);
            Assert.Equal(30, second.pipeLength);
            Assert.Equal("/dev/ttyUSB1", second.comPort);
        }
    }
}
