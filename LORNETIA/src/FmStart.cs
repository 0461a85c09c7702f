using System.Drawing;
using System.Windows.Forms;

namespace LORNETIA
{
    /// <summary>
    /// The splash window shown while the main window loads.
    /// </summary>
    public class FmStart : Form
    {
        private ProgressBar progressBar1;

        public FmStart()
        {
            // Marquee style animates continuously, so no Value or Maximum updates are needed.
            progressBar1 = new ProgressBar { Name = "progressBar1", Style = ProgressBarStyle.Marquee, Location = new Point(40, 110), Size = new Size(320, 18) };
            Controls.Add(progressBar1);
            ClientSize = new Size(400, 240);
            // Borderless and kept off the taskbar, as a splash window.
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            BackColor = Color.White;
            Name = "FmStart";
        }
    }
}
