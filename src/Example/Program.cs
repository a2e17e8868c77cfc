/*
 * Builds an INI document with one global comment and two sections of string and integer entries,
 * then saves it.
 */
namespace Aldario.Common.IniFile.Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var iniFile = new IniFile();
            iniFile.AddGlobalComment(" Written by the IniFile example");

            var window = iniFile.AddSection("Window");
            window.AddEntry("Title", "Example");
            window.AddEntry("Width", 800);

            var user = iniFile.AddSection("User");
            user.AddEntry("Name", "Aldario");
            user.AddEntry("Age", 42);

            // Writes to the path given as the first command-line argument.
            iniFile.Write(args[0]);
        }
    }
}
