/*
 * Checks which PortName RegistryAccess picks for the attached device and how it reports the
 * device's ids.
 */
using Xunit;

namespace LI_Communicator
{
    public class RegistryAccessTests
    {
        [Fact]
        public void findsPortNameUnderMi00KeyBeforePlainKey()
        {
            TestSetup.attachDevice("10C4:EA60:0B01");
            // Both keys exist, yet COM5 is expected: the Mi_00 key wins over the plain key.
            TestSetup.addPortName(@"VID_10C4&PID_EA60&Mi_00\0B01_00", "COM5");
            TestSetup.addPortName(@"VID_10C4&PID_EA60\0B01", "COM6");
            new RegistryAccess();
            Assert.Equal("COM5", RegistryAccess.registryValue);

            // Only the plain key exists here, so it is used. The ids split from "10C4:EA61:0B02"
            // give 10C4 and EA61.
            TestSetup.attachDevice("10C4:EA61:0B02");
            TestSetup.addPortName(@"VID_10C4&PID_EA61\0B02", "COM7");
            new RegistryAccess();
            Assert.Equal("10C4", RegistryAccess.deviceVid);
            Assert.Equal("EA61", RegistryAccess.devicePid);
            Assert.Equal("COM7", RegistryAccess.registryValue);
        }

        [Fact]
        public void noDeviceOrNoKeyLeavesPortNull()
        {
            // The device is attached but has no PortName key, so the port stays null.
            TestSetup.attachDevice("10C4:EA60:0B03");
            new RegistryAccess();
            Assert.Null(RegistryAccess.registryValue);

            TestSetup.attachDevice(null);
            new RegistryAccess();
            // With no device, deviceVid reads "0".
            Assert.Equal("0", RegistryAccess.deviceVid);
            Assert.Null(RegistryAccess.registryValue);
        }
    }
}
