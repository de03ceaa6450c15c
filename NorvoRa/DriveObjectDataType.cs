using System;

namespace NorvoRa {
    /// <summary>
    /// BOOL is the default value. Only OS and VS hold strings; the others are 8, 16 or 32-bit
    /// integers.
    /// </summary>
    internal enum DriveObjectDataType {
        BOOL,
        U8, // Unsigned  8bit
        U16,// Unsigned 16bit
        U32,// Unsigned 32bit
        I8, // Integer   8bit
        I16,// Integer  16bit
        I32,// Integer  32bit
        OS, // Octet String
        VS, // Visible String
    }
}
