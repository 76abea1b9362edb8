using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FlyCapture2Managed;
using System.Net;
using System.Threading;

using System.Net.NetworkInformation;
using System.Management;

namespace GigEConfigurator
{
    /// <summary>
    /// User control that shows one camera's identity, its current and persistent IP settings and
    /// its IP assignment flags, and finds the host adapter on the camera's subnet. Between actions
    /// m_camera is kept disconnected; each handler connects with m_guid, does its work and
    /// disconnects in a finally block.
    /// </summary>
    public partial class MELREMEXDeviceControl : UserControl
    {
        /// <summary>
        /// GVCP register offsets, read and written only through ReadGVCPRegister and
        /// WriteGVCPRegister on m_camera.
        /// </summary>
        private const uint GEV_IP_CONFIGURATION = 0x0014;
        private const uint GEV_PERSISTENT_IP_ADDR = 0x064C;
        private const uint GEV_PERSISTENT_SUBNET_MASK = 0x065C;
        private const uint GEV_PERSISTENT_DEFAULT_GATEWAY = 0x066C;

        /// <summary>
        /// Single-bit flags inside the GEV_IP_CONFIGURATION register. Each checkbox tests or
        /// changes one bit and leaves the other bits as they are.
        /// </summary>
        private const uint GEV_CURRENT_IP_CONFIGURATION_PERSISTENT = 0x1;
        private const uint GEV_CURRENT_IP_CONFIGURATION_DHCP = 0x2;
        private const uint GEV_CURRENT_IP_CONFIGURATION_LLA = 0x4;

        /// <summary>
        /// Filled by PopulateCameraData for good and bad cameras alike, so forcing a current IP by
        /// MAC works even when no connection could be made.
        /// </summary>
        private System.Net.NetworkInformation.PhysicalAddress m_macAddress;
        private ManagedGigECamera m_camera;
        private ManagedMELREMEXGuid m_guid;
        private bool m_isBad;
        /// <summary>
        /// While this is true, the panel Leave handlers return at once and do not default the
        /// subnet masks.
        /// </summary>
        private bool m_initializing = true;
        /// <summary>
        /// While this is true, the DHCP and Persistent checkbox handlers skip their register
        /// writes, so setting Checked from camera data does not write it back.
        /// </summary>
        private bool m_populatingCameras;

        private IPAddressControl currentIPAddressControl;
        private IPAddressControl currentSubnetControl;
        private IPAddressControl currentGatewayControl;

        private IPAddressControl persistentIPAddressControl;
        private IPAddressControl persistentSubnetControl;
        private IPAddressControl persistentGatewayControl;

        /// <summary>
        /// Raised with no null check, so the owner must subscribe before the user can press either
        /// Set current IP or Automatically Force IP.
        /// </summary>
        public event EventHandler RefreshRequired;

        #region MELREMEXDeviceControl
        /// <summary>
        /// Designer path. The IP controls exist, but no camera is bound.
        /// </summary>
        public MELREMEXDeviceControl()
        {
            m_initializing = true;
            // This call is required by the Windows Form Designer.
            InitializeComponent();         
            populateIPControls();
            m_initializing = false;
        }

        /// <summary>
        /// m_isBad is set before the controls are built, and SetCamera runs while m_initializing is
        /// still true.
        /// </summary>
        public MELREMEXDeviceControl( uint serialNumber, bool isBad )
        {
            m_initializing = true;
            m_isBad = isBad;
            InitializeComponent();     
            populateIPControls();
            SetCamera( serialNumber, isBad);
            m_initializing = false;          
        }
        #endregion

        #region SetAdapter
        /// <summary>
        /// Shows the first adapter whose subnet holds the camera's current IP. This must run after
        /// the camera data has been populated, because it reads that IP back from
        /// currentIPAddressControl.
        /// </summary>
        internal void SetAdapter(NetworkInterface[] adapters)
        {
            string adapterName = "";
            try
            {
                // Any exception here or in the loop ends the whole search and leaves the adapter
                // box empty. That includes a blank camera IP, an unparsable adapter address, or
                // mismatched address lengths.
                IPAddress address2 = IPAddress.Parse(currentIPAddressControl.IPAddressInString);
                for (int i = 0; i < adapters.Length; i++)
                {
                    IPAddress address = null;
                    IPAddress subnetMask = null;
                    string MAC = adapters[i].GetPhysicalAddress().ToString();
                    // Adapters with no matching WMI configuration object are skipped.
                    ManagementObject AdapterMObj = NetworkInterfaceControl.GetMatchingNetworkConfigMObj(MAC);
                    if (AdapterMObj != null)
                    {
                        // An adapter that is up is read from WMI, and one that is down is read
                        // through netsh. Any other status leaves address null, so the adapter is
                        // skipped.
                        if (adapters[i].OperationalStatus == OperationalStatus.Up)
                        {
                            string[] ipAddress = (string[])AdapterMObj["IPAddress"];
                            // Only the first entry of the WMI IPAddress and IPSubnet arrays is
                            // used.
                            string ipAddr = (ipAddress != null) ? ipAddress[0].ToString() : "Unknown";
                            address = IPAddress.Parse(ipAddr);

                            string[] subNetMask = (string[])AdapterMObj["IPSubnet"];
                            string subName = (subNetMask != null) ? subNetMask[0].ToString() : "Unknown";
                            subnetMask = IPAddress.Parse(subName);
                        }
                        else if (adapters[i].OperationalStatus == OperationalStatus.Down)
                        {
                            NetworkInterfaceControl.GetIpAddressUsingNetsh(adapters[i], out address, out subnetMask);
                        }
                        // The adapter's own mask is applied to both addresses.
                        if (address != null && subnetMask != null && IsInSameSubnet(address2, address, subnetMask))
                        {
                            adapterName = adapters[i].Name;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                
                
            }
            txt_Adapter.Text = adapterName;
            ToolTip TP = new ToolTip();
            TP.SetToolTip(lbl_adapter, "Network Adapter that camera is connected to");
        }
        #endregion

        #region IsInSameSubnet
        private bool IsInSameSubnet(IPAddress address2,IPAddress address, IPAddress subnetMask)
        {
            IPAddress network1 = GetNetworkAddress(address, subnetMask);
            IPAddress network2 = GetNetworkAddress(address2, subnetMask);

            return network1.Equals(network2);
        }
        #endregion

        #region GetNetworkAddress
        private IPAddress GetNetworkAddress(IPAddress address, IPAddress subnetMask)
        {
            byte[] ipAdressBytes = address.GetAddressBytes();
            byte[] subnetMaskBytes = subnetMask.GetAddressBytes();

            // An IPv4 address has 4 bytes and an IPv6 address has 16, so mixing the two families
            // throws here.
            if (ipAdressBytes.Length != subnetMaskBytes.Length)
                throw new ArgumentException("Lengths of IP address and subnet mask do not match.");

            byte[] broadcastAddress = new byte[ipAdressBytes.Length];
            for (int i = 0; i < broadcastAddress.Length; i++)
            {
                broadcastAddress[i] = (byte)(ipAdressBytes[i] & subnetMaskBytes[i]);
            }
            return new IPAddress(broadcastAddress);
        }
        #endregion

        #region populateIPControls
        /// <summary>
        /// Must run after InitializeComponent, because it adds the controls to panel1 through
        /// panel6. The panel Leave handlers read these controls.
        /// </summary>
        private void populateIPControls()
        {
            // create new IP Address controls
            currentIPAddressControl = new IPAddressControl();
            currentGatewayControl = new IPAddressControl();
            currentSubnetControl = new IPAddressControl();

            persistentGatewayControl = new IPAddressControl();
            persistentIPAddressControl = new IPAddressControl();
            persistentSubnetControl = new IPAddressControl();

            // add controls to appropriate panels
            panel1.Controls.Add(currentIPAddressControl);
            panel2.Controls.Add(currentSubnetControl);
            panel3.Controls.Add(currentGatewayControl);
            panel4.Controls.Add(persistentIPAddressControl);
            panel5.Controls.Add(persistentSubnetControl);
            panel6.Controls.Add(persistentGatewayControl);
        }
        #endregion

        #region DisableControls
        // disable controls if any errors occur
        // and flag that the selected device is bad
        public void DisableControls(bool IsBad)
        {
            try
            {
                // A bad camera keeps Set current IP and Automatically Force IP enabled. Both act
                // by MAC or across all cameras and never use m_camera.
                if (!IsBad)
                {
                    buttonSetCurrentIpAddress.Enabled = false;
                    buttonAutoForceIP.Enabled = false;
                }

                buttonDiscoverPacketSize.Enabled = false;
                buttonSetPersistentIpAddress.Enabled = false;
                buttonTestConnection.Enabled = false;

                checkBoxIpDHCP.Enabled = false;
                checkBoxIpLLA.Enabled = false;
                checkBoxIpPersistent.Enabled = false;
                
                // buttonTestConnection_Click reads this flag to decide whether to re-enable its
                // button.
                m_isBad = true;
            }
            catch( Exception ) { /* Ignore */ }
        }
        #endregion

        #region EnableControls
        // enable all controls
        // and flag that the selected device is good
        public void EnableControls()
        {
            try
            {
                buttonAutoForceIP.Enabled = true;
                buttonSetCurrentIpAddress.Enabled = true;

                buttonDiscoverPacketSize.Enabled = true;
                buttonSetPersistentIpAddress.Enabled = true;
                buttonTestConnection.Enabled = true;

                checkBoxIpDHCP.Enabled = true;
                checkBoxIpLLA.Enabled = true;
                checkBoxIpPersistent.Enabled = true;

                m_isBad = false;
            }
            catch (Exception) { /* Ignore */ }
        }
        #endregion

        #region SetCamera
        /// <summary>
        /// Binds the control to the camera with this serial number. A bad camera is only looked up
        /// through discovery and is never connected. A good camera is connected, read, and then
        /// left disconnected.
        /// </summary>
        public void SetCamera( uint serialNumber, bool isBad )
        {
            if( isBad == true )
            {
                PopulateBadCameraData( serialNumber );
                return;
            }

            try
            {
                // Releases any previous connection before m_guid and m_camera are replaced.
                if( m_camera != null )
                {
                    if( m_camera.IsConnected() == true )
                    {
                        try
                        {
                            m_camera.Disconnect();
                        }
                        catch( Exception ) { /* Ignore */ }
                    }
                }

                ManagedBusManager busMgr = new ManagedBusManager();
                m_guid = busMgr.GetCameraFromSerialNumber( serialNumber );

                m_camera = new ManagedGigECamera();
                m_camera.Connect( m_guid );


                FC2Config camConfig = new FC2Config();
                // Read, modify, write: the other configuration fields keep the camera's values.
                // The timeouts are set before PopulateGoodCameraData so that its register reads
                // already use them.
                camConfig = m_camera.GetConfiguration();
                camConfig.registerTimeout = 100000;
                camConfig.registerTimeoutRetries = 3;
                m_camera.SetConfiguration(camConfig);

                PopulateGoodCameraData();
            }
            catch( Exception )
            {
                // put the camera into a bad state
                m_camera = null;
            }
            finally
            {
                // Runs on success as well, so the stored m_camera is left disconnected. After a
                // failure m_camera is null and the handlers have no camera to reconnect.
                if( m_camera != null )
                {
                    if( m_camera.IsConnected() == true )
                    {
                        try
                        {
                            m_camera.Disconnect();
                        }
                        catch( Exception ) { /* Ignore */ }
                    }
                }
            }
        }
        #endregion

        #region PopulateBadCameraData
        /// <summary>
        /// Fills the fields from discovery data only. If no discovered camera has this serial
        /// number, every field keeps its previous contents.
        /// </summary>
        private void PopulateBadCameraData( uint serialNumber )
        {
            m_populatingCameras = true;

            ManagedBusManager busMgr = new ManagedBusManager();

            CameraInfo[] cams = ManagedBusManager.DiscoverGigECameras();

            // find the camera object for this device

            foreach( CameraInfo cam in cams )
            {
                if( cam.serialNumber == serialNumber )
                {
                    // Register value 0 is passed, so all three assignment flags read as clear.
                    PopulateCameraData( true, cam, 0);
                    break;
                }
            }

            m_populatingCameras = false;
        }
        #endregion

        #region PopulateGoodCameraData
        private void PopulateGoodCameraData()
        {
            m_populatingCameras = true;
            CameraInfo camInfo = new CameraInfo();

            try
            {
                camInfo = m_camera.GetCameraInfo();
            }
            catch( FC2Exception e )
            {
                MessageBox.Show(
                    String.Format( "There was an error reading the camera information. Error: {0}", e.Message ),
                    "Error reading camera information",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand );
                return;
            }


            // Needs the connection that SetCamera opened. This read is not wrapped, so a failure
            // reaches SetCamera's catch block.
            uint ipConfigurationReg = m_camera.ReadGVCPRegister(GEV_IP_CONFIGURATION);
               
            PopulateCameraData( false, camInfo, ipConfigurationReg );

            m_populatingCameras = false;
        }
        #endregion

        #region PopulateCameraData
        /// <summary>
        /// With isBad set, m_camera is not touched, the firmware and GigE version fields are blank,
        /// and the persistent fields show IPAddress.None.
        /// </summary>
        private void PopulateCameraData( bool isBad, CameraInfo camInfo, uint ipConfigurationReg )
        {
            textBoxCameraSerialNumber.Text = camInfo.serialNumber.ToString();
            textBoxCameraModel.Text = camInfo.modelName;
            textBoxCameraVendor.Text = camInfo.vendorName;
            textBoxCameraSensor.Text = camInfo.sensorInfo;
            textBoxCameraResolution.Text = camInfo.sensorResolution;
            // don't populate the firmware info for a bad camera
            textBoxCameraFirmware.Text = isBad ? String.Empty : 
                                                    camInfo.firmwareVersion + " " +
                                                    "Built: " + camInfo.firmwareBuildTime;

            textBoxCameraGigEVersion.Text = isBad ? String.Empty : 
                                                    camInfo.gigEMajorVersion.ToString() + "." + 
                                                    camInfo.gigEMinorVersion.ToString();
            textBoxCameraUserDefinedName.Text = camInfo.userDefinedName;
            textBoxCameraXmlUrl1.Text = camInfo.xmlURL1;
            textBoxCameraXmlUrl2.Text = camInfo.xmlURL2;
            // PhysicalAddress.ToString gives 12 hex digits with no separators. Example:
            // "0123456789AB" becomes "01:23:45:67:89:AB". A shorter string throws from Substring.
            textBoxCameraMacAddress.Text = 
                String.Format(
                    "{0}:{1}:{2}:{3}:{4}:{5}",
                    camInfo.macAddress.ToString().Substring( 0, 2 ),
                    camInfo.macAddress.ToString().Substring( 2, 2 ),
                    camInfo.macAddress.ToString().Substring( 4, 2 ),
                    camInfo.macAddress.ToString().Substring( 6, 2 ),
                    camInfo.macAddress.ToString().Substring( 8, 2 ),
                    camInfo.macAddress.ToString().Substring( 10, 2 ) 
                    );

            // The current IP values come from CameraInfo for both good and bad cameras.
            currentIPAddressControl.IPAddressInByte = camInfo.ipAddress;
            currentSubnetControl.IPAddressInByte = camInfo.subnetMask;
            currentGatewayControl.IPAddressInByte = camInfo.defaultGateway;

            if (!isBad)
            {
                try
                {
                    uint persistIpValue = m_camera.ReadGVCPRegister( GEV_PERSISTENT_IP_ADDR );
                    // The register holds the first octet in its top byte. Parse reads a lone
                    // decimal number as the whole 32-bit address. Example: 0xC0A80101 = 3232235777
                    // gives 192.168.1.1.
                    IPAddress persistIP = IPAddress.Parse(persistIpValue.ToString());
                    persistentIPAddressControl.IPAddressInByte = persistIP;

                    uint persistSubValue = m_camera.ReadGVCPRegister( GEV_PERSISTENT_SUBNET_MASK );
                    IPAddress persistsubnetip = IPAddress.Parse(persistSubValue.ToString());
                    persistentSubnetControl.IPAddressInByte = persistsubnetip;

                    IPAddress persistDef = IPAddress.Parse(m_camera.ReadGVCPRegister(GEV_PERSISTENT_DEFAULT_GATEWAY).ToString());
                    persistentGatewayControl.IPAddressInByte = persistDef;
                }
                catch (Exception)
                {
                    MessageBox.Show(
                        String.Format("There was an error reading the persistent IP configuration."),
                        "Error reading persistent IP configuration",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);

                    // IPAddress.None is 255.255.255.255. It stands in for a value that could not
                    // be read.
                    persistentGatewayControl.IPAddressInString = IPAddress.None.ToString();
                    persistentIPAddressControl.IPAddressInString = IPAddress.None.ToString();
                    persistentSubnetControl.IPAddressInString = IPAddress.None.ToString();
                }
            }
            else
            {
                persistentGatewayControl.IPAddressInString = IPAddress.None.ToString();
                persistentIPAddressControl.IPAddressInString = IPAddress.None.ToString();
                persistentSubnetControl.IPAddressInString = IPAddress.None.ToString();
            }

            // Any change to the LLA box makes its handler set it back to checked. So it ends up
            // checked whatever bit 0x4 holds. Example: register 0x6 leaves DHCP checked and
            // Persistent unchecked.
            checkBoxIpLLA.Checked = (ipConfigurationReg & GEV_CURRENT_IP_CONFIGURATION_LLA) == 0 ? false : true;
            checkBoxIpDHCP.Checked = (ipConfigurationReg & GEV_CURRENT_IP_CONFIGURATION_DHCP) == 0 ? false : true;
            checkBoxIpPersistent.Checked = (ipConfigurationReg & GEV_CURRENT_IP_CONFIGURATION_PERSISTENT) == 0 ? false : true;

            // Set current IP and Automatically Force IP are not changed here.
            checkBoxIpLLA.Enabled = (isBad == true) ? false : true;
            checkBoxIpDHCP.Enabled = (isBad == true) ? false : true;
            checkBoxIpPersistent.Enabled = (isBad == true) ? false : true;

            persistentGatewayControl.Enabled = (isBad == true) ? false : true;
            persistentIPAddressControl.Enabled = (isBad == true) ? false : true;
            persistentSubnetControl.Enabled = (isBad == true) ? false : true;
            buttonSetPersistentIpAddress.Enabled = (isBad == true) ? false : true;

            buttonDiscoverPacketSize.Enabled = (isBad == true) ? false : true;
            buttonTestConnection.Enabled = (isBad == true) ? false : true;

            m_macAddress = camInfo.macAddress;
        }
        #endregion

        #region buttonAutoForceIP_Click
        /// <summary>
        /// Changes every camera on the bus, not only the one shown.
        /// </summary>
        private void buttonAutoForceIP_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(
                "This will automatically set the IP configuration for all GigE cameras. Do you wish to continue?",
                "Confirm automatic IP configuration",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question );
            if( result == DialogResult.No )
            {
                return;
            }

            // show the wait dialog on a separate thread

            WaitDialog waitDlg = new WaitDialog();
            // The dialog runs on its own thread so it can keep showing while this UI thread is
            // blocked in the force call and the sleep.
            Thread waitThread = new Thread( new ThreadStart( waitDlg.ShowModeless ) );
            waitThread.Start();

            try
            {
                uint serialNumber;
                // When the serial box holds a number, that serial is passed. When the box is
                // empty, no serial is passed.
                if (UInt32.TryParse(textBoxCameraSerialNumber.Text, out serialNumber))
                {
                    ManagedBusManager.ForceAllIPAddressesAutomatically(serialNumber);
                }
                else
                {

                    ManagedBusManager.ForceAllIPAddressesAutomatically();
                }
            }
            catch( FC2Exception ex )
            {
                MessageBox.Show(
                    String.Format( "There was an error automatically setting the IP configuration to the camera. Error: {0}", ex.Message ),
                    "Error automatically setting IP configuration to camera",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand );
            }

            // give it some time for the cameras to reboot with the new configuration
            Thread.Sleep( 5000 );

            // close the wait dialog

            waitDlg.Exit = true;

            // Raised even after a failed force, so the owner rebuilds its view either way.
            RefreshRequired(this, new EventArgs());
        }
        #endregion

        #region buttonSetIpAddress_Click
        /// <summary>
        /// Applies the current IP fields immediately and does not change the persistent registers.
        /// </summary>
        private void buttonSetIpAddress_Click(object sender, EventArgs e)
        {
            String errorMessage = String.Empty;
            IPConfiguration newIPConfiguration;

            // Failure is signalled by a non-empty errorMessage, not by the returned value.
            newIPConfiguration = IPAddressValidator.ValidateIPConfig(currentIPAddressControl.IPAddressInString,
                                                                     currentSubnetControl.IPAddressInString,
                                                          currentGatewayControl.IPAddressInString,
                                                          ref errorMessage);

            if (errorMessage.Length > 0)
            {
                MessageBox.Show(
                    errorMessage,
                    "Invalid entry",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);

                return;
            }

            String dlgMessage =
                String.Format(
                    "Camera configuration settings\r\n" +
                    "IP address: {0}\r\n" +
                    "Subnet mask: {1}\r\n" +
                    "Default gateway: {2}.\r\n" +
                    "Do you want to proceed?",
                    newIPConfiguration.Address.ToString(),
                    newIPConfiguration.NetMask.ToString(),
                    newIPConfiguration.Gateway.ToString()
                    );

            DialogResult result = MessageBox.Show(
                dlgMessage,
                "Confirm current IP settings for camera",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
            if (result == DialogResult.No)
            {
                return;
            }

            try
            {
                // The camera is addressed by m_macAddress, so no connection to m_camera is opened.
                ManagedBusManager busMgr = new ManagedBusManager();

                // Force the new IP configuration onto the camera
                ManagedBusManager.ForceIPAddressToCamera( m_macAddress,
                                                         newIPConfiguration.Address,
                                                         newIPConfiguration.NetMask,
                                                         newIPConfiguration.Gateway);
            }
            catch( FC2Exception ex )
            {
                MessageBox.Show(
                    String.Format( "There was an error writing the current IP configuration to the camera. Error: {0}", ex.Message ),
                    "Error writing current IP configuration to camera",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand );
                return;
            }

            MessageBox.Show(
                "Camera configuration was set successfully.",
                "Success writing current IP configuration to camera",
                MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk );

            // Reached only on success, because every error path returns earlier.
            RefreshRequired(this, new EventArgs());
        }
        #endregion

        #region buttonCopyFromCurrent_Click
        /// <summary>
        /// Copies text only. Nothing reaches the camera until Set is pressed for the persistent
        /// settings.
        /// </summary>
        private void buttonCopyFromCurrent_Click(object sender, EventArgs e )
        {
            persistentIPAddressControl.IPAddressInString = currentIPAddressControl.IPAddressInString;
            persistentSubnetControl.IPAddressInString = currentSubnetControl.IPAddressInString;
            persistentGatewayControl.IPAddressInString = currentGatewayControl.IPAddressInString;
        }
        #endregion

        #region buttonSetPersistentIpAddress_Click
        /// <summary>
        /// Writes the persistent IP, mask and gateway registers. RefreshRequired is not raised,
        /// because the current values are not changed.
        /// </summary>
        private void buttonSetPersistentIpAddress_Click(object sender, EventArgs e)
        {
            String errorMessage = String.Empty;
            IPConfiguration newIPConfiguration;

            newIPConfiguration = IPAddressValidator.ValidateIPConfig(persistentIPAddressControl.IPAddressInString,
                                                                    persistentSubnetControl.IPAddressInString,
                                                                     persistentGatewayControl.IPAddressInString,
                                                                     ref errorMessage);

            if( errorMessage.Length > 0 )
            {
                MessageBox.Show(
                    errorMessage,
                    "Invalid entry",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand );

                return;
            }

            String dlgMessage =
                String.Format(
                    "Camera configuration settings\r\n" +
                    "IP address: {0}\r\n" +
                    "Subnet mask: {1}\r\n" +
                    "Default gateway: {2}.\r\n" +
                    "Do you want to proceed?",
                    newIPConfiguration.Address.ToString(),
                    newIPConfiguration.NetMask.ToString(),
                    newIPConfiguration.Gateway.ToString()
                    );

            DialogResult result = MessageBox.Show(
                dlgMessage,
                "Confirm persistent IP settings for camera",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question );
            if( result == DialogResult.No )
            {
                return;
            }

            // Lets the finally block disconnect before the method decides whether to show the
            // success message.
            bool sadPath = false;
            try
            {
                int IP = IPAddress.HostToNetworkOrder(BitConverter.ToInt32(newIPConfiguration.Address.GetAddressBytes(), 0));
                int Subnet = IPAddress.HostToNetworkOrder(BitConverter.ToInt32(newIPConfiguration.NetMask.GetAddressBytes(), 0));
                int Gateway = IPAddress.HostToNetworkOrder(BitConverter.ToInt32(newIPConfiguration.Gateway.GetAddressBytes(), 0));
                if (m_camera != null)
                {
                    if (m_camera.IsConnected() == false)
                    {
                        m_camera.Connect(m_guid);
                    }
                }
                // The three writes are separate. A failure partway through leaves the registers
                // already written in place.
                m_camera.WriteGVCPRegister(GEV_PERSISTENT_IP_ADDR, (uint)IP);
                m_camera.WriteGVCPRegister(GEV_PERSISTENT_SUBNET_MASK, (uint)Subnet);
                m_camera.WriteGVCPRegister(GEV_PERSISTENT_DEFAULT_GATEWAY, (uint)Gateway);

            }
            catch (FC2Exception ex)
            {
                MessageBox.Show(
                    String.Format("There was an error writing the persistent IP configuration to the camera. Error: {0}", ex.Message),
                    "Error writing persistent IP configuration to camera",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);

                sadPath = true;
            }
            finally
            {
                if (m_camera != null)
                {
                    if (m_camera.IsConnected() == true)
                    {
                        try
                        {
                            m_camera.Disconnect();
                        }
                        catch (Exception) { /* Ignore */ }
                    }
                }
            }

            if( sadPath )
            {
                return;
            }

            MessageBox.Show(
                "Camera configuration was set successfully.",
                "Success writing persistent IP configuration to camera",
                MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk );
        }
        #endregion

        #region checkBoxIpLLA_CheckedChanged
        /// <summary>
        /// Any change to the LLA box sets it back to checked, so bit 0x4 is never written from this
        /// control.
        /// </summary>
        private void checkBoxIpLLA_CheckedChanged(object sender, EventArgs e)
        {
            // kind of defeat the purpose of this checkbox
            checkBoxIpLLA.Checked = true;
        }
        #endregion

        #region checkBoxIpDHCP_CheckedChanged
        /// <summary>
        /// Sets or clears only the DHCP bit, by reading the register, changing the bit and writing
        /// it back. Example: 0x5 becomes 0x7 when checked, and 0x7 becomes 0x5 when unchecked.
        /// </summary>
        private void checkBoxIpDHCP_CheckedChanged(object sender, EventArgs e)
        {
            // we don't want to overwrite the right values when we're initially 
            // populating the data for a camera
            if( m_populatingCameras == false )
            {
                try
                {
                    if( m_camera != null )
                    {
                        if( m_camera.IsConnected() == false )
                        {
                            m_camera.Connect( m_guid );
                        }
                    }

                    uint ipConfigurationValue = m_camera.ReadGVCPRegister( GEV_IP_CONFIGURATION );
                    uint valueCopy = ipConfigurationValue;
                    if( checkBoxIpDHCP.Checked == true )
                    {
                        ipConfigurationValue |= GEV_CURRENT_IP_CONFIGURATION_DHCP;
                    }
                    else
                    {
                        ipConfigurationValue &= ~( GEV_CURRENT_IP_CONFIGURATION_DHCP ) 
                            & 0xFFFFFFFF;
                    }

                    // The write is skipped when the bit already matches the checkbox.
                    if (valueCopy != ipConfigurationValue)
                    {
                        m_camera.WriteGVCPRegister( GEV_IP_CONFIGURATION, ipConfigurationValue );
                    }
                }
                catch( FC2Exception ex )
                {
                    MessageBox.Show(
                        String.Format( "There was an error writing the IP configuration to the camera. Error: {0}", ex.Message ),
                        "Error writing IP configuration to camera",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand );
                }
                finally
                {
                    if( m_camera != null )
                    {
                        if( m_camera.IsConnected() == true )
                        {
                            try
                            {
                                m_camera.Disconnect();
                            }
                            catch( Exception ) { /* Ignore */ }
                        }
                    }
                }
            }
        }
        #endregion

        #region checkBoxIpPersistent_CheckedChanged
        /// <summary>
        /// Same read, modify, write as the DHCP handler, but for bit 0x1. Example: 0x4 becomes 0x5
        /// when checked.
        /// </summary>
        private void checkBoxIpPersistent_CheckedChanged(object sender, EventArgs e)
        {
            // make sure we aren't trying to initialize the state of these checkboxes
            // as we handle the data for a new camera
            if( m_populatingCameras == false )
            {
                try
                {
                    if( m_camera != null )
                    {
                        if( m_camera.IsConnected() == false )
                        {
                            m_camera.Connect( m_guid );
                        }
                    }

                    uint ipConfigurationValue = m_camera.ReadGVCPRegister( GEV_IP_CONFIGURATION );
                    uint valueCopy = ipConfigurationValue;
                    if( checkBoxIpPersistent.Checked == true )
                    {
                        ipConfigurationValue |= GEV_CURRENT_IP_CONFIGURATION_PERSISTENT;
                    }
                    else
                    {
                        ipConfigurationValue &= ~( GEV_CURRENT_IP_CONFIGURATION_PERSISTENT ) 
                            & 0xFFFFFFFF;
                    }

                    if (valueCopy != ipConfigurationValue)
                    {
                        m_camera.WriteGVCPRegister( GEV_IP_CONFIGURATION, ipConfigurationValue );
                    }
                }
                catch( FC2Exception ex )
                {
                    MessageBox.Show(
                        String.Format( "There was an error writing the IP configuration to the camera. Error: {0}", ex.Message ),
                        "Error writing IP configuration to camera",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand );
                }
                finally
                {
                    if( m_camera != null )
                    {
                        if( m_camera.IsConnected() == true )
                        {
                            try
                            {
                                m_camera.Disconnect();
                            }
                            catch( Exception ) { /* Ignore */ }
                        }
                    }
                }
            }
        }
        #endregion

        #region buttonDiscoverPacketSize_Click
        private void buttonDiscoverPacketSize_Click(object sender, EventArgs e)
        {
            try
            {
                if( m_camera != null )
                {
                    if( m_camera.IsConnected() == false )
                    {
                        m_camera.Connect( m_guid );
                    }
                }

                // Needs an open connection, which the block above makes if the camera is
                // disconnected.
                uint packetSize = m_camera.DiscoverGigEPacketSize();

                MessageBox.Show(
                    String.Format( "Maximum packet size discovered is {0}", packetSize ),
                    "Maximum packet size discovered",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk );
            }
            catch( FC2Exception error )
            {
                MessageBox.Show(
                    String.Format( "There was an error discovering the maximum packet size. Error: {0}", error.Message ),
                    "Error discovering maximum packet size",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand );
            }
            finally
            {
                if( m_camera != null )
                {
                    if( m_camera.IsConnected() == true )
                    {
                        try
                        {
                            m_camera.Disconnect();
                        }
                        catch( Exception ) { /* Ignore */ }
                    }
                }
            }
        }
        #endregion

        #region buttonTestConnection_Click
        private void buttonTestConnection_Click(object sender, EventArgs e)
        {
            // Disabled while the modal dialog is open, and re-enabled afterwards only if the
            // camera has not been marked bad.
            buttonTestConnection.Enabled = false;

            CameraConnectionTestDialog dlg = new CameraConnectionTestDialog();
            dlg.Guid = m_guid;
            // The dialog receives m_camera in its usual disconnected state, together with m_guid.
            dlg.Camera = m_camera;
            dlg.ShowDialog();

            if( m_isBad == false )
            {
                buttonTestConnection.Enabled = true;
            }

            buttonTestConnection.Focus();
        }
        #endregion

        #region panel1_Leave
        private void panel1_Leave(object sender, EventArgs e)
        {
            if( m_initializing == true )
                return;

            if (currentSubnetControl.IPAddressInString == "0.0.0.0")
            {
                currentSubnetControl.IPAddressInString = "255.255.0.0";
            }
        }
        #endregion

        #region panel4_Leave
        private void panel4_Leave(object sender, EventArgs e)
        {
            if( m_initializing == true )
                return;

            if (persistentSubnetControl.IPAddressInString == "0.0.0.0")
            {
                persistentSubnetControl.IPAddressInString = "255.255.0.0";
            }
        }
        #endregion
    }
}
