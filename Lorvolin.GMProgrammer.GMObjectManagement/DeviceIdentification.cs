/*
 * Describes a device or module by type, id and version, and lets identifications be cloned and
 * compared as values. DeviceIdentification compares Type, Id and, unless asked to ignore it,
 * Version, and accepts any IDeviceIdentification as the other side. ModuleIdentification adds
 * ModuleId to equality and hashing. Cloning goes through the copy constructors and then calls
 * AfterClone. When no BaseName is set, it reads as the "$(DeviceName)" placeholder.
 */
using _3S.CoDeSys.Core.Device;
using _3S.CoDeSys.Core.Objects;

namespace Lorvolin.GMProgrammer.GMObjectManagement
{
    /// <summary>
    /// デバイス識別
    /// </summary>
    class DeviceIdentification : GenericObject2, IDeviceIdentification
    {
        /// <summary>
        /// 基本名称（"$(DeviceName)"は、追加先の現在名称として展開される）
        /// </summary>
        private string baseName = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DeviceIdentification()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="type">種別</param>
        /// <param name="id">識別名称</param>
        /// <param name="version">バージョン</param>
        public DeviceIdentification(int type, string id, string version = "")
        {
            // BaseName is left unset here, so it reads as the placeholder until assigned.
            Type = type;
            Id = id;
            Version = version;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="identification">デバイス識別情報</param>
        public DeviceIdentification(IDeviceIdentification identification)
        {
            Type = identification.Type;
            Id = identification.Id;
            Version = identification.Version;
            // BaseName is copied only when the source is this class or a subclass; other
            // implementations leave the copy on the placeholder. Reading the property means an
            // unset source passes the placeholder text itself, which the copy then returns
            // unchanged.
            DeviceIdentification deviceIdentification = identification as DeviceIdentification;
            if (deviceIdentification != null)
            {
                BaseName = deviceIdentification.BaseName;
            }
        }

        #region IDeviceIdentification メンバー

        public int Type
        {
            get;
            set;
        }

        public string Id
        {
            get;
            set;
        }

        public string Version
        {
            get;
            set;
        }

        public string BaseName
        {
            // Assigning null restores the placeholder, so the getter never returns null.
            get { return baseName ?? "$(DeviceName)"; }
            set { baseName = value; }
        }

        #endregion IDeviceIdentification メンバー

        /// <summary>
        /// クローン
        /// </summary>
        /// <returns>インスタンス</returns>
        public override object Clone()
        {
            // The copy constructor runs before AfterClone, so every identification field is set
            // when AfterClone runs.
            DeviceIdentification clone = new DeviceIdentification(this);
            clone.AfterClone();
            return clone;
        }

        public virtual bool Equals(object obj, bool ignoreVersion)
        {
            IDeviceIdentification targetIdentification = obj as IDeviceIdentification;
            // Static string.Equals compares ordinally and is null-safe: two null Ids match, and so
            // do two null Versions. With ignoreVersion true, 1.0 and 2.0 of the same Type and Id
            // are equal.
            return targetIdentification != null && targetIdentification.Type == Type && string.Equals(targetIdentification.Id, Id) &&
                (ignoreVersion || string.Equals(targetIdentification.Version, Version));
        }

        public override bool Equals(object obj)
        {
            return Equals(obj, false);
        }

        public override int GetHashCode()
        {
            // The hash is 0 whenever Id or Version is null. Because it mixes in Version, it
            // follows the version-sensitive Equals(object), not Equals(obj, true).
            return Id != null && Version != null ? Type.GetHashCode() ^ Id.GetHashCode() ^ Version.GetHashCode() : 0;
        }
    }

    /// <summary>
    /// モジュール識別
    /// </summary>
    class ModuleIdentification : DeviceIdentification, IModuleIdentification
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ModuleIdentification()
            : base()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="type">種別</param>
        /// <param name="id">識別名称</param>
        /// <param name="version">バージョン</param>
        /// <param name="moduleId">モジュール識別名称</param>
        public ModuleIdentification(int type, string id, string version, string moduleId)
        {
            Type = type;
            Id = id;
            Version = version;
            // BaseName stays unset here, as in the base constructor.
            ModuleId = moduleId;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="identification">モジュール識別情報</param>
        public ModuleIdentification(IModuleIdentification identification) : base(identification)
        {
            // The base copy constructor has already copied Type, Id, Version and, for class
            // instances, BaseName.
            ModuleId = identification.ModuleId;
        }

        #region IModuleIdentification メンバー

        public string ModuleId
        {
            get;
            set;
        }

        #endregion IModuleIdentification メンバー

        /// <summary>
        /// クローン
        /// </summary>
        /// <returns>インスタンス</returns>
        public override object Clone()
        {
            // The override makes Clone return a ModuleIdentification, so ModuleId is kept.
            ModuleIdentification clone = new ModuleIdentification(this);
            clone.AfterClone();
            return clone;
        }

        public override bool Equals(object obj, bool ignoreVersion)
        {
            IModuleIdentification moduleIdentification = obj as IModuleIdentification;
            // The other object must be an IModuleIdentification with the same ModuleId by ordinal
            // ==, and must then pass the base Type, Id and Version check.
            return moduleIdentification != null && moduleIdentification.ModuleId == ModuleId && base.Equals(obj, ignoreVersion);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj, false);
        }

        public override int GetHashCode()
        {
            // When the base hash is 0 because Id or Version is null, the result is just the
            // ModuleId hash.
            return ModuleId != null ? base.GetHashCode() ^ ModuleId.GetHashCode() : base.GetHashCode();
        }
    }
}
