/*
 * Holds the description of one additional value: its name, a size stored as a byte, display
 * format, decimal scaling and unit, all fixed in the constructor and exposed read-only.
 */
namespace NorvoRa
{
    /// <summary>
    /// Zusatzinformation
    /// </summary>
    internal class ErrorAdditionalInformation
    {
        private readonly string _name;
        private readonly byte _size;
        private readonly string _displayFormat;
        private readonly decimal _scaling;
        private readonly string _unit;

        /// <summary>
        /// Arguments are stored unchecked, so null texts or a zero scaling pass through as given.
        /// </summary>
        internal ErrorAdditionalInformation(string name, byte size, string displayFormat, decimal scaling, string unit)
        {
            _name = name;
            _size = size;
            _displayFormat = displayFormat;
            _scaling = scaling;
            _unit = unit;
        }

        internal string Name => _name;
        internal byte Size => _size;
        internal string DisplayFormat => _displayFormat;
        internal decimal Scaling => _scaling;
        internal string Unit => _unit;
    }
}
