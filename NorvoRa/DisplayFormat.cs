/*
 * Number display formats; Hex has value 0, so an unset field of this type defaults to hexadecimal.
 */
namespace NorvoRa {
    internal enum DisplayFormat {
        Hex,
        Dec,
        Bin
    }
}
