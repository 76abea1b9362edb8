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
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using FlyCapture2Managed;

#endregion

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

        private IContainer components = null;
    }
}
