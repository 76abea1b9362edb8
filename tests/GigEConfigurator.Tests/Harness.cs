/*
 * Drives the configurator's main form end to end from xUnit tests, with cameras described by lines
 * in a temporary file. The constructor writes that file, points the FLYCAPTURE2_CAMERAS variable
 * at it, puts the repository's stubs directory first on PATH and starts a 50 ms timer. Each tick
 * closes every open modal window with the result chosen by Answer and logs its caption and text in
 * Shown. Tests then call Start, drive the form through Select, Click, Editor and RaiseLeave, and
 * check the results with Camera, Saw and Showing. Environment variables and Application.OpenForms
 * are process-wide, so the assembly runs its tests one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GigEConfigurator.Tests
{
    /// <summary>
    /// Writes a cameras file for the SDK stand-in, puts stubs/ on PATH, starts the main form and
    /// answers every modal window (message boxes and dialogs) it opens, recording what they said.
    /// </summary>
    sealed class Harness : IDisposable
    {
        /// <summary>
        /// Serial numbers of the two default cameras: Good's line sits on the 127.x network with
        /// register 0x00000005, and Bad's on 169.254.x with register 0x00000004.
        /// </summary>
        public const uint Good = 13020001, Bad = 13020002;
        /// <summary>
        /// Created empty here, filled by the constructor and deleted by Dispose.
        /// </summary>
        public readonly string CamerasPath = Path.GetTempFileName();
        /// <summary>
        /// One entry per answered modal window, in the form "caption: text", which Saw searches.
        /// </summary>
        public readonly List<string> Shown = new List<string>();
        /// <summary>
        /// Picks each modal window's result from its caption; it defaults to Yes so confirmations
        /// go ahead, and tests swap it to refuse.
        /// </summary>
        public Func<string, DialogResult> Answer = caption => DialogResult.Yes;
        public MainForm Form;
        /// <summary>
        /// A Windows Forms timer, so its ticks run on the UI thread and keep firing while a modal
        /// dialog runs its own message loop.
        /// </summary>
        private readonly Timer m_timer = new Timer();

        public Harness(params string[] cameraLines)
        {
            // With no lines given, the two default cameras are written; Camera skips the leading
            // "#" line.
            File.WriteAllLines(CamerasPath, new[] { "# test cameras" }.Concat(cameraLines.Length > 0 ? cameraLines : Default()));
            Environment.SetEnvironmentVariable("FLYCAPTURE2_CAMERAS", CamerasPath);
            string stubs = Path.Combine(RepoRoot(), "stubs");
            string path = Environment.GetEnvironmentVariable("PATH");
            // PATH is split on ':' so the stubs directory is added only once when several
            // harnesses run in one process.
            if (!path.Split(':').Contains(stubs))
                Environment.SetEnvironmentVariable("PATH", stubs + ":" + path);
            m_timer.Interval = 50;
            m_timer.Tick += (s, e) => AnswerModals();
            m_timer.Start();
        }

        public static string[] Default()
        {
            return new[]
            {
                Line(Good, "127.0.0.50", "255.0.0.0", "0x00000005", "127.0.0.60"),
                Line(Bad, "169.254.33.7", "255.255.0.0", "0x00000004", "0.0.0.0"),
            };
        }

        public static string Line(uint serial, string ip, string mask, string register, string persistentIp)
        {
            return String.Join(";", serial, "GC-" + serial, "Vendor", "Sensor", "640x480", "1.0", "02:00:5E:00:00:" + (serial % 100).ToString("X2"),
                ip, mask, "0.0.0.0", register, persistentIp, "255.0.0.0", "127.0.0.1", "name", "url1", "url2", "Jan 1 2025");
        }

        /// <summary>
        /// Must run before Tree, Select or Showing, which all search Form.
        /// </summary>
        public MainForm Start()
        {
            Form = new MainForm();
            Form.Show();
            return Form;
        }

        public TreeView Tree { get { return Find<TreeView>(Form, "treeViewCameras"); } }

        public IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes = null)
        {
            // Walks depth-first, yielding each node before its children; with no argument it
            // starts from the tree's roots.
            foreach (TreeNode node in nodes ?? Tree.Nodes)
            {
                yield return node;
                foreach (TreeNode child in Nodes(node.Nodes))
                    yield return child;
            }
        }

        public MELREMEXDeviceNode CameraNode(uint serial)
        {
            // Single throws unless exactly one camera node has this serial, so a missing or
            // duplicated camera fails the test here.
            return Nodes().OfType<MELREMEXDeviceNode>().Single(n => n.SerialNumber == serial);
        }

        /// <summary>Selects the camera's node as a click would and returns the control shown.</summary>
        public MELREMEXDeviceControl Select(uint serial)
        {
            // Clearing the selection first makes selecting the already selected node a real
            // change, so reselecting rebuilds the shown control.
            Tree.SelectedNode = null;
            Tree.SelectedNode = CameraNode(serial);
            return Showing;
        }

        /// <summary>The control the main form's panel shows, or null when it is empty.</summary>
        public MELREMEXDeviceControl Showing
        {
            // SingleOrDefault gives null for an empty panel and throws if the panel holds more
            // than one camera control.
            get { return Find<Panel>(Form, "panelCamera").Controls.OfType<MELREMEXDeviceControl>().SingleOrDefault(); }
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants by name; Single fails the test when the name is missing or
            // repeated.
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static string Text(Control parent, string name)
        {
            return Find<Control>(parent, name).Text;
        }

        /// <summary>The address editor in one of the control's panels (1-3 current, 4-6 persistent).</summary>
        public static IPAddressControl Editor(Control control, int panel)
        {
            // The editor is taken to be the panel's first child control.
            return (IPAddressControl)Find<Panel>(control, "panel" + panel).Controls[0];
        }

        public static void Click(Control parent, string name)
        {
            Find<Button>(parent, name).PerformClick();
        }

        public static void RaiseLeave(Control control)
        {
            // OnLeave is protected, so reflection calls it to raise Leave without moving focus.
            typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        public string[] Camera(uint serial)
        {
            // Returns the matching line split on ';', so index 7 is the current IP and index 10
            // the register; comment lines are ignored.
            return File.ReadAllLines(CamerasPath).Where(l => !l.StartsWith("#")).Select(l => l.Split(';')).Single(f => f[0] == serial.ToString());
        }

        public void Remove(uint serial)
        {
            // Matching on the serial plus ';' keeps 13020001 from also removing a line whose
            // serial merely starts with it.
            File.WriteAllLines(CamerasPath, File.ReadAllLines(CamerasPath).Where(l => !l.StartsWith(serial + ";")));
        }

        public bool Saw(string captionOrText)
        {
            // A substring match over "caption: text", so either part of a window's record can be
            // checked.
            return Shown.Any(s => s.Contains(captionOrText));
        }

        /// <summary>The first up, non-loopback host adapter with an IPv4 address, or null.</summary>
        public static Tuple<NetworkInterface, UnicastIPAddressInformation> UpAdapter()
        {
            // Returns null on hosts with no such adapter, and tests then skip the checks that need
            // one.
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(a => a.OperationalStatus == OperationalStatus.Up && a.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .SelectMany(a => a.GetIPProperties().UnicastAddresses.Where(u => u.Address.AddressFamily == AddressFamily.InterNetwork)
                    .Select(u => Tuple.Create(a, u)))
                .FirstOrDefault();
        }

        private void AnswerModals()
        {
            // The forms are copied to a list first, because setting DialogResult closes a form and
            // changes OpenForms during the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                // When the form's type has a private msgbox_text field, its value is the message;
                // otherwise the texts of the form's direct child controls are joined with spaces.
                FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                string text = message != null ? (string)message.GetValue(form)
                    : String.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text));
                Shown.Add(form.Text + ": " + text);
                // Setting DialogResult on a modal form ends its ShowDialog call with that result.
                form.DialogResult = Answer(form.Text);
            }
        }

        private static string RepoRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs from the test binaries' folder until it finds one holding stubs/netsh;
            // trimming the trailing separator makes GetDirectoryName return the parent rather than
            // the same folder.
            while (!File.Exists(Path.Combine(dir, "stubs", "netsh")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            return dir;
        }

        public void Dispose()
        {
            // The timer stops first so that no further tick runs while the form is torn down.
            m_timer.Stop();
            m_timer.Dispose();
            if (Form != null)
                Form.Dispose();
            File.Delete(CamerasPath);
        }
    }

    /// <summary>A host adapter seen with another operational status.</summary>
    class AdapterView : NetworkInterface
    {
        /// <summary>
        /// The wrapped adapter: every member is forwarded to it except OperationalStatus, which is
        /// replaced by m_status.
        /// </summary>
        private readonly NetworkInterface m_adapter;
        private readonly OperationalStatus m_status;

        public AdapterView(NetworkInterface adapter, OperationalStatus status)
        {
            m_adapter = adapter;
            m_status = status;
        }

        public override string Name { get { return m_adapter.Name; } }
        public override string Id { get { return m_adapter.Id; } }
        public override OperationalStatus OperationalStatus { get { return m_status; } }
        public override NetworkInterfaceType NetworkInterfaceType { get { return m_adapter.NetworkInterfaceType; } }
        public override PhysicalAddress GetPhysicalAddress() { return m_adapter.GetPhysicalAddress(); }
        public override IPInterfaceProperties GetIPProperties() { return m_adapter.GetIPProperties(); }

        public static NetworkInterface Loopback(OperationalStatus status)
        {
            // First throws when the host has no loopback adapter.
            return new AdapterView(NetworkInterface.GetAllNetworkInterfaces().First(a => a.NetworkInterfaceType == NetworkInterfaceType.Loopback), status);
        }
    }
}
