using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;
using FlyCapture2Managed;

namespace GigEConfigurator
{
    /// <summary>
    /// The main window: a tree of the host's adapters with the GigE cameras found on them, and a
    /// panel showing the selected camera in a MELREMEXDeviceControl.
    /// </summary>
    public class MainForm : Form
    {
        private TreeView treeViewCameras;
        private Panel panelCamera;
        private MELREMEXDeviceControl m_deviceControl;
        private uint m_serialNumber;

        public MainForm()
        {
            treeViewCameras = new TreeView();
            treeViewCameras.Name = "treeViewCameras";
            treeViewCameras.Dock = DockStyle.Left;
            treeViewCameras.Width = 260;
            treeViewCameras.HideSelection = false;
            treeViewCameras.AfterSelect += new TreeViewEventHandler(treeViewCameras_AfterSelect);
            panelCamera = new Panel();
            panelCamera.Name = "panelCamera";
            panelCamera.Dock = DockStyle.Fill;
            panelCamera.AutoScroll = true;
            Controls.Add(panelCamera);
            Controls.Add(treeViewCameras);
            ClientSize = new Size(860, 640);
            Text = "GigE Configurator";
            RefreshTree();
        }

        /// <summary>
        /// Rebuilds the tree: one node per host adapter but loopback, and each discovered camera
        /// under the adapter whose IPv4 address and mask hold the camera's address, else at the
        /// root.
        /// </summary>
        private void RefreshTree()
        {
            treeViewCameras.BeginUpdate();
            treeViewCameras.Nodes.Clear();
            Dictionary<NetworkInterfaceNode, NetworkInterface> adapterNodes = new Dictionary<NetworkInterfaceNode, NetworkInterface>();
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    continue;
                Guid guid;
                NetworkInterfaceNode adapterNode = new NetworkInterfaceNode();
                adapterNode.Text = adapter.Name;
                adapterNode.Guid = Guid.TryParse(adapter.Id, out guid) ? guid : Guid.Empty;
                treeViewCameras.Nodes.Add(adapterNode);
                adapterNodes.Add(adapterNode, adapter);
            }

            CameraInfo[] cameras = new CameraInfo[0];
            try
            {
                cameras = ManagedBusManager.DiscoverGigECameras();
            }
            catch (FC2Exception ex)
            {
                MessageBox.Show(
                    String.Format("There was an error discovering GigE cameras. Error: {0}", ex.Message),
                    "Error discovering cameras",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
            }

            foreach (CameraInfo camInfo in cameras)
            {
                MELREMEXDeviceNode cameraNode = new MELREMEXDeviceNode();
                cameraNode.Text = String.Format("{0} ({1})", camInfo.modelName, camInfo.serialNumber);
                cameraNode.Name = camInfo.serialNumber.ToString();
                cameraNode.SerialNumber = camInfo.serialNumber;
                cameraNode.CamInfo = camInfo;
                try
                {
                    new ManagedBusManager().GetCameraFromSerialNumber(camInfo.serialNumber);
                }
                catch (FC2Exception)
                {
                    cameraNode.IsBad = true;
                }

                TreeNodeCollection parent = treeViewCameras.Nodes;
                foreach (KeyValuePair<NetworkInterfaceNode, NetworkInterface> pair in adapterNodes)
                {
                    if (HoldsAddress(pair.Value, camInfo.ipAddress))
                    {
                        parent = pair.Key.Nodes;
                        break;
                    }
                }
                parent.Add(cameraNode);
            }
            treeViewCameras.ExpandAll();
            treeViewCameras.EndUpdate();
        }

        private static bool HoldsAddress(NetworkInterface adapter, IPAddress address)
        {
            foreach (UnicastIPAddressInformation unicast in adapter.GetIPProperties().UnicastAddresses)
            {
                if (unicast.Address.AddressFamily != AddressFamily.InterNetwork || unicast.IPv4Mask == null)
                    continue;
                byte[] host = unicast.Address.GetAddressBytes();
                byte[] mask = unicast.IPv4Mask.GetAddressBytes();
                byte[] camera = address.GetAddressBytes();
                bool same = camera.Length == host.Length;
                for (int i = 0; same && i < host.Length; i++)
                {
                    same = (host[i] & mask[i]) == (camera[i] & mask[i]);
                }
                if (same)
                    return true;
            }
            return false;
        }

        private void treeViewCameras_AfterSelect(object sender, TreeViewEventArgs e)
        {
            MELREMEXDeviceNode cameraNode = e.Node as MELREMEXDeviceNode;
            if (cameraNode == null)
                return;

            if (m_deviceControl != null)
            {
                panelCamera.Controls.Remove(m_deviceControl);
                m_deviceControl.Dispose();
            }
            m_serialNumber = cameraNode.SerialNumber;
            m_deviceControl = new MELREMEXDeviceControl(cameraNode.SerialNumber, cameraNode.IsBad);
            panelCamera.Controls.Add(m_deviceControl);
            m_deviceControl.RefreshRequired += new EventHandler(deviceControl_RefreshRequired);
            m_deviceControl.SetAdapter(NetworkInterface.GetAllNetworkInterfaces());
            if (cameraNode.IsBad)
            {
                m_deviceControl.DisableControls(true);
            }
            else
            {
                m_deviceControl.EnableControls();
            }
        }

        /// <summary>
        /// Rebuilds the tree and selects again the camera the panel showed, so that a fresh control
        /// shows its new state; the panel is left empty when that camera is no longer found.
        /// </summary>
        private void deviceControl_RefreshRequired(object sender, EventArgs e)
        {
            treeViewCameras.SelectedNode = null;
            RefreshTree();
            TreeNode[] shown = treeViewCameras.Nodes.Find(m_serialNumber.ToString(), true);
            if (shown.Length > 0)
            {
                treeViewCameras.SelectedNode = shown[0];
                return;
            }
            panelCamera.Controls.Remove(m_deviceControl);
            m_deviceControl.Dispose();
            m_deviceControl = null;
        }
    }
}
