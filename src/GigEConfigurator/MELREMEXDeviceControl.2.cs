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
    public class MELREMEXDeviceControl : UserControl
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

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbl_adapter = new System.Windows.Forms.Label();
            this.txt_Adapter = new System.Windows.Forms.TextBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.buttonTestConnection = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.buttonDiscoverPacketSize = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.checkBoxIpLLA = new System.Windows.Forms.CheckBox();
            this.checkBoxIpDHCP = new System.Windows.Forms.CheckBox();
            this.checkBoxIpPersistent = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.buttonCopyFromCurrent = new System.Windows.Forms.Button();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label16 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label17 = new System.Windows.Forms.Label();
            this.buttonSetPersistentIpAddress = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonAutoForceIP = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.buttonSetCurrentIpAddress = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.textBoxCameraXmlUrl2 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textBoxCameraXmlUrl1 = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.textBoxCameraUserDefinedName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxCameraGigEVersion = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBoxCameraFirmware = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxCameraResolution = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxCameraSensor = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxCameraMacAddress = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxCameraVendor = new System.Windows.Forms.TextBox();
            this.textBoxCameraModel = new System.Windows.Forms.TextBox();
            this.textBoxCameraSerialNumber = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.AutoSize = true;
            this.groupBox1.Controls.Add(this.lbl_adapter);
            this.groupBox1.Controls.Add(this.txt_Adapter);
            this.groupBox1.Controls.Add(this.groupBox6);
            this.groupBox1.Controls.Add(this.groupBox5);
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.textBoxCameraXmlUrl2);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.textBoxCameraXmlUrl1);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.textBoxCameraUserDefinedName);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBoxCameraGigEVersion);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.textBoxCameraFirmware);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.textBoxCameraResolution);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.textBoxCameraSensor);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.textBoxCameraMacAddress);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.textBoxCameraVendor);
            this.groupBox1.Controls.Add(this.textBoxCameraModel);
            this.groupBox1.Controls.Add(this.textBoxCameraSerialNumber);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(519, 606);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Camera Information";
            // 
            // lbl_adapter
            // 
            this.lbl_adapter.AutoSize = true;
            this.lbl_adapter.Location = new System.Drawing.Point(9, 284);
            this.lbl_adapter.Name = "lbl_adapter";
            this.lbl_adapter.Size = new System.Drawing.Size(90, 13);
            this.lbl_adapter.TabIndex = 52;
            this.lbl_adapter.Text = "Network Adapter:";
            // 
            // txt_Adapter
            // 
            this.txt_Adapter.Location = new System.Drawing.Point(112, 281);
            this.txt_Adapter.Name = "txt_Adapter";
            this.txt_Adapter.ReadOnly = true;
            this.txt_Adapter.Size = new System.Drawing.Size(377, 20);
            this.txt_Adapter.TabIndex = 51;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.buttonTestConnection);
            this.groupBox6.Location = new System.Drawing.Point(378, 515);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(109, 71);
            this.groupBox6.TabIndex = 50;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Connection Test";
            // 
            // buttonTestConnection
            // 
            this.buttonTestConnection.Location = new System.Drawing.Point(19, 18);
            this.buttonTestConnection.Name = "buttonTestConnection";
            this.buttonTestConnection.Size = new System.Drawing.Size(75, 36);
            this.buttonTestConnection.TabIndex = 0;
            this.buttonTestConnection.Text = "Test Camera Connection";
            this.buttonTestConnection.UseVisualStyleBackColor = true;
            this.buttonTestConnection.Click += new System.EventHandler(this.buttonTestConnection_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.buttonDiscoverPacketSize);
            this.groupBox5.Location = new System.Drawing.Point(216, 515);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(152, 72);
            this.groupBox5.TabIndex = 49;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Packet Size Discovery";
            // 
            // buttonDiscoverPacketSize
            // 
            this.buttonDiscoverPacketSize.Location = new System.Drawing.Point(8, 16);
            this.buttonDiscoverPacketSize.Name = "buttonDiscoverPacketSize";
            this.buttonDiscoverPacketSize.Size = new System.Drawing.Size(138, 40);
            this.buttonDiscoverPacketSize.TabIndex = 10;
            this.buttonDiscoverPacketSize.Text = "Discover Maximum Packet Size";
            this.buttonDiscoverPacketSize.UseVisualStyleBackColor = true;
            this.buttonDiscoverPacketSize.Click += new System.EventHandler(this.buttonDiscoverPacketSize_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.checkBoxIpLLA);
            this.groupBox4.Controls.Add(this.checkBoxIpDHCP);
            this.groupBox4.Controls.Add(this.checkBoxIpPersistent);
            this.groupBox4.Location = new System.Drawing.Point(8, 515);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(200, 72);
            this.groupBox4.TabIndex = 48;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "IP Address Assignment Configuration";
            // 
            // checkBoxIpLLA
            // 
            this.checkBoxIpLLA.AutoSize = true;
            this.checkBoxIpLLA.Enabled = false;
            this.checkBoxIpLLA.Location = new System.Drawing.Point(8, 16);
            this.checkBoxIpLLA.Name = "checkBoxIpLLA";
            this.checkBoxIpLLA.Size = new System.Drawing.Size(45, 17);
            this.checkBoxIpLLA.TabIndex = 33;
            this.checkBoxIpLLA.Text = "LLA";
            this.checkBoxIpLLA.UseVisualStyleBackColor = true;
            this.checkBoxIpLLA.CheckedChanged += new System.EventHandler(this.checkBoxIpLLA_CheckedChanged);
            // 
            // checkBoxIpDHCP
            // 
            this.checkBoxIpDHCP.AutoSize = true;
            this.checkBoxIpDHCP.Location = new System.Drawing.Point(8, 32);
            this.checkBoxIpDHCP.Name = "checkBoxIpDHCP";
            this.checkBoxIpDHCP.Size = new System.Drawing.Size(56, 17);
            this.checkBoxIpDHCP.TabIndex = 35;
            this.checkBoxIpDHCP.Text = "DHCP";
            this.checkBoxIpDHCP.UseVisualStyleBackColor = true;
            this.checkBoxIpDHCP.CheckedChanged += new System.EventHandler(this.checkBoxIpDHCP_CheckedChanged);
            // 
            // checkBoxIpPersistent
            // 
            this.checkBoxIpPersistent.AutoSize = true;
            this.checkBoxIpPersistent.Location = new System.Drawing.Point(8, 48);
            this.checkBoxIpPersistent.Name = "checkBoxIpPersistent";
            this.checkBoxIpPersistent.Size = new System.Drawing.Size(85, 17);
            this.checkBoxIpPersistent.TabIndex = 36;
            this.checkBoxIpPersistent.Text = "Persistent IP";
            this.checkBoxIpPersistent.UseVisualStyleBackColor = true;
            this.checkBoxIpPersistent.CheckedChanged += new System.EventHandler(this.checkBoxIpPersistent_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.panel6);
            this.groupBox3.Controls.Add(this.buttonCopyFromCurrent);
            this.groupBox3.Controls.Add(this.panel5);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.panel4);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.buttonSetPersistentIpAddress);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Location = new System.Drawing.Point(8, 411);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(480, 100);
            this.groupBox3.TabIndex = 47;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Persistent IP Configuration";
            // 
            // panel6
            // 
            this.panel6.Location = new System.Drawing.Point(96, 69);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(216, 25);
            this.panel6.TabIndex = 2;
            // 
            // buttonCopyFromCurrent
            // 
            this.buttonCopyFromCurrent.Location = new System.Drawing.Point(336, 20);
            this.buttonCopyFromCurrent.Name = "buttonCopyFromCurrent";
            this.buttonCopyFromCurrent.Size = new System.Drawing.Size(138, 23);
            this.buttonCopyFromCurrent.TabIndex = 3;
            this.buttonCopyFromCurrent.Text = "Copy from current";
            this.buttonCopyFromCurrent.UseVisualStyleBackColor = true;
            this.buttonCopyFromCurrent.Click += new System.EventHandler(this.buttonCopyFromCurrent_Click);
            // 
            // panel5
            // 
            this.panel5.Location = new System.Drawing.Point(96, 43);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(216, 25);
            this.panel5.TabIndex = 1;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(8, 24);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(61, 13);
            this.label16.TabIndex = 14;
            this.label16.Text = "IP Address:";
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(96, 17);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(216, 25);
            this.panel4.TabIndex = 0;
            this.panel4.Leave += new System.EventHandler(this.panel4_Leave);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(8, 48);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(73, 13);
            this.label17.TabIndex = 16;
            this.label17.Text = "Subnet Mask:";
            // 
            // buttonSetPersistentIpAddress
            // 
            this.buttonSetPersistentIpAddress.Location = new System.Drawing.Point(336, 45);
            this.buttonSetPersistentIpAddress.Name = "buttonSetPersistentIpAddress";
            this.buttonSetPersistentIpAddress.Size = new System.Drawing.Size(138, 23);
            this.buttonSetPersistentIpAddress.TabIndex = 4;
            this.buttonSetPersistentIpAddress.Text = "Set IP Address / Subnet";
            this.buttonSetPersistentIpAddress.UseVisualStyleBackColor = true;
            this.buttonSetPersistentIpAddress.Click += new System.EventHandler(this.buttonSetPersistentIpAddress_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(8, 72);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(89, 13);
            this.label18.TabIndex = 38;
            this.label18.Text = "Default Gateway:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.panel3);
            this.groupBox2.Controls.Add(this.panel2);
            this.groupBox2.Controls.Add(this.panel1);
            this.groupBox2.Controls.Add(this.buttonAutoForceIP);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.buttonSetCurrentIpAddress);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Location = new System.Drawing.Point(8, 307);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(480, 100);
            this.groupBox2.TabIndex = 46;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Current IP Configuration";
            // 
            // panel3
            // 
            this.panel3.Location = new System.Drawing.Point(96, 69);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(216, 25);
            this.panel3.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(96, 43);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(216, 25);
            this.panel2.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(96, 17);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(216, 25);
            this.panel1.TabIndex = 0;
            this.panel1.Leave += new System.EventHandler(this.panel1_Leave);
            // 
            // buttonAutoForceIP
            // 
            this.buttonAutoForceIP.Location = new System.Drawing.Point(336, 20);
            this.buttonAutoForceIP.Name = "buttonAutoForceIP";
            this.buttonAutoForceIP.Size = new System.Drawing.Size(138, 23);
            this.buttonAutoForceIP.TabIndex = 3;
            this.buttonAutoForceIP.Text = "Automatically Force IP";
            this.buttonAutoForceIP.UseVisualStyleBackColor = true;
            this.buttonAutoForceIP.Click += new System.EventHandler(this.buttonAutoForceIP_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 24);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(61, 13);
            this.label7.TabIndex = 14;
            this.label7.Text = "IP Address:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 48);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(73, 13);
            this.label8.TabIndex = 16;
            this.label8.Text = "Subnet Mask:";
            // 
            // buttonSetCurrentIpAddress
            // 
            this.buttonSetCurrentIpAddress.Location = new System.Drawing.Point(336, 45);
            this.buttonSetCurrentIpAddress.Name = "buttonSetCurrentIpAddress";
            this.buttonSetCurrentIpAddress.Size = new System.Drawing.Size(138, 23);
            this.buttonSetCurrentIpAddress.TabIndex = 4;
            this.buttonSetCurrentIpAddress.Text = "Set IP Address / Subnet";
            this.buttonSetCurrentIpAddress.UseVisualStyleBackColor = true;
            this.buttonSetCurrentIpAddress.Click += new System.EventHandler(this.buttonSetIpAddress_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(8, 72);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(89, 13);
            this.label9.TabIndex = 38;
            this.label9.Text = "Default Gateway:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(9, 235);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(66, 13);
            this.label15.TabIndex = 32;
            this.label15.Text = "XML URL 2:";
            // 
            // textBoxCameraXmlUrl2
            // 
            this.textBoxCameraXmlUrl2.Location = new System.Drawing.Point(112, 232);
            this.textBoxCameraXmlUrl2.Name = "textBoxCameraXmlUrl2";
            this.textBoxCameraXmlUrl2.ReadOnly = true;
            this.textBoxCameraXmlUrl2.Size = new System.Drawing.Size(377, 20);
            this.textBoxCameraXmlUrl2.TabIndex = 31;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(9, 211);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(66, 13);
            this.label14.TabIndex = 30;
            this.label14.Text = "XML URL 1:";
            // 
            // textBoxCameraXmlUrl1
            // 
            this.textBoxCameraXmlUrl1.Location = new System.Drawing.Point(112, 208);
            this.textBoxCameraXmlUrl1.Name = "textBoxCameraXmlUrl1";
            this.textBoxCameraXmlUrl1.ReadOnly = true;
            this.textBoxCameraXmlUrl1.Size = new System.Drawing.Size(377, 20);
            this.textBoxCameraXmlUrl1.TabIndex = 29;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(9, 187);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(103, 13);
            this.label13.TabIndex = 28;
            this.label13.Text = "User Defined Name:";
            // 
            // textBoxCameraUserDefinedName
            // 
            this.textBoxCameraUserDefinedName.Location = new System.Drawing.Point(112, 184);
            this.textBoxCameraUserDefinedName.Name = "textBoxCameraUserDefinedName";
            this.textBoxCameraUserDefinedName.ReadOnly = true;
            this.textBoxCameraUserDefinedName.Size = new System.Drawing.Size(377, 20);
            this.textBoxCameraUserDefinedName.TabIndex = 27;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 163);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 13);
            this.label2.TabIndex = 26;
            this.label2.Text = "GigE Version:";
            // 
            // textBoxCameraGigEVersion
            // 
            this.textBoxCameraGigEVersion.Location = new System.Drawing.Point(112, 160);
            this.textBoxCameraGigEVersion.Name = "textBoxCameraGigEVersion";
            this.textBoxCameraGigEVersion.ReadOnly = true;
            this.textBoxCameraGigEVersion.Size = new System.Drawing.Size(377, 20);
            this.textBoxCameraGigEVersion.TabIndex = 25;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(9, 139);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(52, 13);
            this.label12.TabIndex = 24;
            this.label12.Text = "Firmware:";
            // 
            // textBoxCameraFirmware
            // 
            this.textBoxCameraFirmware.Location = new System.Drawing.Point(112, 136);
            this.textBoxCameraFirmware.Name = "textBoxCameraFirmware";
            this.textBoxCameraFirmware.ReadOnly = true;
            this.textBoxCameraFirmware.Size = new System.Drawing.Size(377, 20);
            this.textBoxCameraFirmware.TabIndex = 23;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(9, 115);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(60, 13);
            this.label11.TabIndex = 22;
            this.label11.Text = "Resolution:";
            // 
            // textBoxCameraResolution
            // 
            this.textBoxCameraResolution.Location = new System.Drawing.Point(112, 112);
            this.textBoxCameraResolution.Name = "textBoxCameraResolution";
            this.textBoxCameraResolution.ReadOnly = true;
            this.textBoxCameraResolution.Size = new System.Drawing.Size(377, 20);
            this.textBoxCameraResolution.TabIndex = 21;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(9, 91);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(43, 13);
            this.label10.TabIndex = 20;
            this.label10.Text = "Sensor:";
            // 
            // textBoxCameraSensor
            // 
            this.textBoxCameraSensor.Location = new System.Drawing.Point(112, 88);
            this.textBoxCameraSensor.Name = "textBoxCameraSensor";
            this.textBoxCameraSensor.ReadOnly = true;
            this.textBoxCameraSensor.Size = new System.Drawing.Size(377, 20);
            this.textBoxCameraSensor.TabIndex = 19;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 259);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(74, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "MAC Address:";
            // 
            // textBoxCameraMacAddress
            // 
            this.textBoxCameraMacAddress.Location = new System.Drawing.Point(112, 256);
            this.textBoxCameraMacAddress.Name = "textBoxCameraMacAddress";
            this.textBoxCameraMacAddress.ReadOnly = true;
            this.textBoxCameraMacAddress.Size = new System.Drawing.Size(377, 20);
            this.textBoxCameraMacAddress.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 67);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Vendor:";
            // 
            // textBoxCameraVendor
            // 
            this.textBoxCameraVendor.Location = new System.Drawing.Point(112, 64);
            this.textBoxCameraVendor.Name = "textBoxCameraVendor";
            this.textBoxCameraVendor.ReadOnly = true;
            this.textBoxCameraVendor.Size = new System.Drawing.Size(377, 20);
            this.textBoxCameraVendor.TabIndex = 3;
            // 
            // textBoxCameraModel
            // 
            this.textBoxCameraModel.Location = new System.Drawing.Point(112, 40);
            this.textBoxCameraModel.Name = "textBoxCameraModel";
            this.textBoxCameraModel.ReadOnly = true;
            this.textBoxCameraModel.Size = new System.Drawing.Size(377, 20);
            this.textBoxCameraModel.TabIndex = 2;
            // 
            // textBoxCameraSerialNumber
            // 
            this.textBoxCameraSerialNumber.Location = new System.Drawing.Point(112, 16);
            this.textBoxCameraSerialNumber.Name = "textBoxCameraSerialNumber";
            this.textBoxCameraSerialNumber.ReadOnly = true;
            this.textBoxCameraSerialNumber.Size = new System.Drawing.Size(377, 20);
            this.textBoxCameraSerialNumber.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 43);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Model:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Serial Number:";
            // 
            // MELREMEXDeviceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.groupBox1);
            this.Name = "MELREMEXDeviceControl";
            this.Size = new System.Drawing.Size(522, 609);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxCameraMacAddress;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxCameraVendor;
        private System.Windows.Forms.TextBox textBoxCameraModel;
        private System.Windows.Forms.TextBox textBoxCameraSerialNumber;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox textBoxCameraXmlUrl1;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textBoxCameraUserDefinedName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxCameraGigEVersion;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox textBoxCameraFirmware;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxCameraResolution;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBoxCameraSensor;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox textBoxCameraXmlUrl2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox checkBoxIpLLA;
        private System.Windows.Forms.CheckBox checkBoxIpDHCP;
        private System.Windows.Forms.CheckBox checkBoxIpPersistent;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button buttonSetPersistentIpAddress;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button buttonSetCurrentIpAddress;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button buttonDiscoverPacketSize;
        private System.Windows.Forms.Button buttonAutoForceIP;
        private System.Windows.Forms.Button buttonCopyFromCurrent;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Button buttonTestConnection;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbl_adapter;
        private System.Windows.Forms.TextBox txt_Adapter;
    }
}
