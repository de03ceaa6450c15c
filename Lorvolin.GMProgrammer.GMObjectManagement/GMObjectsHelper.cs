/*
 * Recognises the primary project's controller and its masters by their device identification. The
 * controller is the first root object whose content is a device. Its identification id is the key
 * to two tables: one gives the model, the other the EtherCAT slave limit. The
 * CheckDeviceIdentification overloads compare a device's type, and for the controller also its id,
 * against known values. EnableEtherCatDeviceCommand counts the occupied slots under a master and
 * compares the count with the controller's limit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Objects;
using _3S.CoDeSys.Core.Projects;
using _3S.CoDeSys.DeviceObject;
using Lorvolin.GMProgrammer.GMCommon;

namespace Lorvolin.GMProgrammer.GMObjectManagement
{
    /// <summary>
    /// Recognises the project's devices by their identification
    /// </summary>
    public static class GMObjectsHelper
    {
        /// <summary>
        /// Controller id → model
        /// </summary>
        private static readonly Dictionary<string, SpecifiedDeviceType> DEVICETYPES = new Dictionary<string, SpecifiedDeviceType>()
        {
            {GMProgrammerDefine.AGM1CSRX16T1ID, SpecifiedDeviceType.U3R},
            {GMProgrammerDefine.AGM1CSEC16TPID, SpecifiedDeviceType.U3E},
            {GMProgrammerDefine.AGM1CEEC008ID, SpecifiedDeviceType.U3G},
            {GMProgrammerDefine.AGM1CEEC032ID, SpecifiedDeviceType.U6B},
            {GMProgrammerDefine.AGM1CEEC064ID, SpecifiedDeviceType.U6E}
        };

        /// <summary>
        /// Controller id → how many slaves its EtherCAT master takes
        /// </summary>
        private static readonly Dictionary<string, int> ETHERCATSLAVELIMITS = new Dictionary<string, int>()
        {
            {GMProgrammerDefine.AGM1CSEC16TPID, GMProgrammerDefine.LIMITAGM1CSEC16ETHERCATMASTERSLAVE},
            {GMProgrammerDefine.AGM1CEEC008ID, GMProgrammerDefine.LIMITAGM1CEEC008ETHERCATMASTERSLAVE},
            {GMProgrammerDefine.AGM1CEEC032ID, GMProgrammerDefine.LIMITAGM1CEEC032ETHERCATMASTERSLAVE},
            {GMProgrammerDefine.AGM1CEEC064ID, GMProgrammerDefine.LIMITAGM1CEEC064ETHERCATMASTERSLAVE}
        };

        /// <summary>
        /// The model of the primary project's controller
        /// </summary>
        public static SpecifiedDeviceType DeviceType
        {
            // With no project, no device, or an id missing from DEVICETYPES, this gives Unknown.
            get
            {
                IDeviceObject device = GetProjectDevice()?.Object as IDeviceObject;
                SpecifiedDeviceType type;
                return device != null && DEVICETYPES.TryGetValue(device.DeviceIdentification.Id, out type) ? type : SpecifiedDeviceType.Unknown;
            }
        }

        /// <summary>
        /// The primary project's controller (its first top-level device)
        /// </summary>
        public static IMetaObject GetProjectDevice()
        {
            // A missing primary project yields null, which every caller here treats as having no
            // controller.
            IProject project = SystemInstances.Engine.Projects.PrimaryProject;
            if (project == null)
            {
                return null;
            }
            // Root objects are checked in the object manager's order, and the first one holding a
            // device wins; non-device roots such as folders are skipped.
            return SystemInstances.ObjectMgr.GetRootObjects(project.Handle)
                .Select(guid => GetMetaObject(project.Handle, guid))
                .FirstOrDefault(meta => meta.Object is IDeviceObject);
        }

        public static IMetaObject GetMetaObject(int projectHandle, Guid objectGuid)
        {
            return SystemInstances.ObjectMgr.GetObjectToRead(projectHandle, objectGuid);
        }

        /// <summary>
        /// Whether the object is a master of that kind
        /// </summary>
        public static bool CheckDeviceIdentification(IMetaObject metaObject, DeviceIdentifire identifire)
        {
            // A null meta object or one not holding a device gives false.
            IDeviceObject device = metaObject?.Object as IDeviceObject;
            if (device == null)
            {
                return false;
            }
            int type = device.DeviceIdentification.Type;
            // Only the type is compared, never the id; the EtherNet/IP case accepts either of two
            // scanner types.
            switch (identifire)
            {
                case DeviceIdentifire.EtherCAT:
                    return type == GMProgrammerDefine.ETHERCATMASTERTYPE;
                case DeviceIdentifire.EtherNetIP:
                    return type == GMProgrammerDefine.ETHERNETIPSCANNERTYPE || type == GMProgrammerDefine.GENERICETHERNETIPSCANNERTYPE;
            }
            // Any enum value outside the handled cases is false.
            return false;
        }

        /// <summary>
        /// Whether the device is the GMPRG controller, or (GMPRG_OffLine) its unit configuration
        /// </summary>
        public static bool CheckDeviceIdentification(IDeviceObject device, SpecifiedObject specifiedObject)
        {
            if (device == null)
            {
                return false;
            }
            switch (specifiedObject)
            {
                case SpecifiedObject.GMPRG:
                    // The online controller needs the soft-motion type and an id that begins with
                    // the vendor prefix, so several controller ids match.
                    return device.DeviceIdentification.Type == GMProgrammerDefine.SOFTMOTIONDEVICETYPE &&
                        device.DeviceIdentification.Id.StartsWith(GMProgrammerDefine.LORVOLINVENDERID);
                case SpecifiedObject.GMPRG_OffLine:
                    // The offline case needs the unit type and an exact id match.
                    return device.DeviceIdentification.Type == GMProgrammerDefine.UNITDEVICETYPE &&
                        device.DeviceIdentification.Id == GMProgrammerDefine.UNITCONFIGURATIONID;
            }
            return false;
        }

        /// <summary>
        /// Whether the EtherCAT master still takes a device: fewer plugged slaves than the
        /// project's controller allows
        /// </summary>
        public static bool EnableEtherCatDeviceCommand(IMetaObject master)
        {
            // A controller missing from the limits table gives false. U3R's id, for example, is in
            // DEVICETYPES but not in ETHERCATSLAVELIMITS, so the command stays disabled for it.
            IDeviceObject controller = GetProjectDevice()?.Object as IDeviceObject;
            int limit;
            if (controller == null || !ETHERCATSLAVELIMITS.TryGetValue(controller.DeviceIdentification.Id, out limit))
            {
                return false;
            }
            // Only slot sub-objects that hold a device count; empty slots and other sub-objects
            // are ignored.
            int plugged = master.SubObjectGuids
                .Select(guid => GetMetaObject(master.ProjectHandle, guid)?.Object as ISlotDeviceObject)
                .Count(slot => slot != null && slot.HasDevice);
            // For example, with a limit of 4, three plugged slots give true and four give false.
            return plugged < limit;
        }
    }
}
