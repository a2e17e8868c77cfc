/*
 * Checks that one fixed IniFile writes the same text to a file path, a stream and a writer, and
 * tests section lookup, entry checks and ToString. createIniFile builds a fresh document on each
 * call, and Expected holds its text with newlines folded to "\n". Global comments come first and
 * are followed by a blank line, and each section ends with a blank line.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

namespace Aldario.Common.IniFile.Tests
{
    public class IniFileTests
    {
        /// <summary>
        /// Booleans are written as "True", and the comment added to Main stays in order after its
        /// two key-value entries.
        /// </summary>
        private const string Expected = ";first\n;second\n\n[Main]\nName=Value\nCount=3\n;note\n\n[Other]\nOn=True\n\n";

        private static IniFile createIniFile()
        {
            var iniFile = new IniFile();
            iniFile.AddGlobalComment("first");
            iniFile.AddGlobalComment(new IniFileCommentEntry("second"));
            var main = iniFile.AddSection("Main");
            main.AddEntry("Name", "Value");
            main.AddEntry("Count", 3);
            main.AddEntry(new IniFileCommentEntry("note"));
            // Other is attached before its entry is added, yet On=True still appears in Expected,
            // so entries added through the section object reach the file.
            var other = new IniFileSection("Other");
            iniFile.AddSection(other);
            other.AddEntry("On", true);
            return iniFile;
        }

        /// <summary>
        /// Decodes the whole buffer as UTF-8 and folds CRLF into LF, so the comparison does not
        /// depend on the platform's line ending.
        /// </summary>
        private static string read(MemoryStream stream) => Encoding.UTF8.GetString(stream.ToArray()).Replace("\r\n", "\n");

        [Fact]
        public void WritesCommentsSectionsAndEntriesToAFile()
        {
            var path = Path.GetTempFileName();
            try
            {
                createIniFile().Write(path);
                Assert.Equal(Expected, File.ReadAllText(path).Replace("\r\n", "\n"));

                // Rewrites the same temp file as UTF-16, so it must be read back with that
                // encoding.
                createIniFile().Write(path, Encoding.Unicode);
                Assert.Equal(Expected, File.ReadAllText(path, Encoding.Unicode).Replace("\r\n", "\n"));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void WritesToAStreamLeftOpenOrClosed()
        {
            var stream = new MemoryStream();
            createIniFile().Write(stream, false);
            Assert.True(stream.CanWrite);
            Assert.Equal(Expected, read(stream));

            stream = new MemoryStream();
            createIniFile().Write(stream, Encoding.UTF8, true);
            Assert.False(stream.CanWrite);
            // With Encoding.UTF8 the writer emits a byte order mark, which decodes to U+FEFF and
            // is trimmed before comparing.
            Assert.Equal(Expected, read(stream).TrimStart('\uFEFF'));
        }

        [Fact]
        public void WritesToAWriterLeftOpenOrClosed()
        {
            var stream = new MemoryStream();
            var writer = new StreamWriter(stream);
            createIniFile().Write(writer, false);
            // The writer buffers its output, so it is flushed before the stream's bytes are read.
            writer.Flush();
            Assert.True(stream.CanWrite);
            Assert.Equal(Expected, read(stream));

            // Passing true disposes the reused writer, which also closes the underlying
            // MemoryStream.
            createIniFile().Write(writer, true);
            Assert.False(stream.CanWrite);
        }

        [Fact]
        public void FindsSectionsAndAddsEntriesByName()
        {
            var iniFile = createIniFile();
            Assert.True(iniFile.HasSection("Main"));
            Assert.False(iniFile.HasSection("Missing"));
            Assert.Null(iniFile.GetSection("Missing"));

            iniFile.AddEntry("Other", "Off", "False");
            // The count covers On and the newly added Off.
            Assert.Equal("[Other] (+ 2 entries)", iniFile.GetSection("Other").ToString());
        }

        [Theory]
        [InlineData(null, "value", "name")]
        [InlineData("", "value", "name")]
        [InlineData("name", null, "value")]
        [InlineData("name", "", "value")]
        public void RefusesAnEntryWithoutNameOrValue(string name, string value, string paramName)
        {
            var section = new IniFileSection("Main");
            var exception = Assert.Throws<ArgumentException>(() => section.AddEntry(name, value));
            // ParamName names whichever argument was null or empty, and the failed call adds
            // nothing to the section.
            Assert.Equal(paramName, exception.ParamName);
            Assert.Empty(section.Entries);
        }

        [Fact]
        public void RefusesASecondSectionOfTheSameName()
        {
            var iniFile = createIniFile();
            Assert.Throws<ArgumentException>(() => iniFile.AddSection("Main"));
        }

        [Fact]
        public void ShowsEntriesCommentsAndSectionsAsText()
        {
            Assert.Equal("Name=Value", new IniFileEntry("Name", "Value").ToString());
            Assert.Equal(";note", new IniFileCommentEntry("note").ToString());
            // Main's three entries are Name, Count and the note, so comment entries are counted
            // too.
            Assert.Equal("[Main] (+ 3 entries)", createIniFile().GetSection("Main").ToString());
        }
    }
}
