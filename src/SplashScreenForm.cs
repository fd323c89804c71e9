/*
 * Shows a borderless window with the product name and version that closes itself after 2000 ms
 * using a timer started in InitializeComponent, so Application.Run on it returns without user
 * input.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LI_Communicator
{
    /// <summary>
    /// Borderless start-up window with the product name and version; it closes itself.
    /// </summary>
    public class SplashScreenForm : Form
    {
        private Label productNameLabel;
        private Label appNameVersionLabel;
        private Timer closeTimer;

        public SplashScreenForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.productNameLabel = new Label();
            this.productNameLabel.Text = Globals.getProductName();
            this.productNameLabel.Font = new Font(FontFamily.GenericSansSerif, 20F, FontStyle.Bold);
            this.productNameLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.productNameLabel.Dock = DockStyle.Fill;

            this.appNameVersionLabel = new Label();
            this.appNameVersionLabel.Text = Globals.getAppNameVersion();
            this.appNameVersionLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.appNameVersionLabel.Dock = DockStyle.Bottom;
            this.appNameVersionLabel.Height = 40;

            // The pause starts with the window; when it ends, Main goes on to the main window.
            this.closeTimer = new Timer();
            this.closeTimer.Interval = 2000;
            this.closeTimer.Tick += new EventHandler(this.closeTimer_Tick);
            this.closeTimer.Start();

            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(400, 200);
            this.ShowInTaskbar = false;
            this.Text = Globals.getAppNameVersion();
            this.Controls.Add(this.productNameLabel);
            this.Controls.Add(this.appNameVersionLabel);
        }

        private void closeTimer_Tick(object sender, EventArgs e)
        {
            // Stopped first so a later tick cannot call Close again.
            this.closeTimer.Stop();
            this.Close();
        }
    }
}
