/*
 * Extends a Windows Forms tree node so it carries a serial number, a FlyCapture2 CameraInfo and a
 * flag, each held in plain properties with no validation.
 */
using System.Windows.Forms;
using FlyCapture2Managed;

namespace GigEConfigurator
{
    class MELREMEXDeviceNode : TreeNode
    {
        private bool isBad;
        private uint serialNumber;
        private CameraInfo camInfo;

        public bool IsBad
        {
            get { return isBad; }
            set { isBad = value; }
        }

        public uint SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }

        public CameraInfo CamInfo
        {
            get { return camInfo; }
            set { camInfo = value; }
        }

        /// <summary>
        /// Assigns nothing, so the flag stays false and the serial number 0 until set.
        /// </summary>
        public MELREMEXDeviceNode()
            : base()
        {
            
        }
    }
}
