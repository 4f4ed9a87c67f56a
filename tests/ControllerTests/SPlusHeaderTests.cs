using System;
using System.IO;
using System.Linq;
using Xunit;

namespace ControllerTests
{
    /// <summary>
    /// SPlusHeader run once on a copy of the fixture library, with no output name.
    /// </summary>
    public class FixtureHeader : IDisposable
    {
        /// <summary>
        /// A fresh temp folder for each fixture, since the header is written beside the input
        /// library.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        public readonly int ExitCode;
        public readonly string[] Lines;

        public FixtureHeader()
        {
            Directory.CreateDirectory(Folder);
            // The copy keeps the generated HeaderFixture.h out of the shared build folder.
            File.Copy(Path.Combine(ProgramRunner.Folder, "HeaderFixture.dll"), Path.Combine(Folder, "HeaderFixture.dll"));
            // Runs once for all tests in SPlusHeaderTests, through IClassFixture.
            ExitCode = ProgramRunner.Run("SPlusHeader.exe", Path.Combine(Folder, "HeaderFixture.dll")).ExitCode;
            Lines = File.ReadAllLines(Path.Combine(Folder, "HeaderFixture.h"));
        }

        public void Dispose()
        {
            // Recursive, since the tests also write out.API, joined.h and shared.h here.
            Directory.Delete(Folder, true);
        }
    }

    public class SPlusHeaderTests : IClassFixture<FixtureHeader>
    {
        private readonly FixtureHeader header;

        public SPlusHeaderTests(FixtureHeader header)
        {
            this.header = header;
        }

        private int Line(string text)
        {
            // Matches whole lines with their indentation; the index is used for order checks.
            var index = Array.IndexOf(header.Lines, text);
            Assert.True(index >= 0, "missing line: " + text);
            return index;
        }

        [Fact]
        public void HeaderDeclaresTheClassesThenWritesEachClassBeside()
        {
            Assert.Equal(0, header.ExitCode);
            Assert.Equal("namespace HeaderFixture;", header.Lines[0]);
            Assert.Equal("        // class declarations", header.Lines[1]);
            // Forward declarations come before the enum, and enum members are written as static
            // SIGNED_LONG_INTEGER before the class body.
            Assert.True(Line("         class Device;") < Line("    static class Mode // enum"));
            Assert.True(Line("        static SIGNED_LONG_INTEGER Off;") < Line("     class Device "));
            // Inside a class, delegates come first, then events, then fields, then delegate
            // properties.
            Assert.True(Line("        delegate INTEGER_FUNCTION ValueHandler ( INTEGER value , STRING text );")
                < Line("        EventHandler Changed ( Device sender, ChangeArgs e );"));
            Assert.True(Line("        EventHandler Changed ( Device sender, ChangeArgs e );") < Line("        INTEGER Level;"));
            Assert.True(Line("        INTEGER Level;") < Line("        DelegateProperty ValueHandler OnValue;"));
            Line("        STRING Name[];");
            Line("namespace HeaderFixture.Other;");
        }

        [Fact]
        public void ConvertTypeMapsPrimitivesArraysAndByRefAndRejectsArrayAndClassReturns()
        {
            // A ushort return becomes INTEGER_FUNCTION, short becomes SIGNED_INTEGER, uint[]
            // becomes LONG_INTEGER with brackets and ref int becomes BYREF SIGNED_LONG_INTEGER.
            Line("        INTEGER_FUNCTION Add ( SIGNED_INTEGER step , LONG_INTEGER extra[] );");
            Line("        FUNCTION Fill ( BYREF SIGNED_LONG_INTEGER total );");
            // Values returns an array and Copy returns a class, so neither is written.
            Assert.DoesNotContain(header.Lines, line => line.Contains(" Values (") || line.Contains(" Copy ("));
        }

        [Fact]
        public void ClassesWithoutDefaultConstructorAreLeftOutAndOtherNamespacesAreIncluded()
        {
            // Sensor's only constructor takes an argument, so it is declared but gets no body.
            Line("         class Sensor;");
            Assert.DoesNotContain("     class Sensor ", header.Lines);
            Assert.True(Line("           class Part;") < Line("namespace HeaderFixture.Other;"));
            Line("        FUNCTION Attach ( Part part );");
            // A parameter named like its method is renamed Select__1__.
            Line("        FUNCTION Select ( INTEGER Select__1__ );");
        }

        [Fact]
        public void ClassFieldsKeepTheirArrayBracketsAndDeclareOtherNamespacesClasses()
        {
            // A field typed from another namespace is written fully qualified, and the jagged
            // array keeps both bracket pairs.
            Line("        HeaderFixture.Other.Part Parts[];");
            Line("        Sensor Grid[][];");
            // Slot is reached only through the field Main, yet it still gets declared.
            Assert.True(Line("           class Slot;") < Line("namespace HeaderFixture.Other;"));
        }

        [Fact]
        public void ApiOutputWritesBracesAndEnumBlocks()
        {
            var output = Path.Combine(header.Folder, "out.API");
            // With an .API output name the header uses braces and enum blocks and drops the
            // declarations comment.
            Assert.Equal(0, ProgramRunner.Run("SPlusHeader.exe", Path.Combine(header.Folder, "HeaderFixture.dll"), output).ExitCode);
            var text = File.ReadAllText(output);
            Assert.StartsWith("namespace HeaderFixture;\n{\n    enum Mode\n    {\n        Off,\n        Heat,\n    };\n", text);
            Assert.DoesNotContain("// class declarations", text);
        }

        [Fact]
        public void SeveralInputsAreWrittenIntoOneOutput()
        {
            var output = Path.Combine(header.Folder, "joined.h");
            // Input libraries joined with a bar are written into one output.
            var run = ProgramRunner.Run("SPlusHeader.exe", Path.Combine(ProgramRunner.Folder, "HeaderFixture.dll") + "|NvramFixture.dll", output);
            Assert.Equal(0, run.ExitCode);
            var lines = File.ReadAllLines(output);
            Assert.Contains("namespace HeaderFixture;", lines);
            Assert.Contains("namespace UserModule_NVRAM_FIXTURE;", lines);
            Assert.Contains("        delegate INTEGER_FUNCTION ValueHandler ( INTEGER value , STRING text );", lines);
            Assert.Contains("           class Part;", lines);
        }

        [Fact]
        public void LibrariesSharingANamespaceAreBothGatheredAndATrailingBarIsSkipped()
        {
            var output = Path.Combine(header.Folder, "shared.h");
            // The trailing bar leaves an empty name, which is skipped.
            var run = ProgramRunner.Run("SPlusHeader.exe", Path.Combine(ProgramRunner.Folder, "HeaderFixture.dll") + "|SharedNamespaceFixture.dll|", output);
            Assert.Equal(0, run.ExitCode);
            // Starting at Panel's class line makes the member checks cover the type from the
            // second library.
            var panel = File.ReadAllLines(output).SkipWhile(line => line != "     class Panel ").ToArray();
            Assert.Contains("        INTEGER_FUNCTION Show ( INTEGER page );", panel);
            Assert.Contains("        INTEGER Page;", panel);
        }

        [Fact]
        public void ErrorsPrintUsageOrTheFileAndMessage()
        {
            var usage = ProgramRunner.Run("SPlusHeader.exe");
            Assert.Equal("Usage: SPlusHeader <assembly> [output_filename]\n", usage.Error);

            var missing = ProgramRunner.Run("SPlusHeader.exe", "missing.dll");
            Assert.StartsWith("Unexpected Error: missing.dll:", missing.Error);
            Assert.Equal(255, missing.ExitCode);
        }
    }
}
