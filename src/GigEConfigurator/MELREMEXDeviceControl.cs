/*
 * Shows one GigE camera's identity and IP settings in a Windows Forms user control and lets the
 * user change them through the FlyCapture2 managed API. SetCamera connects by serial number and
 * fills the read-only boxes, the current and persistent address editors and the three addressing
 * checkboxes from the camera, then disconnects. A camera flagged bad is instead filled from a
 * discovery pass, with its persistent controls and most action controls disabled. Persistent IP
 * writes, checkbox register updates and packet size discovery each reconnect through the stored
 * GUID and disconnect again in a finally block. Current-IP forcing goes through static bus manager
 * calls, and SetAdapter matches the camera's current address against the host adapters to name the
 * one on the same subnet.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using FlyCapture2Managed;

namespace GigEConfigurator
{
    public partial class MELREMEXDeviceControl : UserControl
    {
        private GroupBox groupBox1;
        private Label label6;
        private TextBox textBoxCameraMacAddress;
        private Label label4;
        private TextBox textBoxCameraVendor;
        private TextBox textBoxCameraModel;
        private TextBox textBoxCameraSerialNumber;
        private Label label3;
        private Label label1;
        private Label label14;
        private TextBox textBoxCameraXmlUrl1;
        private Label label13;
        private TextBox textBoxCameraUserDefinedName;
        private Label label2;
        private TextBox textBoxCameraGigEVersion;
        private Label label12;
        private TextBox textBoxCameraFirmware;
        private Label label11;
        private TextBox textBoxCameraResolution;
        private Label label10;
        private TextBox textBoxCameraSensor;
        private Label label15;
        private TextBox textBoxCameraXmlUrl2;
        private GroupBox groupBox4;
        private CheckBox checkBoxIpLLA;
        private CheckBox checkBoxIpDHCP;
        private CheckBox checkBoxIpPersistent;
        private GroupBox groupBox3;
        private Label label16;
        private Label label17;
        private Button buttonSetPersistentIpAddress;
        private Label label18;
        private GroupBox groupBox2;
        private Label label7;
        private Label label8;
        private Button buttonSetCurrentIpAddress;
        private Label label9;
        private GroupBox groupBox5;
        private Button buttonDiscoverPacketSize;
        private Button buttonAutoForceIP;
        private Button buttonCopyFromCurrent;
        private GroupBox groupBox6;
        private Button buttonTestConnection;
        private Panel panel6;
        private Panel panel5;
        private Panel panel4;
        private Panel panel3;
        private Panel panel2;
        private Panel panel1;
        private Label lbl_adapter;
        private TextBox txt_Adapter;
        /// <summary>
        /// MAC of the camera last populated, copied from its CameraInfo at the end of
        /// PopulateCameraData; the current-IP Set button forces the address onto this MAC, so a
        /// camera must have been populated before that button is used.
        /// </summary>
        private PhysicalAddress m_macAddress;
        /// <summary>
        /// Camera handle kept between operations but left disconnected after each one; handlers
        /// reconnect it with m_guid on demand. SetCamera sets it to null when loading fails.
        /// </summary>
        private ManagedGigECamera m_camera;
        /// <summary>
        /// GUID resolved from the serial number in SetCamera, reused for every on-demand reconnect
        /// and handed to the connection test dialog.
        /// </summary>
        private ManagedMELREMEXGuid m_guid;
        /// <summary>
        /// The six address editors are created in code by populateIPControls, not by the designer,
        /// so they stay null until the constructor has run that method after InitializeComponent.
        /// </summary>
        private IPAddressControl currentIPAddressControl;
        private IPAddressControl currentSubnetControl;
        private IPAddressControl currentGatewayControl;
        private IPAddressControl persistentIPAddressControl;
        private IPAddressControl persistentSubnetControl;
        private IPAddressControl persistentGatewayControl;

        /// <summary>
        /// Releases the designer component container when one exists, before the base control
        /// disposes its child controls.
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
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            groupBox1 = new GroupBox();
            lbl_adapter = new Label();
            txt_Adapter = new TextBox();
            groupBox6 = new GroupBox();
            buttonTestConnection = new Button();
            groupBox5 = new GroupBox();
            buttonDiscoverPacketSize = new Button();
            groupBox4 = new GroupBox();
            checkBoxIpLLA = new CheckBox();
            checkBoxIpDHCP = new CheckBox();
            checkBoxIpPersistent = new CheckBox();
            groupBox3 = new GroupBox();
            panel6 = new Panel();
            buttonCopyFromCurrent = new Button();
            panel5 = new Panel();
            label16 = new Label();
            panel4 = new Panel();
            label17 = new Label();
            buttonSetPersistentIpAddress = new Button();
            label18 = new Label();
            groupBox2 = new GroupBox();
            panel3 = new Panel();
            panel2 = new Panel();
            panel1 = new Panel();
            buttonAutoForceIP = new Button();
            label7 = new Label();
            label8 = new Label();
            buttonSetCurrentIpAddress = new Button();
            label9 = new Label();
            label15 = new Label();
            textBoxCameraXmlUrl2 = new TextBox();
            label14 = new Label();
            textBoxCameraXmlUrl1 = new TextBox();
            label13 = new Label();
            textBoxCameraUserDefinedName = new TextBox();
            label2 = new Label();
            textBoxCameraGigEVersion = new TextBox();
            label12 = new Label();
            textBoxCameraFirmware = new TextBox();
            label11 = new Label();
            textBoxCameraResolution = new TextBox();
            label10 = new Label();
            textBoxCameraSensor = new TextBox();
            label6 = new Label();
            textBoxCameraMacAddress = new TextBox();
            label4 = new Label();
            textBoxCameraVendor = new TextBox();
            textBoxCameraModel = new TextBox();
            textBoxCameraSerialNumber = new TextBox();
            label3 = new Label();
            label1 = new Label();
            groupBox1.SuspendLayout();
            groupBox6.SuspendLayout();
            groupBox5.SuspendLayout();
            groupBox4.SuspendLayout();
            groupBox3.SuspendLayout();
            groupBox2.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.AutoSize = true;
            groupBox1.Controls.Add(lbl_adapter);
            groupBox1.Controls.Add(txt_Adapter);
            groupBox1.Controls.Add(groupBox6);
            groupBox1.Controls.Add(groupBox5);
            groupBox1.Controls.Add(groupBox4);
            groupBox1.Controls.Add(groupBox3);
            groupBox1.Controls.Add(groupBox2);
            groupBox1.Controls.Add(label15);
            groupBox1.Controls.Add(textBoxCameraXmlUrl2);
            groupBox1.Controls.Add(label14);
            groupBox1.Controls.Add(textBoxCameraXmlUrl1);
            groupBox1.Controls.Add(label13);
            groupBox1.Controls.Add(textBoxCameraUserDefinedName);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(textBoxCameraGigEVersion);
            groupBox1.Controls.Add(label12);
            groupBox1.Controls.Add(textBoxCameraFirmware);
            groupBox1.Controls.Add(label11);
            groupBox1.Controls.Add(textBoxCameraResolution);
            groupBox1.Controls.Add(label10);
            groupBox1.Controls.Add(textBoxCameraSensor);
            groupBox1.Controls.Add(label6);
            groupBox1.Controls.Add(textBoxCameraMacAddress);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(textBoxCameraVendor);
            groupBox1.Controls.Add(textBoxCameraModel);
            groupBox1.Controls.Add(textBoxCameraSerialNumber);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(label1);
            groupBox1.Location = new Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(519, 606);
            groupBox1.TabIndex = 2;
            groupBox1.TabStop = false;
            groupBox1.Text = "Camera Information";
            // 
            // lbl_adapter
            // 
            lbl_adapter.AutoSize = true;
            lbl_adapter.Location = new Point(9, 284);
            lbl_adapter.Name = "lbl_adapter";
            lbl_adapter.Size = new Size(90, 13);
            lbl_adapter.TabIndex = 52;
            lbl_adapter.Text = "Network Adapter:";
            // 
            // txt_Adapter
            // 
            txt_Adapter.Location = new Point(112, 281);
            txt_Adapter.Name = "txt_Adapter";
            txt_Adapter.ReadOnly = true;
            txt_Adapter.Size = new Size(377, 20);
            txt_Adapter.TabIndex = 51;
            // 
            // groupBox6
            // 
            groupBox6.Controls.Add(buttonTestConnection);
            groupBox6.Location = new Point(378, 515);
            groupBox6.Name = "groupBox6";
            groupBox6.Size = new Size(109, 71);
            groupBox6.TabIndex = 50;
            groupBox6.TabStop = false;
            groupBox6.Text = "Connection Test";
            // 
            // buttonTestConnection
            // 
            buttonTestConnection.Location = new Point(19, 18);
            buttonTestConnection.Name = "buttonTestConnection";
            buttonTestConnection.Size = new Size(75, 36);
            buttonTestConnection.TabIndex = 0;
            buttonTestConnection.Text = "Test Camera Connection";
            buttonTestConnection.UseVisualStyleBackColor = true;
            buttonTestConnection.Click += new EventHandler(buttonTestConnection_Click);
            // 
            // groupBox5
            // 
            groupBox5.Controls.Add(buttonDiscoverPacketSize);
            groupBox5.Location = new Point(216, 515);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new Size(152, 72);
            groupBox5.TabIndex = 49;
            groupBox5.TabStop = false;
            groupBox5.Text = "Packet Size Discovery";
            // 
            // buttonDiscoverPacketSize
            // 
            buttonDiscoverPacketSize.Location = new Point(8, 16);
            buttonDiscoverPacketSize.Name = "buttonDiscoverPacketSize";
            buttonDiscoverPacketSize.Size = new Size(138, 40);
            buttonDiscoverPacketSize.TabIndex = 10;
            buttonDiscoverPacketSize.Text = "Discover Maximum Packet Size";
            buttonDiscoverPacketSize.UseVisualStyleBackColor = true;
            buttonDiscoverPacketSize.Click += new EventHandler(buttonDiscoverPacketSize_Click);
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(checkBoxIpLLA);
            groupBox4.Controls.Add(checkBoxIpDHCP);
            groupBox4.Controls.Add(checkBoxIpPersistent);
            groupBox4.Location = new Point(8, 515);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new Size(200, 72);
            groupBox4.TabIndex = 48;
            groupBox4.TabStop = false;
            groupBox4.Text = "IP Address Assignment Configuration";
            // 
            // checkBoxIpLLA
            // 
            checkBoxIpLLA.AutoSize = true;
            checkBoxIpLLA.Enabled = false;
            checkBoxIpLLA.Location = new Point(8, 16);
            checkBoxIpLLA.Name = "checkBoxIpLLA";
            checkBoxIpLLA.Size = new Size(45, 17);
            checkBoxIpLLA.TabIndex = 33;
            checkBoxIpLLA.Text = "LLA";
            checkBoxIpLLA.UseVisualStyleBackColor = true;
            checkBoxIpLLA.CheckedChanged += new EventHandler(checkBoxIpLLA_CheckedChanged);
            // 
            // checkBoxIpDHCP
            // 
            checkBoxIpDHCP.AutoSize = true;
            checkBoxIpDHCP.Location = new Point(8, 32);
            checkBoxIpDHCP.Name = "checkBoxIpDHCP";
            checkBoxIpDHCP.Size = new Size(56, 17);
            checkBoxIpDHCP.TabIndex = 35;
            checkBoxIpDHCP.Text = "DHCP";
            checkBoxIpDHCP.UseVisualStyleBackColor = true;
            checkBoxIpDHCP.CheckedChanged += new EventHandler(checkBoxIpDHCP_CheckedChanged);
            // 
            // checkBoxIpPersistent
            // 
            checkBoxIpPersistent.AutoSize = true;
            checkBoxIpPersistent.Location = new Point(8, 48);
            checkBoxIpPersistent.Name = "checkBoxIpPersistent";
            checkBoxIpPersistent.Size = new Size(85, 17);
            checkBoxIpPersistent.TabIndex = 36;
            checkBoxIpPersistent.Text = "Persistent IP";
            checkBoxIpPersistent.UseVisualStyleBackColor = true;
            checkBoxIpPersistent.CheckedChanged += new EventHandler(checkBoxIpPersistent_CheckedChanged);
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(panel6);
            groupBox3.Controls.Add(buttonCopyFromCurrent);
            groupBox3.Controls.Add(panel5);
            groupBox3.Controls.Add(label16);
            groupBox3.Controls.Add(panel4);
            groupBox3.Controls.Add(label17);
            groupBox3.Controls.Add(buttonSetPersistentIpAddress);
            groupBox3.Controls.Add(label18);
            groupBox3.Location = new Point(8, 411);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(480, 100);
            groupBox3.TabIndex = 47;
            groupBox3.TabStop = false;
            groupBox3.Text = "Persistent IP Configuration";
            // 
            // panel6
            // 
            panel6.Location = new Point(96, 69);
            panel6.Name = "panel6";
            panel6.Size = new Size(216, 25);
            panel6.TabIndex = 2;
            // 
            // buttonCopyFromCurrent
            // 
            buttonCopyFromCurrent.Location = new Point(336, 20);
            buttonCopyFromCurrent.Name = "buttonCopyFromCurrent";
            buttonCopyFromCurrent.Size = new Size(138, 23);
            buttonCopyFromCurrent.TabIndex = 3;
            buttonCopyFromCurrent.Text = "Copy from current";
            buttonCopyFromCurrent.UseVisualStyleBackColor = true;
            buttonCopyFromCurrent.Click += new EventHandler(buttonCopyFromCurrent_Click);
            // 
            // panel5
            // 
            panel5.Location = new Point(96, 43);
            panel5.Name = "panel5";
            panel5.Size = new Size(216, 25);
            panel5.TabIndex = 1;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new Point(8, 24);
            label16.Name = "label16";
            label16.Size = new Size(61, 13);
            label16.TabIndex = 14;
            label16.Text = "IP Address:";
            // 
            // panel4
            // 
            panel4.Location = new Point(96, 17);
            panel4.Name = "panel4";
            panel4.Size = new Size(216, 25);
            panel4.TabIndex = 0;
            panel4.Leave += new EventHandler(panel4_Leave);
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new Point(8, 48);
            label17.Name = "label17";
            label17.Size = new Size(73, 13);
            label17.TabIndex = 16;
            label17.Text = "Subnet Mask:";
            // 
            // buttonSetPersistentIpAddress
            // 
            buttonSetPersistentIpAddress.Location = new Point(336, 45);
            buttonSetPersistentIpAddress.Name = "buttonSetPersistentIpAddress";
            buttonSetPersistentIpAddress.Size = new Size(138, 23);
            buttonSetPersistentIpAddress.TabIndex = 4;
            buttonSetPersistentIpAddress.Text = "Set IP Address / Subnet";
            buttonSetPersistentIpAddress.UseVisualStyleBackColor = true;
            buttonSetPersistentIpAddress.Click += new EventHandler(buttonSetPersistentIpAddress_Click);
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Location = new Point(8, 72);
            label18.Name = "label18";
            label18.Size = new Size(89, 13);
            label18.TabIndex = 38;
            label18.Text = "Default Gateway:";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(panel3);
            groupBox2.Controls.Add(panel2);
            groupBox2.Controls.Add(panel1);
            groupBox2.Controls.Add(buttonAutoForceIP);
            groupBox2.Controls.Add(label7);
            groupBox2.Controls.Add(label8);
            groupBox2.Controls.Add(buttonSetCurrentIpAddress);
            groupBox2.Controls.Add(label9);
            groupBox2.Location = new Point(8, 307);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(480, 100);
            groupBox2.TabIndex = 46;
            groupBox2.TabStop = false;
            groupBox2.Text = "Current IP Configuration";
            // 
            // panel3
            // 
            panel3.Location = new Point(96, 69);
            panel3.Name = "panel3";
            panel3.Size = new Size(216, 25);
            panel3.TabIndex = 2;
            // 
            // panel2
            // 
            panel2.Location = new Point(96, 43);
            panel2.Name = "panel2";
            panel2.Size = new Size(216, 25);
            panel2.TabIndex = 1;
            // 
            // panel1
            // 
            panel1.Location = new Point(96, 17);
            panel1.Name = "panel1";
            panel1.Size = new Size(216, 25);
            panel1.TabIndex = 0;
            panel1.Leave += new EventHandler(panel1_Leave);
            // 
            // buttonAutoForceIP
            // 
            buttonAutoForceIP.Location = new Point(336, 20);
            buttonAutoForceIP.Name = "buttonAutoForceIP";
            buttonAutoForceIP.Size = new Size(138, 23);
            buttonAutoForceIP.TabIndex = 3;
            buttonAutoForceIP.Text = "Automatically Force IP";
            buttonAutoForceIP.UseVisualStyleBackColor = true;
            buttonAutoForceIP.Click += new EventHandler(buttonAutoForceIP_Click);
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(8, 24);
            label7.Name = "label7";
            label7.Size = new Size(61, 13);
            label7.TabIndex = 14;
            label7.Text = "IP Address:";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(8, 48);
            label8.Name = "label8";
            label8.Size = new Size(73, 13);
            label8.TabIndex = 16;
            label8.Text = "Subnet Mask:";
            // 
            // buttonSetCurrentIpAddress
            // 
            buttonSetCurrentIpAddress.Location = new Point(336, 45);
            buttonSetCurrentIpAddress.Name = "buttonSetCurrentIpAddress";
            buttonSetCurrentIpAddress.Size = new Size(138, 23);
            buttonSetCurrentIpAddress.TabIndex = 4;
            buttonSetCurrentIpAddress.Text = "Set IP Address / Subnet";
            buttonSetCurrentIpAddress.UseVisualStyleBackColor = true;
            buttonSetCurrentIpAddress.Click += new EventHandler(buttonSetIpAddress_Click);
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(8, 72);
            label9.Name = "label9";
            label9.Size = new Size(89, 13);
            label9.TabIndex = 38;
            label9.Text = "Default Gateway:";
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new Point(9, 235);
            label15.Name = "label15";
            label15.Size = new Size(66, 13);
            label15.TabIndex = 32;
            label15.Text = "XML URL 2:";
            // 
            // textBoxCameraXmlUrl2
            // 
            textBoxCameraXmlUrl2.Location = new Point(112, 232);
            textBoxCameraXmlUrl2.Name = "textBoxCameraXmlUrl2";
            textBoxCameraXmlUrl2.ReadOnly = true;
            textBoxCameraXmlUrl2.Size = new Size(377, 20);
            textBoxCameraXmlUrl2.TabIndex = 31;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new Point(9, 211);
            label14.Name = "label14";
            label14.Size = new Size(66, 13);
            label14.TabIndex = 30;
            label14.Text = "XML URL 1:";
            // 
            // textBoxCameraXmlUrl1
            // 
            textBoxCameraXmlUrl1.Location = new Point(112, 208);
            textBoxCameraXmlUrl1.Name = "textBoxCameraXmlUrl1";
            textBoxCameraXmlUrl1.ReadOnly = true;
            textBoxCameraXmlUrl1.Size = new Size(377, 20);
            textBoxCameraXmlUrl1.TabIndex = 29;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new Point(9, 187);
            label13.Name = "label13";
            label13.Size = new Size(103, 13);
            label13.TabIndex = 28;
            label13.Text = "User Defined Name:";
            // 
            // textBoxCameraUserDefinedName
            // 
            textBoxCameraUserDefinedName.Location = new Point(112, 184);
            textBoxCameraUserDefinedName.Name = "textBoxCameraUserDefinedName";
            textBoxCameraUserDefinedName.ReadOnly = true;
            textBoxCameraUserDefinedName.Size = new Size(377, 20);
            textBoxCameraUserDefinedName.TabIndex = 27;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(9, 163);
            label2.Name = "label2";
            label2.Size = new Size(71, 13);
            label2.TabIndex = 26;
            label2.Text = "GigE Version:";
            // 
            // textBoxCameraGigEVersion
            // 
            textBoxCameraGigEVersion.Location = new Point(112, 160);
            textBoxCameraGigEVersion.Name = "textBoxCameraGigEVersion";
            textBoxCameraGigEVersion.ReadOnly = true;
            textBoxCameraGigEVersion.Size = new Size(377, 20);
            textBoxCameraGigEVersion.TabIndex = 25;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new Point(9, 139);
            label12.Name = "label12";
            label12.Size = new Size(52, 13);
            label12.TabIndex = 24;
            label12.Text = "Firmware:";
            // 
            // textBoxCameraFirmware
            // 
            textBoxCameraFirmware.Location = new Point(112, 136);
            textBoxCameraFirmware.Name = "textBoxCameraFirmware";
            textBoxCameraFirmware.ReadOnly = true;
            textBoxCameraFirmware.Size = new Size(377, 20);
            textBoxCameraFirmware.TabIndex = 23;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new Point(9, 115);
            label11.Name = "label11";
            label11.Size = new Size(60, 13);
            label11.TabIndex = 22;
            label11.Text = "Resolution:";
            // 
            // textBoxCameraResolution
            // 
            textBoxCameraResolution.Location = new Point(112, 112);
            textBoxCameraResolution.Name = "textBoxCameraResolution";
            textBoxCameraResolution.ReadOnly = true;
            textBoxCameraResolution.Size = new Size(377, 20);
            textBoxCameraResolution.TabIndex = 21;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(9, 91);
            label10.Name = "label10";
            label10.Size = new Size(43, 13);
            label10.TabIndex = 20;
            label10.Text = "Sensor:";
            // 
            // textBoxCameraSensor
            // 
            textBoxCameraSensor.Location = new Point(112, 88);
            textBoxCameraSensor.Name = "textBoxCameraSensor";
            textBoxCameraSensor.ReadOnly = true;
            textBoxCameraSensor.Size = new Size(377, 20);
            textBoxCameraSensor.TabIndex = 19;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(9, 259);
            label6.Name = "label6";
            label6.Size = new Size(74, 13);
            label6.TabIndex = 13;
            label6.Text = "MAC Address:";
            // 
            // textBoxCameraMacAddress
            // 
            textBoxCameraMacAddress.Location = new Point(112, 256);
            textBoxCameraMacAddress.Name = "textBoxCameraMacAddress";
            textBoxCameraMacAddress.ReadOnly = true;
            textBoxCameraMacAddress.Size = new Size(377, 20);
            textBoxCameraMacAddress.TabIndex = 5;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(9, 67);
            label4.Name = "label4";
            label4.Size = new Size(44, 13);
            label4.TabIndex = 8;
            label4.Text = "Vendor:";
            // 
            // textBoxCameraVendor
            // 
            textBoxCameraVendor.Location = new Point(112, 64);
            textBoxCameraVendor.Name = "textBoxCameraVendor";
            textBoxCameraVendor.ReadOnly = true;
            textBoxCameraVendor.Size = new Size(377, 20);
            textBoxCameraVendor.TabIndex = 3;
            // 
            // textBoxCameraModel
            // 
            textBoxCameraModel.Location = new Point(112, 40);
            textBoxCameraModel.Name = "textBoxCameraModel";
            textBoxCameraModel.ReadOnly = true;
            textBoxCameraModel.Size = new Size(377, 20);
            textBoxCameraModel.TabIndex = 2;
            // 
            // textBoxCameraSerialNumber
            // 
            textBoxCameraSerialNumber.Location = new Point(112, 16);
            textBoxCameraSerialNumber.Name = "textBoxCameraSerialNumber";
            textBoxCameraSerialNumber.ReadOnly = true;
            textBoxCameraSerialNumber.Size = new Size(377, 20);
            textBoxCameraSerialNumber.TabIndex = 0;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(9, 43);
            label3.Name = "label3";
            label3.Size = new Size(39, 13);
            label3.TabIndex = 2;
            label3.Text = "Model:";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(9, 19);
            label1.Name = "label1";
            label1.Size = new Size(76, 13);
            label1.TabIndex = 0;
            label1.Text = "Serial Number:";
            // 
            // MELREMEXDeviceControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            Controls.Add(groupBox1);
            Name = "MELREMEXDeviceControl";
            Size = new Size(522, 609);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox6.ResumeLayout(false);
            groupBox5.ResumeLayout(false);
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        /// <summary>
        /// Raised after the automatic force-IP action even when its bus call failed, and after a
        /// manual current-IP write only when it succeeded.
        /// </summary>
        public event EventHandler RefreshRequired;

        private IContainer components = null;
        /// <summary>
        /// Whether the camera is treated as unreachable; DisableControls and EnableControls set it,
        /// and the test-connection handler reads it to decide whether to re-enable its button.
        /// </summary>
        private bool m_isBad = false;
        /// <summary>
        /// True while a constructor runs, so the panel Leave handlers do not replace a subnet value
        /// during setup.
        /// </summary>
        private bool m_initializing = true;
        /// <summary>
        /// True while a camera is being populated, so the DHCP and persistent CheckedChanged
        /// handlers skip the register read-modify-write that a user click would trigger.
        /// </summary>
        private bool m_populatingCameras = false;

        public MELREMEXDeviceControl()
        {
            m_initializing = true;
            InitializeComponent();
            populateIPControls();
            m_initializing = false;
        }

        /// <summary>
        /// Builds the control and loads the camera with the given serial at once; isBad is stored
        /// before SetCamera so the bad-camera path and the test button agree.
        /// </summary>
        public MELREMEXDeviceControl(UInt32 serialNumber, bool isBad)
        {
            m_initializing = true;
            m_isBad = isBad;
            InitializeComponent();
            populateIPControls();
            // SetCamera runs inside the initializing window, so any Leave event it provokes leaves
            // the subnet editors alone.
            SetCamera(serialNumber, isBad);
            m_initializing = false;
        }

        /// <summary>
        /// Names the host adapter whose subnet contains the camera's current address, which it
        /// reads back from currentIPAddressControl, so the result is only useful after SetCamera
        /// has filled that editor. Adapters are scanned in array order and the first match wins; if
        /// none matches, or any step throws, the box is set to an empty string.
        /// </summary>
        internal void SetAdapter(NetworkInterface[] adapters)
        {
            string nic_name = "";
            IPAddress cam_in;
            try
            {
                cam_in = IPAddress.Parse(currentIPAddressControl.IPAddressInString);

                foreach (var adapter in adapters)
                {
                    IPAddress address = null, subnetMask = null;
                    string adpt_add = adapter.GetPhysicalAddress().ToString();

                    // Adapters with no management configuration object matching their MAC string
                    // are skipped.
                    var oMObj = NetworkInterfaceControl.GetMatchingNetworkConfigMObj(adpt_add);

                    if (oMObj == null) { continue; }

                    if (adapter.OperationalStatus == OperationalStatus.Up)
                    {
                        // Up adapters take the first entries of the object's IPAddress and
                        // IPSubnet arrays. If either property is null, the string "Unknown" does
                        // not parse, the value stays null and the adapter is skipped below.
                        string addressText = oMObj["IPAddress"] != null ? ((string[])oMObj["IPAddress"])[0].ToString() : "Unknown";
                        IPAddress.TryParse(addressText, out address);

                        string subnetText = oMObj["IPSubnet"] != null ? ((string[])oMObj["IPSubnet"])[0].ToString() : "Unknown";
                        IPAddress.TryParse(subnetText, out subnetMask);
                    }
                    else if (adapter.OperationalStatus == OperationalStatus.Down)
                    {
                        // Down adapters get their address and mask from the netsh helper instead;
                        // adapters in any other operational state keep both values null and are
                        // skipped below.
                        NetworkInterfaceControl.GetIpAddressUsingNetsh(adapter, out address, out subnetMask);
                    }


                    if (address == null || subnetMask == null) { continue; }

                    if (IsInSameSubnet(cam_in, address, subnetMask))
                    {
                        nic_name = adapter.Name;
                        break;
                    }

                }
            }
            catch (Exception)
            {
            }

            this.txt_Adapter.Text = nic_name;

            var ToolTip1 = new ToolTip();

            ToolTip1.SetToolTip(this.lbl_adapter, "Network Adapter that camera is connected to");
        }

        /// <summary>
        /// Compares the network parts of two addresses under one shared mask; both addresses are
        /// masked identically, so swapping them gives the same result. Pairing an IPv4 value with
        /// an IPv6 value makes GetNetworkAddress throw.
        /// </summary>
        private bool IsInSameSubnet(IPAddress address2, IPAddress address, IPAddress subnetMask)
        {
            var network1 = GetNetworkAddress(address, subnetMask);
            var network2 = GetNetworkAddress(address2, subnetMask);
            return network1.Equals(network2);
        }

        private IPAddress GetNetworkAddress(IPAddress address, IPAddress subnetMask)
        {
            byte[] ipAdressBytes = address.GetAddressBytes();
            byte[] subnetMaskBytes = subnetMask.GetAddressBytes();

            if (ipAdressBytes.Length != subnetMaskBytes.Length)
                throw new ArgumentException("Lengths of IP address and subnet mask do not match.");

            byte[] networkAddress = new byte[ipAdressBytes.Length];
            for (int i = 0; i < networkAddress.Length; i++)
            {
                networkAddress[i] = (byte)(ipAdressBytes[i] & (subnetMaskBytes[i]));
            }
            return new IPAddress(networkAddress);
        }

        /// <summary>
        /// Creates the six address editors and puts each into its designer panel: panels 1 to 3
        /// hold the current address, subnet and gateway, and panels 4 to 6 hold the persistent
        /// ones. panel1_Leave and panel4_Leave depend on this mapping to pair an address panel with
        /// its subnet editor.
        /// </summary>
        private void populateIPControls()
        {
            // Populate current IP controls
            currentIPAddressControl = new IPAddressControl();
            currentGatewayControl = new IPAddressControl();
            currentSubnetControl = new IPAddressControl();

            // Populate persistent IP controls
            persistentGatewayControl = new IPAddressControl();
            persistentIPAddressControl = new IPAddressControl();
            persistentSubnetControl = new IPAddressControl();

            panel1.Controls.Add(currentIPAddressControl);
            panel2.Controls.Add(currentSubnetControl);
            panel3.Controls.Add(currentGatewayControl);

            panel4.Controls.Add(persistentIPAddressControl);
            panel5.Controls.Add(persistentSubnetControl);
            panel6.Controls.Add(persistentGatewayControl);
        }

        /// <summary>
        /// Greys out the camera actions. With IsBad false the two current-IP buttons are disabled
        /// as well; with IsBad true they keep their state, so current-IP forcing stays available.
        /// Either way m_isBad ends up true, which keeps the test button disabled after its dialog
        /// closes.
        /// </summary>
        public void DisableControls(bool IsBad)
        {
            try
            {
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
                m_isBad = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Turns the eight action buttons and checkboxes back on, including the LLA box that the
        /// designer creates disabled, and clears m_isBad. It leaves the Enabled state of the
        /// persistent address editors unchanged, and does nothing while no camera is loaded.
        /// </summary>
        public void EnableControls()
        {
            if (m_camera == null)
            {
                return;
            }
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
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads a camera by serial number. Bad cameras are filled from discovery data without
        /// connecting. Otherwise any earlier connection is closed, the camera is connected and
        /// configured, and its data is read while connected; the finally block then disconnects, so
        /// the camera is left disconnected on both success and failure. An exception is kept in a
        /// local and shown once the camera is disconnected; a failed load leaves m_camera null, the
        /// camera actions disabled and the boxes with whatever was filled before the failure.
        /// </summary>
        public void SetCamera(UInt32 serialNumber, bool isBad)
        {
            if (isBad)
            {
                PopulateBadCameraData(serialNumber);
                return;
            }

            Exception capturedException = null;

            try
            {
                if ((m_camera != null) && m_camera.IsConnected())
                {
                    try
                    {
                        m_camera.Disconnect();
                    }
                    catch (Exception e)
                    {
                        capturedException = e;
                    }
                }

                ManagedBusManager busMgr = new ManagedBusManager();
                m_guid = busMgr.GetCameraFromSerialNumber(serialNumber);
                m_camera = new ManagedGigECamera();
                m_camera.Connect(m_guid);

                // The configuration is read back from the camera and only the timeout and retry
                // fields are changed before it is written back, so every other setting keeps the
                // camera's own value.
                FC2Config config = m_camera.GetConfiguration();
                config.registerTimeout = 100000;
                config.registerTimeoutRetries = 3;
                m_camera.SetConfiguration(config);

                // Population has to happen here, before finally disconnects, because it reads
                // registers over the live connection.
                PopulateGoodCameraData();
            }
            catch (Exception e)
            {
                capturedException = e;
            }
            finally
            {
                if ((m_camera != null) && m_camera.IsConnected())
                {
                    try
                    {
                        m_camera.Disconnect();
                    }
                    catch (Exception e)
                    {
                        capturedException = e;
                    }
                }
            }

            if (capturedException != null)
            {
                m_camera = null;
                DisableControls(false);
                MessageBox.Show(string.Format("There was an error connecting to the camera. Error: {0}", capturedException.Message), "Error connecting to camera", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Finds the camera by serial number in a fresh GigE discovery list and fills the form from
        /// that entry with a zero configuration word, so the DHCP and persistent checkboxes come
        /// out unchecked. If no entry matches, the boxes keep their previous contents.
        /// </summary>
        private void PopulateBadCameraData(UInt32 serialNumber)
        {
            m_populatingCameras = true;

            ManagedBusManager busMgr = new ManagedBusManager();
            CameraInfo[] camInfos = ManagedBusManager.DiscoverGigECameras();

            foreach (var camInfo in camInfos)
            {
                if (camInfo.serialNumber == serialNumber)
                {
                    PopulateCameraData(true, camInfo, 0);
                    break;
                }
            }

            m_populatingCameras = false;
        }

        /// <summary>
        /// Reads CameraInfo and the configuration register over the open connection. If reading
        /// CameraInfo fails, the error is shown and nothing is filled.
        /// </summary>
        private void PopulateGoodCameraData()
        {
            m_populatingCameras = true;

            CameraInfo camInfo = new CameraInfo();
            try
            {
                camInfo = m_camera.GetCameraInfo();
            }
            catch (FC2Exception fce)
            {
                MessageBox.Show(string.Format("There was an error reading the camera information. Error: {0}", fce.Message), "Error reading camera information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_populatingCameras = false;
                return;
            }

            // The low three bits of this register drive the LLA, DHCP and persistent checkboxes in
            // PopulateCameraData.
            UInt32 ipConfigurationReg = m_camera.ReadGVCPRegister(GEV_IP_CONFIGURATION);

            PopulateCameraData(false, camInfo, ipConfigurationReg);

            m_populatingCameras = false;
        }

        /// <summary>
        /// Copies one camera's data into every box and editor and sets which controls can be used.
        /// For a bad camera the firmware and GigE version are blanked, the persistent values become
        /// IPAddress.None, and the persistent editors, checkboxes and the persistent, packet size
        /// and test buttons are disabled; the current-IP buttons are not touched here.
        /// </summary>
        private void PopulateCameraData(bool isBad, CameraInfo camInfo, UInt32 ipConfigurationReg)
        {
            textBoxCameraSerialNumber.Text = camInfo.serialNumber.ToString();
            textBoxCameraModel.Text = camInfo.modelName;
            textBoxCameraVendor.Text = camInfo.vendorName;
            textBoxCameraSensor.Text = camInfo.sensorInfo;
            textBoxCameraResolution.Text = camInfo.sensorResolution;
            textBoxCameraFirmware.Text = isBad ? string.Empty : camInfo.firmwareVersion + " Built: " + camInfo.firmwareBuildTime;
            textBoxCameraGigEVersion.Text = isBad ? string.Empty : camInfo.gigEMajorVersion + "." + camInfo.gigEMinorVersion;
            textBoxCameraUserDefinedName.Text = camInfo.userDefinedName;
            textBoxCameraXmlUrl1.Text = camInfo.xmlURL1;
            textBoxCameraXmlUrl2.Text = camInfo.xmlURL2;

            // Splits the PhysicalAddress string form, twelve hex digits with no separators, into
            // six colon-separated pairs; for example A1B2C3D4E5F6 becomes A1:B2:C3:D4:E5:F6. A
            // shorter string would make Substring throw.
            var MacAddress = string.Format("{0}:{1}:{2}:{3}:{4}:{5}",
                camInfo.macAddress.ToString().Substring(0, 2),
                camInfo.macAddress.ToString().Substring(2, 2),
                camInfo.macAddress.ToString().Substring(4, 2),
                camInfo.macAddress.ToString().Substring(6, 2),
                camInfo.macAddress.ToString().Substring(8, 2),
                camInfo.macAddress.ToString().Substring(10, 2));
            textBoxCameraMacAddress.Text = MacAddress;

            currentIPAddressControl.IPAddressInByte = camInfo.ipAddress;
            currentSubnetControl.IPAddressInByte = camInfo.subnetMask;
            currentGatewayControl.IPAddressInByte = camInfo.defaultGateway;

            if (!isBad)
            {
                try
                {
                    // Each persistent register value is turned into its decimal string and parsed
                    // as an address for display. A failure in any of the three reads shows one
                    // error and sets all three editors to IPAddress.None, which prints as
                    // 255.255.255.255.
                    IPAddress ipaddr = IPAddress.Parse(m_camera.ReadGVCPRegister(GEV_PERSISTENT_IP_ADDR).ToString());
                    persistentIPAddressControl.IPAddressInByte = ipaddr;
                    IPAddress ipsubnetmask = IPAddress.Parse(m_camera.ReadGVCPRegister(GEV_PERSISTENT_SUBNET_MASK).ToString());
                    persistentSubnetControl.IPAddressInByte = ipsubnetmask;
                    IPAddress defaultgateway = IPAddress.Parse(m_camera.ReadGVCPRegister(GEV_PERSISTENT_DEFAULT_GATEWAY).ToString());
                    persistentGatewayControl.IPAddressInByte = defaultgateway;
                }
                catch (Exception)
                {
                    MessageBox.Show("There was an error reading the persistent IP configuration.", "Error reading persistent IP configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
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

            // Bit 0x04 maps to LLA, 0x02 to DHCP and 0x01 to persistent. Example: a register value
            // of 0x05 checks LLA and persistent and clears DHCP.
            checkBoxIpLLA.Checked = ((ipConfigurationReg & GEV_CURRENT_IP_CONFIGURATION_LLA) != 0);
            checkBoxIpDHCP.Checked = ((ipConfigurationReg & GEV_CURRENT_IP_CONFIGURATION_DHCP) != 0);
            checkBoxIpPersistent.Checked = ((ipConfigurationReg & GEV_CURRENT_IP_CONFIGURATION_PERSISTENT) != 0);

            checkBoxIpLLA.Enabled = !isBad;
            checkBoxIpDHCP.Enabled = !isBad;
            checkBoxIpPersistent.Enabled = !isBad;
            persistentGatewayControl.Enabled = !isBad;
            persistentIPAddressControl.Enabled = !isBad;
            persistentSubnetControl.Enabled = !isBad;
            buttonSetPersistentIpAddress.Enabled = !isBad;
            buttonDiscoverPacketSize.Enabled = !isBad;
            buttonTestConnection.Enabled = !isBad;

            // Stored after all the fields above; the current-IP Set button later forces the
            // address onto this MAC.
            m_macAddress = camInfo.macAddress;
        }

        /// <summary>
        /// After confirmation, asks the bus manager to assign addresses automatically. It passes
        /// the serial number when the serial box holds a valid number and calls the overload
        /// without arguments otherwise. A wait dialog runs on its own thread while this handler, on
        /// the UI thread, blocks for the bus call and the five-second sleep that follows it.
        /// </summary>
        private void buttonAutoForceIP_Click(object sender, EventArgs e)
        {
            DialogResult res = MessageBox.Show("This will automatically set the IP configuration for all GigE cameras. Do you wish to continue?", "Confirm automatic IP configuration", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (res == DialogResult.No)
            {
                return;
            }
            WaitDialog waitDlg = new WaitDialog();
            Thread waitDlgThread = new Thread(new ThreadStart(waitDlg.ShowModeless));
            waitDlgThread.Start();
            try
            {
                UInt32 serialNumber;
                if (UInt32.TryParse(textBoxCameraSerialNumber.Text, out serialNumber))
                {
                    // this method will likely throw an error since the camera IP will be switched while the camera is streaming.
                    ManagedBusManager.ForceAllIPAddressesAutomatically(serialNumber);
                }
                else
                {
                    // this method will likely throw an error since the camera IP will be switched while the camera is streaming.
                    ManagedBusManager.ForceAllIPAddressesAutomatically();
                }
            }
            catch (FC2Exception fce)
            {
                MessageBox.Show(string.Format("There was an error automatically setting the IP configuration to the camera. Error: {0}", fce.Message), "Error automatically setting IP configuration to camera", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // sleep to give time for request to get to camera
            System.Threading.Thread.Sleep(5000);

            // Setting this flag tells the dialog on the other thread to close. RefreshRequired is
            // then raised even when the bus call failed, because the catch falls through to here.
            waitDlg.Exit = true;
            RefreshRequired(this, new EventArgs());
        }

        /// <summary>
        /// Validates the current-IP editors, confirms with the user, then forces the address onto
        /// the camera identified by m_macAddress through a static bus call, so no camera connection
        /// is opened. The only failure signal it checks from the validator is a non-empty error
        /// message. RefreshRequired is raised only on success.
        /// </summary>
        private void buttonSetIpAddress_Click(object sender, EventArgs e)
        {
            string errorMessage = string.Empty;
            IPConfiguration ipCfg = IPAddressValidator.ValidateIPConfig(currentIPAddressControl.IPAddressInString, currentSubnetControl.IPAddressInString, currentGatewayControl.IPAddressInString, ref errorMessage);
            if (errorMessage.Length != 0)
            {
                MessageBox.Show(errorMessage, "Invalid entry", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            string ipConfigString = string.Format("Camera configuration settings\r\nIP address: {0}\r\nSubnet mask: {1}\r\nDefault gateway: {2}.\r\nDo you want to proceed?", ipCfg.Address.ToString(), ipCfg.NetMask.ToString(), ipCfg.Gateway.ToString());
            DialogResult dr = MessageBox.Show(ipConfigString, "Confirm current IP settings for camera", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.No)
            {
                return;
            }
            try
            {
                ManagedBusManager busMgr = new ManagedBusManager();
                ManagedBusManager.ForceIPAddressToCamera(m_macAddress, ipCfg.Address, ipCfg.NetMask, ipCfg.Gateway);
            }
            catch (FC2Exception fce)
            {
                MessageBox.Show(string.Format("There was an error writing the current IP configuration to the camera. Error: {0}", fce.Message), "Error writing current IP configuration to camera", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            MessageBox.Show("Camera configuration was set successfully.", "Success writing current IP configuration to camera", MessageBoxButtons.OK, MessageBoxIcon.Information);
            RefreshRequired(this, new EventArgs());
        }

        /// <summary>
        /// Copies the three current values into the persistent editors as text; nothing reaches the
        /// camera until the persistent Set button is used.
        /// </summary>
        private void buttonCopyFromCurrent_Click(object sender, EventArgs e)
        {
            persistentIPAddressControl.IPAddressInString = currentIPAddressControl.IPAddressInString;
            persistentSubnetControl.IPAddressInString = currentSubnetControl.IPAddressInString;
            persistentGatewayControl.IPAddressInString = currentGatewayControl.IPAddressInString;
        }

        /// <summary>
        /// Validates and confirms the persistent editors, then writes the address, mask and gateway
        /// to three camera registers over a connection opened on demand and closed in finally. The
        /// success message appears only if no FlyCapture2 error was caught.
        /// </summary>
        private void buttonSetPersistentIpAddress_Click(object sender, EventArgs e)
        {
            string errorMessage = string.Empty;
            IPConfiguration ipCfg = IPAddressValidator.ValidateIPConfig(persistentIPAddressControl.IPAddressInString, persistentSubnetControl.IPAddressInString, persistentGatewayControl.IPAddressInString, ref errorMessage);
            if (errorMessage.Length != 0)
            {
                MessageBox.Show(errorMessage, "Invalid entry", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            string ipConfigString = string.Format("Camera configuration settings\r\nIP address: {0}\r\nSubnet mask: {1}\r\nDefault gateway: {2}.\r\nDo you want to proceed?", ipCfg.Address.ToString(), ipCfg.NetMask.ToString(), ipCfg.Gateway.ToString());
            DialogResult dr = MessageBox.Show(ipConfigString, "Confirm persistent IP settings for camera", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.No)
            {
                return;
            }
            bool errorOccurred = false;
            try
            {
                int ipUint = IPAddress.HostToNetworkOrder(BitConverter.ToInt32(ipCfg.Address.GetAddressBytes(), 0));
                int netmaskUint = IPAddress.HostToNetworkOrder(BitConverter.ToInt32(ipCfg.NetMask.GetAddressBytes(), 0));
                int gatewayUint = IPAddress.HostToNetworkOrder(BitConverter.ToInt32(ipCfg.Gateway.GetAddressBytes(), 0));

                if ((m_camera != null) && !m_camera.IsConnected())
                {
                    m_camera.Connect(m_guid);
                }

                // These are the same three registers that PopulateCameraData reads into the
                // persistent editors.
                m_camera.WriteGVCPRegister(GEV_PERSISTENT_IP_ADDR, (UInt32)ipUint);
                m_camera.WriteGVCPRegister(GEV_PERSISTENT_SUBNET_MASK, (UInt32)netmaskUint);
                m_camera.WriteGVCPRegister(GEV_PERSISTENT_DEFAULT_GATEWAY, (UInt32)gatewayUint);
            }
            catch (FC2Exception fce)
            {
                MessageBox.Show(string.Format("There was an error writing the persistent IP configuration to the camera. Error: {0}", fce.Message), "Error writing persistent IP configuration to camera", MessageBoxButtons.OK, MessageBoxIcon.Error);
                errorOccurred = true;
            }
            finally
            {
                if ((m_camera != null) && m_camera.IsConnected())
                {
                    try
                    {
                        m_camera.Disconnect();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            if (errorOccurred)
            {
                return;
            }

            MessageBox.Show("Camera configuration was set successfully.", "Success writing persistent IP configuration to camera", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Whenever the LLA box changes, it is set back to checked. That second change raises this
        /// handler once more, finds the box already checked, and stops. The user therefore cannot
        /// clear it, and once it is checked, populating a camera whose bit 0x04 is clear does not
        /// clear it either.
        /// </summary>
        private void checkBoxIpLLA_CheckedChanged(object sender, EventArgs e)
        {
            checkBoxIpLLA.Checked = true;
        }

        /// <summary>
        /// Read-modify-write of register 0x14: the current word is read, only bit 0x02 is set or
        /// cleared to match the box, and the write is skipped when the value does not change.
        /// Example: 0x05 with DHCP checked becomes 0x07, and 0x07 with DHCP cleared becomes 0x05.
        /// </summary>
        private void checkBoxIpDHCP_CheckedChanged(object sender, EventArgs e)
        {
            if (m_populatingCameras)
            {
                return;
            }
            try
            {
                if ((m_camera != null) && !m_camera.IsConnected())
                {
                    m_camera.Connect(m_guid);
                }
                UInt32 ipConfigurationReg = m_camera.ReadGVCPRegister(GEV_IP_CONFIGURATION);
                UInt32 oldIpConfigurationReg = ipConfigurationReg;
                if (checkBoxIpDHCP.Checked)
                {
                    ipConfigurationReg = oldIpConfigurationReg | GEV_CURRENT_IP_CONFIGURATION_DHCP;
                }
                else
                {
                    ipConfigurationReg = oldIpConfigurationReg & ~GEV_CURRENT_IP_CONFIGURATION_DHCP;
                }
                if (oldIpConfigurationReg != ipConfigurationReg)
                {
                    m_camera.WriteGVCPRegister(GEV_IP_CONFIGURATION, ipConfigurationReg);
                }
            }
            catch (FC2Exception fce)
            {
                MessageBox.Show(string.Format("There was an error writing the IP configuration to the camera. Error: {0}", fce.Message), "Error writing IP configuration to camera", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The camera is disconnected again even after an error, and a failing disconnect
                // is ignored.
                if ((m_camera != null) && m_camera.IsConnected())
                {
                    try
                    {
                        m_camera.Disconnect();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Same read-modify-write as the DHCP handler but on bit 0x01, so switching persistent
        /// addressing leaves the DHCP and LLA bits as the camera holds them. Example: 0x06 with the
        /// box checked becomes 0x07.
        /// </summary>
        private void checkBoxIpPersistent_CheckedChanged(object sender, EventArgs e)
        {
            if (m_populatingCameras)
            {
                return;
            }
            try
            {
                if ((m_camera != null) && !m_camera.IsConnected())
                {
                    m_camera.Connect(m_guid);
                }
                UInt32 ipConfigurationReg = m_camera.ReadGVCPRegister(GEV_IP_CONFIGURATION);
                UInt32 oldIpConfigurationReg = ipConfigurationReg;
                if (checkBoxIpPersistent.Checked)
                {
                    ipConfigurationReg = oldIpConfigurationReg | GEV_CURRENT_IP_CONFIGURATION_PERSISTENT;
                }
                else
                {
                    ipConfigurationReg = oldIpConfigurationReg & ~GEV_CURRENT_IP_CONFIGURATION_PERSISTENT;
                }
                if (oldIpConfigurationReg != ipConfigurationReg)
                {
                    m_camera.WriteGVCPRegister(GEV_IP_CONFIGURATION, ipConfigurationReg);
                }
            }
            catch (FC2Exception fce)
            {
                MessageBox.Show(string.Format("There was an error writing the IP configuration to the camera. Error: {0}", fce.Message), "Error writing IP configuration to camera", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if ((m_camera != null) && m_camera.IsConnected())
                {
                    try
                    {
                        m_camera.Disconnect();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Opens a connection if needed, asks the camera for its largest working packet size and
        /// shows it; this code only displays the result in a message box.
        /// </summary>
        private void buttonDiscoverPacketSize_Click(object sender, EventArgs e)
        {
            try
            {
                if ((m_camera != null) && !m_camera.IsConnected())
                {
                    m_camera.Connect(m_guid);
                }
                UInt32 maxPacketSize = m_camera.DiscoverGigEPacketSize();
                MessageBox.Show(string.Format("Maximum packet size discovered is {0}", maxPacketSize), "Maximum packet size discovered", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (FC2Exception fce)
            {
                MessageBox.Show(string.Format("There was an error discovering the maximum packet size. Error: {0}", fce.Message), "Error discovering maximum packet size", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if ((m_camera != null) && m_camera.IsConnected())
                {
                    try
                    {
                        m_camera.Disconnect();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Hands the stored GUID and camera to a modal test dialog. The button stays disabled while
        /// the dialog is open and is re-enabled afterwards only if m_isBad is false.
        /// </summary>
        private void buttonTestConnection_Click(object sender, EventArgs e)
        {
            buttonTestConnection.Enabled = false;

            var cctd = new CameraConnectionTestDialog();
            cctd.Guid = m_guid;
            cctd.Camera = m_camera;
            cctd.ShowDialog();
            cctd.Dispose();

            if (!m_isBad)
            {
                buttonTestConnection.Enabled = true;
            }

            buttonTestConnection.Focus();
        }

        private void panel1_Leave(object sender, EventArgs e)
        {
            if (m_initializing)
                return;

            if (currentSubnetControl.IPAddressInString == "0.0.0.0")
            {
                currentSubnetControl.IPAddressInString = "255.255.0.0";
            }
        }

        private void panel4_Leave(object sender, EventArgs e)
        {
            if (m_initializing)
                return;

            if (persistentSubnetControl.IPAddressInString == "0.0.0.0")
            {
                persistentSubnetControl.IPAddressInString = "255.255.0.0";
            }
        }
    }
}
