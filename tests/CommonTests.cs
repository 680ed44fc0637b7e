/*
 * Tests ConfigHelper, DebugHelper and EmailHelper against the fixed settings file and log folder
 * on drive C. Each test starts from TestEnvironment.Enter, and the config and log tests delete or
 * rewrite their files before checking them.
 */
using System;
using System.IO;
using System.Linq;
using MiveDor.Converter.Common;
using Xunit;

namespace MiveDor.Tests
{
    public class CommonTests
    {
        private static readonly string SettingsFile = Path.Combine(@"C:\Skyline", "PDFConverter.XML");
        private static readonly string LogFolder = @"C:\Skyline\Logfiles";

        /// <summary>
        /// xUnit builds a new instance for each test, so the environment is entered again before
        /// every one.
        /// </summary>
        public CommonTests()
        {
            TestEnvironment.Enter();
        }

        [Fact]
        public void ConfigFileIsCreatedAndSaveAddsThenReplacesKeys()
        {
            if (File.Exists(SettingsFile)) File.Delete(SettingsFile);

            Assert.Null(ConfigHelper.GetString("SQLinstance"));
            Assert.True(File.Exists(SettingsFile));

            ConfigHelper.Save("SQLinstance", "first");
            ConfigHelper.Save("SQLinstance", "second");
            Assert.Equal("second", ConfigHelper.GetString("SQLinstance"));
            // Splitting on the opening tag and skipping the first piece leaves one piece per
            // occurrence, so Single proves the second Save replaced the element instead of adding
            // another.
            Assert.Single(File.ReadAllText(SettingsFile).Split(new[] { "<SQLinstance>" }, StringSplitOptions.None).Skip(1));
        }

        [Fact]
        public void ConfigReadsTheFirstElementAtAnyDepthAndRejectsWrongTypes()
        {
            File.Delete(SettingsFile);
            Directory.CreateDirectory(@"C:\Skyline");
            File.WriteAllText(SettingsFile, "<Settings><Group><TimerInterval>5</TimerInterval></Group><TimerInterval>9</TimerInterval><DebugMode>yes</DebugMode><Timeout>ten</Timeout></Settings>");

            // The nested Group value 5 comes first in document order, so it wins over the
            // top-level 9.
            Assert.Equal(5, ConfigHelper.GetInt("TimerInterval"));
            Assert.Null(ConfigHelper.GetBoolean("EmailErrors"));
            // A missing key gives null, but a present value that does not parse, such as yes or
            // ten, throws.
            Assert.ThrowsAny<FormatException>(() => ConfigHelper.GetBoolean("DebugMode"));
            Assert.ThrowsAny<FormatException>(() => ConfigHelper.GetInt("Timeout"));
        }

        [Fact]
        public void LogFileGetsItsHeaderThenLinesAndRollsOverAboveTwoMegabytes()
        {
            string log = Path.Combine(LogFolder, "Test.txt");
            string old = Path.Combine(LogFolder, "Test.old");
            if (File.Exists(log)) File.Delete(log);

            Assert.True(DebugHelper.CreateLogFile("Test.txt"));
            DebugHelper.LogMessage("first line", "Test.txt");
            string[] lines = File.ReadAllLines(log);
            Assert.Equal(4, lines.Length);
            Assert.EndsWith("Skyline Debug file created", lines[1]);
            Assert.EndsWith("\tfirst line", lines[3]);

            // The 2 MiB of filler puts the file above the limit, so the next message moves the
            // whole file to Test.old and starts Test.txt with just that line and no header.
            File.AppendAllText(log, new string('x', 2 * 1024 * 1024));
            DebugHelper.LogMessage("after rollover", "Test.txt");
            Assert.True(new FileInfo(old).Length > 2 * 1024 * 1024);
            Assert.Single(File.ReadAllLines(log));

            // Where the log folder cannot be made (a file holds its name), the line is lost but the caller goes on.
            string elsewhere = Path.Combine(TestEnvironment.Folder, "nolog");
            Directory.CreateDirectory(elsewhere);
            File.WriteAllText(Path.Combine(elsewhere, LogFolder), "");
            Directory.SetCurrentDirectory(elsewhere);
            // No assert follows: the test passes only if LogMessage returns without throwing, and
            // finally restores the environment either way.
            try { DebugHelper.LogMessage("lost", "Test.txt"); }
            finally { TestEnvironment.Enter(); }
        }

        [Fact]
        public void EmailAddressesAreValidated()
        {
            Assert.True(EmailHelper.ValidateEmailAddress("alerts@example.com"));
            Assert.True(EmailHelper.ValidateEmailAddress("first.last@my-site2.example.co.uk"));
            Assert.True(EmailHelper.ValidateEmailAddress("alerts@1and1.info"));
            // This text holds a valid address followed by more text and is still rejected, so the
            // whole string is checked, not just a matching part.
            Assert.False(EmailHelper.ValidateEmailAddress("alerts@example.com, boss"));
            Assert.False(EmailHelper.ValidateEmailAddress("alerts.example.com"));
            Assert.False(EmailHelper.ValidateEmailAddress(""));
        }
    }
}
