/*
 * Represents one comment line of an INI file, rendered as a semicolon followed by the stored text.
 */
namespace Aldario.Common.IniFile
{
    public class IniFileCommentEntry : IIniFileEntry
    {
        private readonly string _comment;

        public IniFileCommentEntry(string comment) => _comment = comment;

        /// <summary>
        /// For "x" this yields ";x", and a null comment yields just ";".
        /// </summary>
        public string GetLine() => ";" + _comment;

        public override string ToString()
        {
            try
            {
                return GetLine();
            }
            catch
            {
                return base.ToString();
            }
        }
    }
}
