/*
 * Two read-only data holders with no behaviour of their own. ObjectData bundles the lists of
 * themes, objects and string pairs passed to its constructor, along with a list for Excel error
 * messages that it creates itself. DriveObjectOnlineValue pairs a byte array with the 16-bit
 * index, 8-bit subindex and size that were given alongside it. Both classes expose their fields
 * through getters only.
 */
using System;
using _3S.CoDeSys.Utilities;
using System.Windows.Forms;
using _3S.CoDeSys.DeviceObject;
using _3S.CoDeSys.ComponentModel;

namespace NorvoRa
{
    class ObjectData
    {
        LList<DriveObjectTheme> _themes;
        LList<DriveObject> _objects;
        LList<Tuple<string,string>> _pdsStates;
        /// <summary>
        /// This is the only field the constructor does not set, so each instance starts with its
        /// own empty list. ExcelErrors hands out that same list.
        /// </summary>
        LList<string> _excelErrors = new LList<string>();

        internal ObjectData(LList<DriveObjectTheme> themes, LList<DriveObject>  objects, LList<Tuple<string, string>> pdsStates)
        {
            _themes = themes;
            _objects = objects;
            _pdsStates = pdsStates;
        }

        internal LList<DriveObjectTheme> Themes
        {
            get { return _themes; }
        }

        internal LList<DriveObject> Objects
        {
            get { return _objects; }
        }

        internal LList<Tuple<string,string>> PdsStates
        {
            get { return _pdsStates; }
        }

        internal LList<string> ExcelErrors
        {
            get { return _excelErrors; }
        }
    }

    class DriveObjectOnlineValue
    {
        UInt16 _index;
        Byte _subindex;
        Byte _size;
        Byte[] _value;

        /// <summary>
        /// Size and the array are stored as given, and no check is made against the array's length.
        /// </summary>
        internal DriveObjectOnlineValue(UInt16 index, Byte subindex, Byte size, Byte[] value)
        {
            _index = index;
            _subindex = subindex;
            _size = size;
            _value = value;
        }

        internal UInt16 Index
        {
            get { return _index; }
        }

        internal Byte Subindex
        {
            get { return _subindex; }
        }

        internal Byte Size
        {
            get { return _size; }
        }

        internal Byte[] Value
        {
            get { return _value; }
        }
    }
}
