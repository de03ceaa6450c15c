/*
 * Declares three internal delegate types: two event handler signatures taking a sender and
 * EventArgs, and one callback taking a single owner object.
 */
using System;

namespace NorvoRa {
    internal delegate void AxesChangedEventHandler(object sender, EventArgs e);
    internal delegate void ActiveAxisChangedEventHandler(object sender, EventArgs e);
    internal delegate void DisconnectDelegate(object owner);
}
