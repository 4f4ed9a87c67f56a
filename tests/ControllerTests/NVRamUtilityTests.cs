using System.IO;
using Xunit;

namespace ControllerTests
{
    public class NVRamUtilityTests
    {
        private static readonly string Folder = ProgramRunner.Folder;

        [Fact]
        public void BuiltModuleDeclaresNoNvramFields()
        {
            var dll = Path.Combine(Folder, "UserModule_DRAVINIA.dll");
            // The second argument is the string encoding and has to parse as a number.
            var run = ProgramRunner.Run("NVRamUtility.exe", dll, "1");
            // The total ends in a bar, and the file name passed in is echoed back.
            Assert.Equal("Total NVRAM usage: 0|\nThe file name passed in was: " + dll + "\n", run.Output);
            Assert.Equal(0, run.ExitCode);
        }

        [Fact]
        public void ModuleWithNvramFieldsReportsTheirSumAsExitCode()
        {
            var run = ProgramRunner.Run("NVRamUtility.exe", Path.Combine(Folder, "NvramFixture.dll"), "2");
            Assert.StartsWith("Total NVRAM usage: 34|\n", run.Output);
            // The exit code carries the NVRAM total, 34 bytes here.
            Assert.Equal(34, run.ExitCode);
        }

        [Fact]
        public void DllWithoutModuleClassHasNoNvramUsage()
        {
            var run = ProgramRunner.Run("NVRamUtility.exe", Path.Combine(Folder, "HeaderFixture.dll"), "1");
            Assert.StartsWith("No NVRAM usage|\n", run.Output);
            Assert.Equal(0, run.ExitCode);
        }

        [Fact]
        public void ErrorsPrintTheirMessageAndExitWithMinusOne()
        {
            var usage = ProgramRunner.Run("NVRamUtility.exe", "only-one-argument");
            Assert.StartsWith("Usage:\tNVRAMUTILITY <ModuleName.DLL> <Encoding>", usage.Error);
            // The utility exits with -1, which a Unix process status reads back as 255.
            Assert.Equal(255, usage.ExitCode);

            var missing = ProgramRunner.Run("NVRamUtility.exe", "missing.dll", "1");
            Assert.Equal("File missing.dll does not exist\n", missing.Error);
            Assert.Equal(255, missing.ExitCode);

            var encoding = ProgramRunner.Run("NVRamUtility.exe", Path.Combine(Folder, "NvramFixture.dll"), "ascii");
            // A non-numeric encoding ends in the parse error message.
            Assert.Contains("Input string was not in a correct format.", encoding.Error);
            Assert.Equal(255, encoding.ExitCode);
        }
    }
}
