/*
 * Describes a single INI item that can render itself as one line of text.
 */
namespace Aldario.Common.IniFile
{
    public interface IIniFileEntry
    {
        string GetLine();
    }
}
