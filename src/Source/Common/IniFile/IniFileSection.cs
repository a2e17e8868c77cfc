/*
 * Groups entries under a bracketed header and yields the header followed by each entry's line, in
 * the order the entries were added. IniFile calls GetLines while writing. Comment and key entries
 * can be mixed because the list holds the shared interface.
 */
using System.Collections.Generic;

namespace Aldario.Common.IniFile
{
    public class IniFileSection
    {
        /// <summary>
        /// Exposed directly, so callers can add or remove entries without going through AddEntry.
        /// </summary>
        public List<IIniFileEntry> Entries { get; } = new List<IIniFileEntry>();

        public IniFileSection(string sectionName)
        {
            Name = sectionName;
        }

        public string Name { get; }

        public void AddEntry(IIniFileEntry entry) => Entries.Add(entry);

        public void AddEntry(string name, string value) => AddEntry(new IniFileEntry(name, value));

        public void AddEntry(string name, object value) => AddEntry(name, value.ToString());

        internal IEnumerable<string> GetLines()
        {
            yield return "[" + Name + "]";

            foreach (var entry in Entries)
            {
                yield return entry.GetLine();
            }
        }

        public override string ToString()
        {
            try
            {
                // For a section "Main" with two entries this gives "[Main] (+ 2 entries)".
                return $"[{Name}] (+ {Entries.Count} entries)";
            }
            catch
            {
                return base.ToString();
            }
        }
    }
}
