/*
 * Runs each user-facing job of the configurator through a Harness: start the main form, select a
 * camera node, edit fields or click buttons, then check the camera file, the tree, the shown
 * control and the logged modal windows. Every test builds its own Harness inside a using block, so
 * the camera file, timer and form are removed afterwards. Checks that depend on the host's network
 * are guarded, and those needing an up non-loopback IPv4 adapter run only when UpAdapter finds
 * one.
 */
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Xunit;

namespace GigEConfigurator.Tests
{
    /// <summary>One test for each job, through the main form as the program starts it.</summary>
    public class JobTests
    {
        [Fact]
        public void StartShowsAdaptersAndCamerasWithTheBadOneMarked()
        {
            // Null on hosts without an up non-loopback IPv4 adapter.
            var up = Harness.UpAdapter();
            var lines = Harness.Default().ToList();
            if (up != null)
                lines.Add(Harness.Line(13020003, up.Item2.Address.ToString(), up.Item2.IPv4Mask.ToString(), "0x4", "0.0.0.0"));
            using (var h = new Harness(lines.ToArray()))
            {
                h.Start();
                var adapters = h.Tree.Nodes.OfType<NetworkInterfaceNode>().Select(n => n.Text).ToList();
                // The top-level adapter nodes must name every non-loopback host adapter, in the
                // order the system lists them.
                Assert.Equal(NetworkInterface.GetAllNetworkInterfaces().Where(a => a.NetworkInterfaceType != NetworkInterfaceType.Loopback).Select(a => a.Name), adapters);
                Assert.False(h.CameraNode(Harness.Good).IsBad);
                Assert.True(h.CameraNode(Harness.Bad).IsBad);
                // The node text is the model followed by the serial in parentheses.
                Assert.Equal("GC-13020001 (13020001)", h.CameraNode(Harness.Good).Text);
                // The bad camera is a root node, not placed under any adapter.
                Assert.Null(h.CameraNode(Harness.Bad).Parent);
                if (up != null)
                    Assert.Equal(up.Item1.Name, h.CameraNode(13020003).Parent.Text);
            }
        }

        [Fact]
        public void SelectingAGoodCameraFillsTheControlFromTheCameraAndItsRegisters()
        {
            using (var h = new Harness())
            {
                h.Start();
                var c = h.Select(Harness.Good);
                Assert.Equal("13020001", Harness.Text(c, "textBoxCameraSerialNumber"));
                Assert.Equal("1.0 Built: Jan 1 2025", Harness.Text(c, "textBoxCameraFirmware"));
                Assert.Equal("1.2", Harness.Text(c, "textBoxCameraGigEVersion"));
                Assert.Equal("02:00:5E:00:00:01", Harness.Text(c, "textBoxCameraMacAddress"));
                // The current IP comes from field 7, and the persistent IP, mask and gateway from
                // fields 11 to 13 of the Good line.
                Assert.Equal("127.0.0.50", Harness.Editor(c, 1).IPAddressInString);
                Assert.Equal("127.0.0.60", Harness.Editor(c, 4).IPAddressInString);
                Assert.Equal("255.0.0.0", Harness.Editor(c, 5).IPAddressInString);
                Assert.Equal("127.0.0.1", Harness.Editor(c, 6).IPAddressInString);
                // Register 0x00000005 reads as persistent on and DHCP off.
                Assert.True(Harness.Find<CheckBox>(c, "checkBoxIpPersistent").Checked);
                Assert.False(Harness.Find<CheckBox>(c, "checkBoxIpDHCP").Checked);
                Assert.True(Harness.Find<Button>(c, "buttonTestConnection").Enabled);
                // Selecting a reachable camera opens no window.
                Assert.Empty(h.Shown);
                // With the line gone, reselecting cannot reach the camera, so an error box is
                // logged and the register-backed actions are disabled.
                h.Remove(Harness.Good);
                c = h.Select(Harness.Good);
                Assert.True(h.Saw("There was an error connecting to the camera. Error: No camera with serial number 13020001"));
                Assert.False(Harness.Find<CheckBox>(c, "checkBoxIpDHCP").Enabled);
                Assert.False(Harness.Find<Button>(c, "buttonSetPersistentIpAddress").Enabled);
            }
        }

        [Fact]
        public void SelectingABadCameraFillsDiscoveryDataAndDisablesTheCameraActions()
        {
            using (var h = new Harness())
            {
                h.Start();
                var c = h.Select(Harness.Bad);
                // For a bad camera the model still comes from the line, but the firmware stays
                // empty.
                Assert.Equal("GC-13020002", Harness.Text(c, "textBoxCameraModel"));
                Assert.Equal("", Harness.Text(c, "textBoxCameraFirmware"));
                Assert.Equal("169.254.33.7", Harness.Editor(c, 1).IPAddressInString);
                Assert.Equal("255.255.255.255", Harness.Editor(c, 4).IPAddressInString);
                Assert.False(Harness.Find<Button>(c, "buttonSetPersistentIpAddress").Enabled);
                Assert.False(Harness.Find<Button>(c, "buttonDiscoverPacketSize").Enabled);
                Assert.False(Harness.Find<Button>(c, "buttonTestConnection").Enabled);
                Assert.False(Harness.Find<CheckBox>(c, "checkBoxIpDHCP").Enabled);
                // Only the two current-IP actions stay enabled for a bad camera.
                Assert.True(Harness.Find<Button>(c, "buttonSetCurrentIpAddress").Enabled);
                Assert.True(Harness.Find<Button>(c, "buttonAutoForceIP").Enabled);
            }
        }

        [Fact]
        public void SetAdapterNamesTheUpAdapterOnTheCamerasSubnet()
        {
            using (var h = new Harness())
            {
                h.Start();
                var c = h.Select(Harness.Good);
                c.SetAdapter(new[] { AdapterView.Loopback(OperationalStatus.Up) });
                Assert.Equal("lo", Harness.Text(c, "txt_Adapter"));
            }
        }

        [Fact]
        public void SetCurrentIpForcesTheAddressAfterConfirmationAndShowsTheCameraAgain()
        {
            using (var h = new Harness())
            {
                h.Start();
                var c = h.Select(Harness.Good);
                // Panel 1 holds the current IP editor; the default Yes answer accepts the
                // confirmation that follows the click.
                Harness.Editor(c, 1).IPAddressInString = "127.0.0.51";
                Harness.Click(c, "buttonSetCurrentIpAddress");
                Assert.Equal("127.0.0.51", h.Camera(Harness.Good)[7]);
                Assert.True(h.Saw("Confirm current IP settings for camera"));
                Assert.True(h.Saw("Success writing current IP configuration to camera"));
                // Node, selection and shown control are all refreshed: the node found again
                // carries the new address and is still selected, and the new control under
                // Showing, not the old c, shows that address.
                Assert.Equal("127.0.0.51", h.CameraNode(Harness.Good).CamInfo.ipAddress.ToString());
                Assert.Same(h.CameraNode(Harness.Good), h.Tree.SelectedNode);
                Assert.Equal("127.0.0.51", Harness.Editor(h.Showing, 1).IPAddressInString);
            }
        }

        [Fact]
        public void AutomaticForceMovesTheBadCameraOntoAnUpAdapterAndShowsItAgain()
        {
            var up = Harness.UpAdapter();
            using (var h = new Harness())
            {
                h.Start();
                var c = h.Select(Harness.Bad);
                Harness.Click(c, "buttonAutoForceIP");
                Assert.True(h.Saw("Confirm automatic IP configuration"));
                // The camera can be moved only when an up adapter exists; its mask (field 8) is
                // then the adapter's, and it is no longer marked bad.
                if (up != null)
                {
                    Assert.Equal(up.Item2.IPv4Mask.ToString(), h.Camera(Harness.Bad)[8]);
                    Assert.False(h.CameraNode(Harness.Bad).IsBad);
                }
                Assert.Same(h.CameraNode(Harness.Bad), h.Tree.SelectedNode);
                // Whatever the outcome, the shown editor matches field 7 of the line.
                Assert.Equal(h.Camera(Harness.Bad)[7], Harness.Editor(h.Showing, 1).IPAddressInString);
                // Polls for up to 40 × 50 ms, two seconds in all, for the wait dialog to close.
                for (int i = 0; i < 40 && Application.OpenForms.OfType<WaitDialog>().Any(); i++)
                    System.Threading.Thread.Sleep(50);
                Assert.Empty(Application.OpenForms.OfType<WaitDialog>());
            }
        }

        [Fact]
        public void CopyFromCurrentCopiesTheThreeValues()
        {
            using (var h = new Harness())
            {
                h.Start();
                var c = h.Select(Harness.Good);
                // Copies the current IP, mask and gateway into the persistent editors 4 to 6.
                Harness.Click(c, "buttonCopyFromCurrent");
                Assert.Equal("127.0.0.50", Harness.Editor(c, 4).IPAddressInString);
                Assert.Equal("255.0.0.0", Harness.Editor(c, 5).IPAddressInString);
                Assert.Equal("0.0.0.0", Harness.Editor(c, 6).IPAddressInString);
            }
        }

        [Fact]
        public void SetPersistentIpWritesTheRegistersAndReselectingShowsThem()
        {
            using (var h = new Harness())
            {
                h.Start();
                var c = h.Select(Harness.Good);
                Harness.Editor(c, 4).IPAddressInString = "192.168.10.20";
                Harness.Editor(c, 5).IPAddressInString = "255.255.255.0";
                Harness.Editor(c, 6).IPAddressInString = "192.168.10.1";
                Harness.Click(c, "buttonSetPersistentIpAddress");
                // Fields 11 to 13 of the line hold the persistent IP, mask and gateway.
                Assert.Equal(new[] { "192.168.10.20", "255.255.255.0", "192.168.10.1" }, h.Camera(Harness.Good).Skip(11).Take(3));
                Assert.True(h.Saw("Success writing persistent IP configuration to camera"));
                // Reselecting rebuilds the control, which reads the values back from the camera.
                c = h.Select(Harness.Good);
                Assert.Equal("192.168.10.20", Harness.Editor(c, 4).IPAddressInString);
                Assert.Equal("255.255.255.0", Harness.Editor(c, 5).IPAddressInString);
            }
        }

        [Fact]
        public void DhcpAndPersistentBoxesChangeTheirBitsAndLlaStaysChecked()
        {
            using (var h = new Harness())
            {
                h.Start();
                var c = h.Select(Harness.Good);
                // Checking DHCP sets one bit, so 0x00000005 becomes 0x00000007.
                Harness.Find<CheckBox>(c, "checkBoxIpDHCP").Checked = true;
                Assert.Equal("0x00000007", h.Camera(Harness.Good)[10]);
                // Unchecking persistent clears another bit, so 0x00000007 becomes 0x00000006.
                Harness.Find<CheckBox>(c, "checkBoxIpPersistent").Checked = false;
                Assert.Equal("0x00000006", h.Camera(Harness.Good)[10]);
                var lla = Harness.Find<CheckBox>(c, "checkBoxIpLLA");
                // Unchecking the LLA box is undone at once and writes nothing.
                lla.Checked = false;
                Assert.True(lla.Checked);
                Assert.Equal("0x00000006", h.Camera(Harness.Good)[10]);
            }
        }

        [Fact]
        public void DiscoverPacketSizeShowsTheAdapterMtuLessHeaders()
        {
            var loopback = AdapterView.Loopback(OperationalStatus.Up);
            using (var h = new Harness())
            {
                h.Start();
                Harness.Click(h.Select(Harness.Good), "buttonDiscoverPacketSize");
                // The expected size is the loopback IPv4 MTU minus 28, so an MTU of 65536 gives
                // 65508.
                Assert.True(h.Saw("Maximum packet size discovered is " + (loopback.GetIPProperties().GetIPv4Properties().Mtu - 28)));
            }
        }

        [Fact]
        public void TestConnectionReportsTheReadsOrTheError()
        {
            using (var h = new Harness())
            {
                h.Start();
                var c = h.Select(Harness.Good);
                Harness.Click(c, "buttonTestConnection");
                // A good camera passes all 100 register reads.
                Assert.True(h.Saw("100 of 100 register reads succeeded."));
                h.Remove(Harness.Good);
                // The same control c, now with its camera gone, reports the error, and the button
                // is enabled again afterwards.
                Harness.Click(c, "buttonTestConnection");
                Assert.True(h.Saw("The camera could not be connected. Error: No camera with serial number 13020001"));
                Assert.True(Harness.Find<Button>(c, "buttonTestConnection").Enabled);
            }
        }

        [Fact]
        public void LeavingAnAddressEditorWithAZeroMaskSetsTheDefaultMask()
        {
            using (var h = new Harness())
            {
                h.Start();
                var c = h.Select(Harness.Good);
                // Panel 2 holds the current mask and panel 5 the persistent mask; one is zeroed
                // and the other emptied.
                Harness.Editor(c, 2).IPAddressInString = "0.0.0.0";
                Harness.Editor(c, 5).IPAddressInString = "";
                // After Leave is raised on panels 1 and 4, both the zeroed mask and the empty mask
                // read 255.255.0.0.
                Harness.RaiseLeave(Harness.Find<Panel>(c, "panel1"));
                Harness.RaiseLeave(Harness.Find<Panel>(c, "panel4"));
                Assert.Equal("255.255.0.0", Harness.Editor(c, 2).IPAddressInString);
                Assert.Equal("255.255.0.0", Harness.Editor(c, 5).IPAddressInString);
            }
        }
    }
}
