/*
 * Wraps a text and a severity as a message for the platform's message service, with no source
 * location: an empty object GUID, project handle -1, position -1 and zero length.
 */
using _3S.CoDeSys.Core.Messages;
using System;

namespace NorvoRa
{
    public class WelvarexMessage : IMessage
    {
        private string _text;
        private Severity _severity;

        public WelvarexMessage(string text, Severity severity)
        {
            _text = text;
            _severity = severity;
        }

        public short Length => 0;

        public Guid ObjectGuid => Guid.Empty;

        public long Position => -1;

        public short PositionOffset => 0;

        public int ProjectHandle => -1;

        public Severity Severity => _severity;

        public string Text => _text;
    }
}
