using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace GigEConfigurator
{
    /// <summary>
    /// A "please wait" window. ShowModeless is run on its own thread: it shows the window, keeps
    /// it painted and closes it once another thread sets Exit.
    /// </summary>
    public class WaitDialog : Form
    {
        public volatile bool Exit;

        public WaitDialog()
        {
            Label labelWait = new Label();
            labelWait.Text = "Please wait while the cameras are configured...";
            labelWait.Location = new Point(12, 20);
            labelWait.Size = new Size(300, 20);
            Controls.Add(labelWait);
            ClientSize = new Size(324, 60);
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Text = "Please wait";
        }

        public void ShowModeless()
        {
            Show();
            while (!Exit)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            Close();
        }
    }
}
