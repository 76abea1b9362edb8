/*
 * Checks the rules and failure paths beneath the jobs: address validation, adapter matching by
 * status, skipped register writes, refusals and camera errors during IP writes, and which controls
 * stay enabled. Most tests start the main form through a Harness and provoke errors by removing a
 * camera's line from the file after the camera was selected. The validator test calls
 * IPAddressValidator directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Xunit;

namespace GigEConfigurator.Tests
{
    /// <summary>The rules, branches and error paths that the jobs rest on.</summary>
    public class RuleTests
    {
        [Fact]
        public void ValidatorNamesTheBadFieldAndAcceptsGoodValues()
        {
            string error = "";
            // A valid triple leaves error empty and returns the parsed mask.
            IPConfiguration config = IPAddressValidator.ValidateIPConfig("10.1.2.3", "255.255.0.0", "10.1.0.1", ref error);
            Assert.Equal("", error);
            Assert.Equal("255.255.0.0", config.NetMask.ToString());
            // 256 is outside the octet range, so the message names the IP address.
            IPAddressValidator.ValidateIPConfig("10.1.2.256", "255.255.0.0", "10.1.0.1", ref error);
            Assert.Contains("IP address", error);
            // Cleared before each call so a message from the previous call cannot satisfy the next
            // check.
            error = "";
            IPAddressValidator.ValidateIPConfig("10.1.2.3", "255.0.255.0", "10.1.0.1", ref error);
            Assert.Contains("subnet mask", error);
            error = "";
            // A gateway with only two parts is rejected.
            IPAddressValidator.ValidateIPConfig("10.1.2.3", "255.255.0.0", "10.1", ref error);
            Assert.Contains("default gateway", error);
        }

        [Fact]
        public void SetAdapterReadsDownAdaptersThroughNetshAndLeavesOthersUnnamed()
        {
            using (var h = new Harness())
            {
                h.Start();
                var c = h.Select(Harness.Good);
                // A Down adapter is still matched; the harness put the folder holding netsh first
                // on PATH.
                c.SetAdapter(new[] { AdapterView.Loopback(OperationalStatus.Down) });
                Assert.Equal("lo", Harness.Text(c, "txt_Adapter"));
                // An adapter of Unknown status is not named, even though it is on the camera's
                // network.
                c.SetAdapter(new[] { AdapterView.Loopback(OperationalStatus.Unknown) });
                Assert.Equal("", Harness.Text(c, "txt_Adapter"));
                c = h.Select(Harness.Bad);
                c.SetAdapter(new[] { AdapterView.Loopback(OperationalStatus.Up), AdapterView.Loopback(OperationalStatus.Down) });
                Assert.Equal("", Harness.Text(c, "txt_Adapter"));
            }
        }

        [Fact]
        public void RegisterBitWriteIsSkippedWhenTheBitAlreadyMatches()
        {
            using (var h = new Harness())
            {
                h.Start();
                var c = h.Select(Harness.Good);
                // Sets the register in the file to 0x00000007 behind the control's back, so the
                // DHCP bit is already set.
                File.WriteAllText(h.CamerasPath, File.ReadAllText(h.CamerasPath).Replace("0x00000005", "0x00000007"));
                DateTime old = new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                // An old write time reveals any rewrite of the file.
                File.SetLastWriteTimeUtc(h.CamerasPath, old);
                Harness.Find<CheckBox>(c, "checkBoxIpDHCP").Checked = true;
                // Checking DHCP wrote nothing, because the bit already matched.
                Assert.Equal(old, File.GetLastWriteTimeUtc(h.CamerasPath));
                Harness.Find<CheckBox>(c, "checkBoxIpDHCP").Checked = false;
                // Unchecking still writes and clears the bit, so 0x00000007 becomes 0x00000005.
                Assert.Equal("0x00000005", h.Camera(Harness.Good)[10]);
            }
        }

        [Fact]
        public void SetCurrentIpStopsOnBadEntryRefusalAndSdkError()
        {
            using (var h = new Harness())
            {
                h.Start();
                var c = h.Select(Harness.Good);
                // An invalid mask stops the action before the confirmation.
                Harness.Editor(c, 2).IPAddressInString = "255.0.255.0";
                Harness.Click(c, "buttonSetCurrentIpAddress");
                Assert.True(h.Saw("Invalid entry: The subnet mask"));
                Assert.False(h.Saw("Confirm current IP settings"));

                Harness.Editor(c, 2).IPAddressInString = "255.0.0.0";
                Harness.Editor(c, 1).IPAddressInString = "127.0.0.52";
                // Refusing the confirmation leaves field 7 at 127.0.0.50.
                h.Answer = caption => DialogResult.No;
                Harness.Click(c, "buttonSetCurrentIpAddress");
                Assert.Equal("127.0.0.50", h.Camera(Harness.Good)[7]);

                h.Answer = caption => DialogResult.Yes;
                // With the line gone, the write fails with an error naming the MAC address, and
                // the node is kept.
                h.Remove(Harness.Good);
                Harness.Click(c, "buttonSetCurrentIpAddress");
                Assert.True(h.Saw("There was an error writing the current IP configuration to the camera. Error: No camera with MAC address"));
                Assert.NotNull(h.CameraNode(Harness.Good));
            }
        }

        [Fact]
        public void AutomaticForceErrorStillRefreshesAndLeavesThePanelEmptyWhenTheCameraIsGone()
        {
            using (var h = new Harness())
            {
                h.Start();
                var c = h.Select(Harness.Bad);
                // The line is removed after selection, so the click runs against a camera that is
                // gone.
                h.Remove(Harness.Bad);
                Harness.Click(c, "buttonAutoForceIP");
                Assert.True(h.Saw("Error automatically setting IP configuration to camera"));
                // The tree is refreshed even after the error, which drops the node and empties the
                // panel.
                Assert.DoesNotContain(h.Nodes().OfType<MELREMEXDeviceNode>(), n => n.SerialNumber == Harness.Bad);
                Assert.Null(h.Showing);
            }
        }

        [Fact]
        public void SetPersistentIpShowsTheSdkErrorInsteadOfSuccess()
        {
            using (var h = new Harness())
            {
                h.Start();
                var c = h.Select(Harness.Good);
                h.Remove(Harness.Good);
                // The confirmation is still shown, followed by the error instead of the success
                // message.
                Harness.Click(c, "buttonSetPersistentIpAddress");
                Assert.True(h.Saw("Confirm persistent IP settings for camera"));
                Assert.True(h.Saw("Error writing persistent IP configuration to camera"));
                Assert.False(h.Saw("Success writing persistent IP configuration"));
            }
        }

        [Fact]
        public void DisablingKeepsCurrentIpActionsOnlyForABadCamera()
        {
            using (var h = new Harness())
            {
                h.Start();
                var c = h.Select(Harness.Good);
                // For a good camera (false), both current-IP buttons are disabled as well.
                c.DisableControls(false);
                Assert.False(Harness.Find<Button>(c, "buttonSetCurrentIpAddress").Enabled);
                Assert.False(Harness.Find<Button>(c, "buttonAutoForceIP").Enabled);
                c.EnableControls();
                // For a bad camera those buttons stay enabled while the others, such as test
                // connection, are disabled.
                c.DisableControls(true);
                Assert.True(Harness.Find<Button>(c, "buttonSetCurrentIpAddress").Enabled);
                Assert.False(Harness.Find<Button>(c, "buttonTestConnection").Enabled);
                c.EnableControls();
                // EnableControls re-enables the LLA box as well.
                Assert.True(Harness.Find<CheckBox>(c, "checkBoxIpLLA").Enabled);
            }
        }
    }
}
