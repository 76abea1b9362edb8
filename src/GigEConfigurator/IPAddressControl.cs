using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace GigEConfigurator
{
    /// <summary>
    /// Edits one IPv4 address as four octet boxes. An empty octet reads as 0, so a fresh control
    /// reads "0.0.0.0".
    /// </summary>
    public class IPAddressControl : UserControl
    {
        private TextBox[] m_octets = new TextBox[4];

        public IPAddressControl()
        {
            for (int i = 0; i < m_octets.Length; i++)
            {
                m_octets[i] = new TextBox();
                m_octets[i].MaxLength = 3;
                m_octets[i].TextAlign = HorizontalAlignment.Center;
                m_octets[i].Location = new Point(i * 50, 0);
                m_octets[i].Size = new Size(38, 20);
                Controls.Add(m_octets[i]);
                if (i > 0)
                {
                    Label dot = new Label();
                    dot.Text = ".";
                    dot.Location = new Point(i * 50 - 11, 3);
                    dot.Size = new Size(10, 17);
                    Controls.Add(dot);
                }
            }
            Size = new Size(190, 22);
        }

        public string IPAddressInString
        {
            get
            {
                string[] parts = new string[m_octets.Length];
                for (int i = 0; i < m_octets.Length; i++)
                {
                    parts[i] = m_octets[i].Text.Trim().Length == 0 ? "0" : m_octets[i].Text.Trim();
                }
                return String.Join(".", parts);
            }
            set
            {
                string[] parts = (value ?? String.Empty).Split('.');
                for (int i = 0; i < m_octets.Length; i++)
                {
                    m_octets[i].Text = i < parts.Length ? parts[i] : String.Empty;
                }
            }
        }

        public IPAddress IPAddressInByte
        {
            set { IPAddressInString = value.ToString(); }
        }
    }
}
