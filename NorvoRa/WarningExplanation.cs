/*
 * Holds one warning's explanation: a single number plus name, cause and treatment texts, set once
 * in the constructor and read back through properties.
 */
namespace NorvoRa
{
    /// <summary>
    /// Warnungserklärung
    /// </summary>
    internal class WarningExplanation
    {
        // Felder
        private readonly byte _number;
        private readonly string _name;
        private readonly string _cause;
        private readonly string _treatment;

        // Konstruktor
        //-----------------------------------------------------------------------
        internal WarningExplanation(byte number, string name, string cause, string treatment)
        {
            // The number is a byte, 0 to 255, and unlike ErrorExplanation there is no sub number;
            // arguments are stored unchecked.
            _number = number;
            _name = name;
            _cause = cause;
            _treatment = treatment;
        }

        // Properties
        //-----------------------------------------------------------------------
        internal byte Number => _number;
        internal string Name => _name;
        internal string Cause => _cause;
        internal string Treatment => _treatment;
    }
}
