/*
 * Mouse event values that each occupy a distinct bit, so they can be combined with bitwise OR
 * after casting. ABSOLUTE sits at 0x8000, far above the button bits.
 */
namespace NorvoRa {
    internal enum MouseEvernt {
        MOUSEEVENTF_MOVE = 0x0001,
        MOUSEEVENTF_LEFTDOWN = 0x0002,
        MOUSEEVENTF_LEFTUP = 0x0004,
        MOUSEEVENTF_RIGHTDOWN = 0x0008,
        MOUSEEVENTF_RIGHTUP = 0x0010,
        MOUSEEVENTF_MIDDLEDOWN = 0x0020,
        MOUSEEVENTF_MIDDLEUP = 0x0040,
        MOUSEEVENTF_ABSOLUTE = 0x8000
    }
}
