/*
 * Lets the user pick the controller and the language for a new project: the repository's devices
 * of type SOFTMOTIONDEVICETYPE are listed, along with one entry for each implementation-object
 * factory the component manager creates; the first of each list is selected, and the two
 * properties unwrap the chosen entries.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.DeviceObject;
using _3S.CoDeSys.ImplementationObject;
using Lorvolin.GMProgrammer.GMCommon;
using Lorvolin.GMProgrammer.GMCommon.Properties;

namespace Lorvolin.GMProgrammer.GMObjectManagement
{
    /// <summary>
    /// New project: the controller and the programming language of MC_PRG
    /// </summary>
    public class WizardForm : Form
    {
        private readonly ListBox lstDevice = new ListBox { Name = "lstDevice", Dock = DockStyle.Fill };
        private readonly ComboBox cmbLanguage = new ComboBox { Name = "cmbLanguage", Dock = DockStyle.Bottom, DropDownStyle = ComboBoxStyle.DropDownList };

        public WizardForm()
        {
            Text = Resources.COMMON_PRODUCT_NAME;
            ClientSize = new Size(420, 300);
            StartPosition = FormStartPosition.CenterParent;
            // Only devices whose identification type equals SOFTMOTIONDEVICETYPE are offered;
            // every other repository device is left out.
            lstDevice.Items.AddRange(SystemInstances.DeviceRepository.GetAllDevices()
                .Where(device => device.DeviceIdentification.Type == GMProgrammerDefine.SOFTMOTIONDEVICETYPE)
                .Select(device => new DeviceDescriptionEntry(device)).ToArray());
            // Each factory is paired with the guid from its TypeGuid attribute, which the entry
            // keeps beside the factory.
            cmbLanguage.Items.AddRange(ComponentManager.Singleton.CreateInstances<IImplementationObjectFactory>()
                .Select(factory => new ImplObjectFactoryEntry(TypeGuidAttribute.FromObject(factory).Guid, factory)).ToArray());
            // An empty list keeps SelectedIndex at -1, so the matching property returns null.
            if (lstDevice.Items.Count > 0)
            {
                lstDevice.SelectedIndex = 0;
            }
            if (cmbLanguage.Items.Count > 0)
            {
                cmbLanguage.SelectedIndex = 0;
            }
            FormLayout.Build(this, Resources.WIZARD_DEVICE, lstDevice, Resources.WIZARD_LANGUAGE, cmbLanguage);
        }

        /// <summary>
        /// The chosen controller, or null
        /// </summary>
        public IDeviceDescription DeviceDescription
        {
            // The as-cast with the null-conditional gives null when nothing is selected instead of
            // throwing.
            get { return (lstDevice.SelectedItem as DeviceDescriptionEntry)?.DeviceDescription; }
        }

        /// <summary>
        /// The chosen language's factory, or null
        /// </summary>
        public IImplementationObjectFactory ImplementationObjectFactory
        {
            get { return (cmbLanguage.SelectedItem as ImplObjectFactoryEntry)?.Factory; }
        }
    }
}
