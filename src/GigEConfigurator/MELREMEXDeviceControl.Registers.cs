/*
 * Holds the register addresses and bit flags the control uses for a camera's IP settings:
 * persistent address, subnet mask, gateway, and which addressing modes are enabled.
 */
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
    public partial class MELREMEXDeviceControl : UserControl
    {
        private const uint GEV_IP_CONFIGURATION = 0x0014;
        /// <summary>
        /// The three persistent-setting addresses sit 0x10 apart: 0x064C, 0x065C, 0x066C.
        /// </summary>
        private const uint GEV_PERSISTENT_IP_ADDR = 0x064C;
        private const uint GEV_PERSISTENT_SUBNET_MASK = 0x065C;
        private const uint GEV_PERSISTENT_DEFAULT_GATEWAY = 0x066C;

        /// <summary>
        /// Each flag is a separate single bit (1, 2, 4), so flags combine with OR and are tested
        /// with AND against a configuration value.
        /// </summary>
        private const uint GEV_CURRENT_IP_CONFIGURATION_PERSISTENT = 0x1;
        private const uint GEV_CURRENT_IP_CONFIGURATION_DHCP = 0x2;
        private const uint GEV_CURRENT_IP_CONFIGURATION_LLA = 0x4;
    }
}
