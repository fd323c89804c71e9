/*
 * Loads saved settings into the main window's controls, lists the serial ports and shows which COM
 * port the device is on. The constructor reads settings.ini through Startup, fills the controls
 * and calls showDevicePort. Only then does it hook the change handlers. Each later user change
 * writes one setting back through a Startup constructor given the same directory. The device port
 * shown is either the chosen static port or the one RegistryAccess finds, and the found port is
 * copied into the shared static SerialPortList.USBVirtualComPort.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LI_Communicator
{
    /// <summary>
    /// Main window: the firmware and voice files, the COM port and the device's port.
    /// </summary>
    public class LI_Communicator : Form
    {
        /// <summary>
        /// Captured once when the window is created, so settings.ini stays in that folder even if
        /// the working directory changes later.
        /// </summary>
        private String curDirectory = Environment.CurrentDirectory;
        /// <summary>
        /// The port last chosen or loaded; showDevicePort displays it when the static box is
        /// checked.
        /// </summary>
        private String comPort;

        internal TextBox firmwareTextBox;
        internal TextBox voiceTextBox;
        internal ComboBox comPortComboBox;
        internal CheckBox useStaticCheckBox;
        internal Label devicePortLabel;

        public LI_Communicator()
        {
            InitializeComponent();

            // Reads settings.ini in the directory the program runs in, or creates it.
            Startup settings = new Startup(curDirectory);
            firmwareTextBox.Text = settings.firmwarePath;
            voiceTextBox.Text = settings.voicePath;
            comPort = settings.comPort;
            comPortComboBox.Items.AddRange(new SerialPortList().GetPortList());
            // comPort keeps the saved value even when that port is absent from the list.
            comPortComboBox.SelectedItem = comPort;
            // Only the exact string "Y" checks the box; any other stored value, including an empty
            // one, leaves it unchecked.
            useStaticCheckBox.Checked = settings.useStaticChecked == "Y";
            // Must follow the line above, because showDevicePort branches on the checkbox state.
            showDevicePort();

            // Hooked after loading, so only the user's changes are saved.
            comPortComboBox.SelectedIndexChanged += new EventHandler(this.comPortComboBox_SelectedIndexChanged);
            useStaticCheckBox.CheckedChanged += new EventHandler(this.useStaticCheckBox_CheckedChanged);
        }

        /// <summary>
        /// Rows sit at tops 20, 60, 100 and 140. The combo box is narrowed to 200 after addRow's
        /// 420, so it ends at x=330 and the checkbox at x=340 fits beside it.
        /// </summary>
        private void InitializeComponent()
        {
            this.firmwareTextBox = new TextBox();
            this.voiceTextBox = new TextBox();
            this.comPortComboBox = new ComboBox();
            this.useStaticCheckBox = new CheckBox();
            this.devicePortLabel = new Label();

            addRow("Firmware file:", this.firmwareTextBox, 20);
            this.firmwareTextBox.ReadOnly = true;
            addBrowseButton(this.firmwareTextBox, new EventHandler(this.firmwareBrowseButton_Click));

            addRow("Voice file:", this.voiceTextBox, 60);
            this.voiceTextBox.ReadOnly = true;
            addBrowseButton(this.voiceTextBox, new EventHandler(this.voiceBrowseButton_Click));

            addRow("COM port:", this.comPortComboBox, 100);
            this.comPortComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comPortComboBox.Width = 200;

            this.useStaticCheckBox.Text = "Use static COM port";
            this.useStaticCheckBox.Location = new Point(340, 100);
            this.useStaticCheckBox.AutoSize = true;
            this.Controls.Add(this.useStaticCheckBox);

            addRow("Device port:", this.devicePortLabel, 140);

            this.Text = Globals.getAppNameVersion();
            this.Size = new Size(Globals.getAppWidth(), Globals.getAppHeight());
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// Puts a caption and its control on one row at the given height.
        /// </summary>
        private void addRow(String caption, Control control, int top)
        {
            Label captionLabel = new Label();
            captionLabel.Text = caption;
            // The caption is set 3 pixels lower than the control so its text lines up. For
            // example, top 100 puts the caption at y=103.
            captionLabel.Location = new Point(20, top + 3);
            captionLabel.AutoSize = true;
            control.Location = new Point(130, top);
            // Starting at x=130 with width 420, every row's control ends at x=550.
            control.Width = 420;
            this.Controls.Add(captionLabel);
            this.Controls.Add(control);
        }

        private void addBrowseButton(TextBox pathTextBox, EventHandler click)
        {
            Button browseButton = new Button();
            browseButton.Text = "Browse...";
            // Placed at x=560, just past the 550 edge, and 1 pixel above the field. This relies on
            // addRow having already positioned pathTextBox.
            browseButton.Location = new Point(560, pathTextBox.Top - 1);
            browseButton.Click += click;
            this.Controls.Add(browseButton);
        }

        private void firmwareBrowseButton_Click(object sender, EventArgs e)
        {
            String file = chooseFile();
            // A cancelled dialog gives null, so nothing is saved or shown.
            if (file != null)
            {
                // The null arguments leave the voice path and static flag in the file unchanged.
                new Startup(file, null, null, curDirectory);
                firmwareTextBox.Text = file;
            }
        }

        private void voiceBrowseButton_Click(object sender, EventArgs e)
        {
            String file = chooseFile();
            if (file != null)
            {
                new Startup(null, file, null, curDirectory);
                voiceTextBox.Text = file;
            }
        }

        private String chooseFile()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
            }
        }

        private void comPortComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            comPort = (String)comPortComboBox.SelectedItem;
            new Startup(comPort, curDirectory);
            // When unchecked, the label comes from the registry and does not depend on comPort, so
            // there is nothing to refresh.
            if (useStaticCheckBox.Checked)
            {
                showDevicePort();
            }
        }

        private void useStaticCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Stored as "Y" or "N", the same form the constructor reads back.
            new Startup(null, null, useStaticCheckBox.Checked ? "Y" : "N", curDirectory);
            showDevicePort();
        }

        /// <summary>
        /// Shows the static port when it is checked, else finds the device's port in the registry.
        /// </summary>
        private void showDevicePort()
        {
            if (useStaticCheckBox.Checked)
            {
                devicePortLabel.Text = "Static COM port: " + comPort;
                return;
            }
            // The constructor performs the lookup and leaves its result in the static
            // RegistryAccess.registryValue.
            new RegistryAccess();
            SerialPortList.USBVirtualComPort = RegistryAccess.registryValue;
            // Null when no device is attached or no PortName key exists for it.
            if (SerialPortList.USBVirtualComPort == null)
            {
                devicePortLabel.Text = "No " + Globals.getShortProductName() + " device found";
            }
            else
            {
                devicePortLabel.Text = SerialPortList.USBVirtualComPort;
            }
        }
    }
}
