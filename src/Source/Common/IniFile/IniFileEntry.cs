/*
 * Holds one name=value pair of an INI section and renders it as a single line. Both constructors
 * reject a null or empty name or value, and the object overload converts its value with ToString
 * first.
 */
using System;

namespace Aldario.Common.IniFile
{
    public class IniFileEntry : IIniFileEntry
    {
        public IniFileEntry(string name, string value)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("The name must not be empty or null", nameof(name));
            }

            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentException("The value must not be empty or null", nameof(value));
            }

            Name = name;
            Value = value;
        }

        /// <summary>
        /// A null value throws NullReferenceException here, before the string checks run.
        /// </summary>
        public IniFileEntry(string name, object value) : this(name, value.ToString()) { }

        public string Name { get; }

        /// <summary>
        /// The setter skips the constructor's checks, so Value can later become null or empty.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// For name "Port" and value 8080 this gives "Port=8080", with no spaces added.
        /// </summary>
        public string GetLine() => Name + "=" + Value;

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
