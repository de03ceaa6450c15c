/*
 * Holds one error's explanation: a main and a sub number plus name, cause and treatment texts, all
 * set once in the constructor and exposed through read-only properties.
 */
namespace NorvoRa
{
    /// <summary>
    /// Fehlererklärung
    /// </summary>
    internal class ErrorExplanation
    {
        // Felder
        private readonly byte _mainNumber;
        private readonly byte _subNumber;
        private readonly string _name;
        private readonly string _cause;
        private readonly string _treatment;

        // Konstruktor
        //-----------------------------------------------------------------------
        internal ErrorExplanation(byte mainNumber, byte subNumber, string name, string cause, string treatment)
        {
            // Both numbers are bytes, so each lies in 0 to 255; no argument is checked, and null
            // texts are stored as given.
            _mainNumber = mainNumber;
            _subNumber = subNumber;
            _name = name;
            _cause = cause;
            _treatment = treatment;
        }

        // Properties
        //-----------------------------------------------------------------------
        internal byte MainNo => _mainNumber;
        internal byte SubNo => _subNumber;
        internal string Name => _name;
        internal string Cause => _cause;
        internal string Treatment => _treatment;
    }
}
