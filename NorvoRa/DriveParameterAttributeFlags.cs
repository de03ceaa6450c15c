/*
 * Attribute bit masks that do not overlap one another, with OTHER covering three bits: 0x01, 0x20
 * and 0x40.
 */
using System;

namespace NorvoRa {

    [Flags]
    internal enum DriveParameterAttributeFlags {
        ATTRMASK_SYSTEM = 0x08,
        ATTRMASK_RESET = 0x10,
        ATTRMASK_OTHER = 0x61,
        ATTRMASK_NOTUSE = 0x80,
        ATTRMASK_READONLY = 0x100
    }
}
