/*
 * A tree table node exposes a single read-only System.Drawing Color through this interface.
 */
using System.Drawing;

namespace NorvoRa {
    internal interface ITreeTableNodeWithCustomBackColor {
        Color Color { get; }
    }
}
