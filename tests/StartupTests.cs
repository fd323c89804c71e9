/*
 * Round-trips settings.ini through Startup's reading and updating constructors.
 */
using System;
using System.IO;
using Xunit;

namespace LI_Communicator
{
    public class StartupTests
    {
        [Fact]
        public void savedPortPathsAndStaticFlagAreReadBack()
        {
            String dir = TestSetup.createFolder();
            // Creates the file first; each following call changes one setting, and its null
            // arguments leave the rest as they were.
            new Startup(dir);
            new Startup("COM4", dir);
            new Startup(@"C:\fw\a.hex", null, null, dir);
            new Startup(null, @"C:\voice\b.bin", null, dir);
            new Startup(null, null, "Y", dir);

            Startup settings = new Startup(dir);
            Assert.Equal("COM4", settings.comPort);
            Assert.Equal(@"C:\fw\a.hex", settings.firmwarePath);
            Assert.Equal(@"C:\voice\b.bin", settings.voicePath);
            Assert.Equal("Y", settings.useStaticChecked);
        }

        [Fact]
        public void missingSettingsFileIsCreatedWithDefaults()
        {
            String dir = TestSetup.createFolder();
            new Startup(dir);
            // A missing file is written as four lines in this order, with empty values and the
            // static flag "N".
            Assert.Equal(new[] { "firmwarePath=", "voicePath=", "comPort=", "useStatic=N" }, File.ReadAllLines(Path.Combine(dir, "settings.ini")));
        }

        [Fact]
        public void valueIsReadAfterFirstEqualsOnly()
        {
            String dir = TestSetup.createFolder();
            // The value is split at the first '=' only, so "firmwarePath=C:\fw\a=1.hex" yields
            // "C:\fw\a=1.hex".
            File.WriteAllLines(Path.Combine(dir, "settings.ini"), new[] { "firmwarePath=C:\\fw\\a=1.hex", "voicePath=", "comPort=COM3", "useStatic=N" });
            Startup settings = new Startup(dir);
            Assert.Equal("C:\\fw\\a=1.hex", settings.firmwarePath);
            Assert.Equal("COM3", settings.comPort);
        }

        [Fact]
        public void portUpdateReplacesComPortLineWhateverItHeld()
        {
            String dir = TestSetup.createFolder();
            File.WriteAllLines(Path.Combine(dir, "settings.ini"), new[] { "firmwarePath=f.hex", "voicePath=v.bin", "comPort=COM1", "useStatic=Y" });
            // Only the comPort line is rewritten; the other lines and their order stay as they
            // were.
            new Startup("COM4", dir);
            Assert.Equal(new[] { "firmwarePath=f.hex", "voicePath=v.bin", "comPort=COM4", "useStatic=Y" }, File.ReadAllLines(Path.Combine(dir, "settings.ini")));
        }
    }
}
