/*
 * Holds plain data records for drive objects that are addressed by a 16-bit index and an 8-bit
 * subindex. DriveObjectTheme and DriveObjectSubtheme form a tree: a theme owns subthemes, and each
 * subtheme can nest more subthemes and list its objects as byte pairs. DriveObject carries an
 * object's metadata, including type, units, attribute bits, optional limits and an eep word.
 * Obj5Entry and DriveObjectValue pair an address with a string value. Every field is set in a
 * constructor, and afterwards only DriveObjectValue.Value has a setter.
 */
using System;
using _3S.CoDeSys.Utilities;

namespace NorvoRa
{
	#region DriveObjectTheme

	/// <summary>
	/// Root level of the theme tree. The name is fixed at construction, and the subtheme list is
	/// created empty with the instance, so it is never null.
	/// </summary>
	internal class DriveObjectTheme
	{
		#region Attributes

		private string _name;
		private LList<DriveObjectSubtheme> _subthemes = new LList<DriveObjectSubtheme>();

		#endregion
		
		#region Constructors

		internal DriveObjectTheme(string name)
		{
			this._name = name;
		}

		#endregion
		
		#region Properties

		internal string Name
		{
			get
			{
				return this._name;
			}
		}

		/// <summary>
		/// Returns the list held in the field rather than a copy, so callers work on the theme's
		/// own list.
		/// </summary>
		internal LList<DriveObjectSubtheme> Subthemes
		{
			get
			{
				return this._subthemes;
			}
		}

		#endregion
	}

	#endregion

	#region DriveObjectSubtheme

	internal class DriveObjectSubtheme
	{
		#region Attributes

		private string _name;
		/// <summary>
		/// Objects are kept as pairs of bytes rather than as DriveObject instances. The list starts
		/// empty.
		/// </summary>
		private LList<Tuple<byte, byte>> _objects = new LList<Tuple<byte, byte>>();
		/// <summary>
		/// A subtheme can contain subthemes, so the tree can nest to any depth. Code that walks it
		/// has to recurse through this list.
		/// </summary>
		private LList<DriveObjectSubtheme> _subthemes = new LList<DriveObjectSubtheme>();

		#endregion
		
		#region Constructors

		internal DriveObjectSubtheme(string name)
		{
			this._name = name;
		}

		#endregion
		
		#region Public methods

		internal string Name
		{
			get
			{
				return this._name;
			}
		}

		internal LList<Tuple<byte, byte>> Objects
		{
			get
			{
				return this._objects;
			}
		}

		internal LList<DriveObjectSubtheme> Subthemes
		{
			get
			{
				return this._subthemes;
			}
		}

		#endregion
	}

	#endregion

	#region DriveObject

	internal class DriveObject
	{
		#region Attributes

		private byte _assortment;
		private byte _no;
		private ushort _mainIndex;
		private byte _subIndex;
		private string _name;
		private DriveObjectDataType _dataType;
		private string _units;
		private ushort _attributes;
		/// <summary>
		/// Null means the caller supplied no bound. Nothing here checks that min is not above max.
		/// </summary>
		private long? _min;
		private long? _max;
		/// <summary>
		/// Only the second constructor assigns this field. Objects built with the first constructor
		/// keep the default of 0.
		/// </summary>
		private UInt16 eep;
		#endregion
		
		#region Constructors

		/// <summary>
		/// Builds an object without an eep word, so Eep later returns 0 for it.
		/// </summary>
		internal DriveObject(UInt16 index, byte subIndex, byte assortment, byte no, string name, DriveObjectDataType dataType, string units, ushort attributes, long? min, long? max)
		{
			this._mainIndex = index;
			this._subIndex = subIndex;
			this._assortment = assortment;
			this._no = no;
			this._name = name;
			this._dataType = dataType;
			this._units = units;
			this._attributes = attributes;
			this._min = min;
			this._max = max;
		}

		/// <summary>
		/// Repeats the first constructor's assignments and also stores eep. Because the bodies are
		/// duplicated, any new field must be assigned in both constructors.
		/// </summary>
		internal DriveObject(UInt16 index, byte subIndex, byte assortment, byte no, string name, DriveObjectDataType dataType, string units, ushort attributes, long? min, long? max,UInt16 eep)
		{
			this._mainIndex = index;
			this._subIndex = subIndex;
			this._assortment = assortment;
			this._no = no;
			this._name = name;
			this._dataType = dataType;
			this._units = units;
			this._attributes = attributes;
			this._min = min;
			this._max = max;
			this.eep= eep;
		}

		#endregion
		
		#region Public methods

		internal UInt16 Index
		{
			get
			{
				return this._mainIndex;
			}
		}

		internal byte Subindex
		{
			get
			{
				return this._subIndex;
			}
		}

		internal byte Assortment
		{
			get
			{
				return this._assortment;
			}
		}

		internal byte No
		{
			get
			{
				return this._no;
			}
		}

		internal string Name
		{
			get
			{
				return this._name;
			}
		}

		internal DriveObjectDataType DataType
		{
			get
			{
				return this._dataType;
			}
		}

		internal string Units
		{
			get
			{
				return this._units;
			}
		}

		internal ushort Attributes
		{
			get
			{
				return this._attributes;
			}
		}

		internal long? MinValue
		{
			get
			{
				return this._min;
			}
		}

		internal long? MaxValue
		{
			get
			{
				return this._max;
			}
		}
		/// <summary>
		/// The type is nullable, but the backing field is a plain UInt16. The getter therefore
		/// never returns null, and an object created without eep reports 0.
		/// </summary>
		internal ushort? Eep
		{
			get
			{
				return this.eep;
			}
		}
		#endregion
	}
	#endregion

	#region Drive Objects in different assortments

	/// <summary>
	/// Has the same shape as DriveObjectValue, but its value has no setter. Once created, an entry
	/// cannot change.
	/// </summary>
	internal class Obj5Entry
	{
		#region Attributes

		private ushort _mainIndex;
		private byte _subIndex;
		private string _name;
		private string _value;
		private byte _assortment;
		private byte _no;

		#endregion
		
		#region Constructors

		internal Obj5Entry(ushort mainIndex, byte subIndex, string name, string value, byte assortment, byte no)
		{
			this._mainIndex = mainIndex;
			this._subIndex = subIndex;
			this._name = name;
			this._value = value;
			this._assortment = assortment;
			this._no = no;
		}

		#endregion

		#region Public properties

		internal ushort MainIndex
		{
			get
			{
				return this._mainIndex;
			}
		}

		internal byte SubIndex
		{
			get
			{
				return this._subIndex;
			}
		}

		internal string Name
		{
			get
			{
				return this._name;
			}
		}

		internal string Value
		{
			get
			{
				return this._value;
			}
		}

		internal byte Assortment
		{
			get
			{
				return this._assortment;
			}
		}

		internal byte No
		{
			get
			{
				return this._no;
			}
		}

		#endregion
	}

	/// <summary>
	/// Same fields as Obj5Entry, named Index and Subindex here.
	/// </summary>
	internal class DriveObjectValue
	{
		#region Attributes

		private ushort _index;
		private byte _subindex;
		private string _name;
		private string _value;
		private byte _assortment;
		private byte _no;

		#endregion
		
		#region Constructors

		internal DriveObjectValue(ushort index, byte subindex, string name, string value, byte assortment, byte no)
		{
			this._index = index;
			this._subindex = subindex;
			this._name = name;
			this._value = value;
			this._assortment = assortment;
			this._no = no;
		}

		#endregion

		#region Public properties

		internal ushort Index
		{
			get
			{
				return this._index;
			}
		}

		internal byte Subindex
		{
			get
			{
				return this._subindex;
			}
		}

		internal string Name
		{
			get
			{
				return this._name;
			}
		}

		/// <summary>
		/// This is the only setter in the file. It lets a value be updated in place while its
		/// address, name, assortment and number stay fixed.
		/// </summary>
		internal string Value
		{
			get
			{
				return this._value;
			}
			set
			{
				this._value = value;
			}
		}

		internal byte Assortment
		{
			get
			{
				return this._assortment;
			}
		}

		internal byte No
		{
			get
			{
				return this._no;
			}
		}

		#endregion
	}

	#endregion
}
