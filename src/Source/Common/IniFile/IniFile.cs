/*
 * Builds an INI document in memory from global comments and named sections, then writes it out
 * line by line. Comments are kept in a list and sections in a dictionary keyed by name. getLines
 * flattens them: the global comments first, then a blank line, then each section's header and
 * entries followed by a blank line. The Write overloads funnel down from a path, to a stream, to a
 * StreamWriter, supplying a default encoding or the close flag along the way. A section must be
 * added before entries can be placed into it by name.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Aldario.Common.IniFile
{
    public class IniFile
    {
        /// <summary>
        /// Keyed by section name, so no two sections can share a name, and output follows this
        /// dictionary's enumeration order.
        /// </summary>
        private readonly Dictionary<string, IniFileSection> _sections = new Dictionary<string, IniFileSection>();
        private readonly List<IniFileCommentEntry> _globalComments = new List<IniFileCommentEntry>();

        public void Write(string filePath)
        {
            Write(filePath, Encoding.Default);
        }

        /// <summary>
        /// FileMode.Create truncates an existing file, and passing close as true lets the writer
        /// close the stream it wraps.
        /// </summary>
        public void Write(string filePath, Encoding encoding)
        {
            using (var fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            {
                Write(fileStream, encoding, true);
            }
        }

        public void Write(Stream stream, bool close)
        {
            Write(stream, Encoding.Default, close);
        }

        public void Write(Stream stream, Encoding encoding, bool close)
        {
            // leaveOpen is the inverse of close, so when close is false the caller's stream stays
            // usable after the writer is disposed.
            using (var streamWriter = new StreamWriter(stream, encoding, 1024, !close))
            {
                Write(streamWriter, close);
            }
        }

        public void Write(StreamWriter streamWriter, bool close)
        {
            foreach (var line in getLines())
            {
                streamWriter.WriteLine(line);
            }

            // Closing the writer also closes its underlying stream unless the writer was created
            // with leaveOpen.
            if (close)
            {
                streamWriter.Close();
            }
        }

        public void AddGlobalComment(IniFileCommentEntry comment) => _globalComments.Add(comment);

        public void AddGlobalComment(string comment) => AddGlobalComment(new IniFileCommentEntry(comment));

        /// <summary>
        /// Returns null rather than throwing when no section has this name.
        /// </summary>
        public IniFileSection GetSection(string name)
        {
            if (HasSection(name))
            {
                return _sections[name];
            }

            return null;
        }

        public bool HasSection(string name) => _sections.ContainsKey(name);

        /// <summary>
        /// Dictionary.Add throws ArgumentException for a duplicate name and ArgumentNullException
        /// for a null name.
        /// </summary>
        public void AddSection(IniFileSection section) => _sections.Add(section.Name, section);

        public IniFileSection AddSection(string name)
        {
            var section = new IniFileSection(name);
            AddSection(section);
            return section;
        }

        /// <summary>
        /// The section must already exist: GetSection returns null for an unknown name, and the
        /// next line then throws NullReferenceException.
        /// </summary>
        public void AddEntry(string sectionName, string name, string value)
        {
            var section = GetSection(sectionName);
            section.AddEntry(name, value);
        }

        private IEnumerable<string> getLines()
        {
            foreach (var globalComment in _globalComments)
            {
                yield return globalComment.GetLine();
            }

            // Separates the global comments from the first section, and is written even when there
            // are no comments.
            yield return string.Empty;

            foreach (var section in _sections.Values)
            {
                foreach (var sectionLine in section.GetLines())
                {
                    yield return sectionLine;
                }

                yield return string.Empty;
            }
        }
    }
}
