/*
 * Lets the user pick Record or Play and a file, then drives a Logger on a serial port from Start
 * and Stop buttons. The form holds one Logger for its whole life, and each button or mode change
 * ends with EnableSelection, so the buttons track whether the logger thread is alive. Stop, Exit
 * and closing the window all call Logger.Stop, which releases the port and the file.
 */
using System;
using System.IO.Ports;
using System.Drawing;
using System.Windows.Forms;

namespace LogSerial
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Created once in the constructor and reused for every session; Logger.Start itself ends
        /// any earlier session first.
        /// </summary>
        private Logger m_pLogger;

        public Form1()
        {
            InitializeComponent();

            m_pLogger = new Logger();
            EnableSelection();
        }

        /// <summary>
        /// File controls are enabled only when a mode is chosen. Start and Stop mirror whether the
        /// logger thread is alive.
        /// </summary>
        void EnableSelection()
        {
            textBoxPathName.Enabled = (radioButtonRecord.Checked || radioButtonPlay.Checked);
            buttonFileName.Enabled = (radioButtonRecord.Checked || radioButtonPlay.Checked);
            buttonStart.Enabled = (!m_pLogger.Started());
            buttonStop.Enabled = (m_pLogger.Started());

        }

        private void radioButtonMode_CheckedChanged(object sender, EventArgs e)
        {
            EnableSelection();
        }

        private void buttonFileName_Click(object sender, EventArgs e)
        {
            // Record creates the file, so it asks where to save; Play needs an existing file.
            using (FileDialog dialog = radioButtonRecord.Checked ? (FileDialog)new SaveFileDialog() : new OpenFileDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    textBoxPathName.Text = dialog.FileName;
                }
            }
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            // When several ports exist, the loop leaves the last name returned; with none, the
            // name stays empty and no session starts.
            String InputName = "";
            foreach (String Name in System.IO.Ports.SerialPort.GetPortNames())
            {
                InputName = Name;
            }
            if (!string.IsNullOrEmpty(InputName))
            {
                // Any state other than Record being checked, including neither mode button
                // checked, is passed as Play.
                bool bStarted = m_pLogger.Start(InputName, textBoxPathName.Text, radioButtonRecord.Checked ? Logger.Mode.ModeRecord : Logger.Mode.ModePlay, checkBoxRepeat.Checked);
                if (bStarted == false)
                {
                    StatusInformation.Text = "Started Process Failed";
                }
                else
                {
                    StatusInformation.Text = "Start Capturing LPEBLOG";
                    EnableSelection();
                }
            }
            else
            {
                StatusInformation.Text = "PortNameisWrong";
                StatusInformation.ForeColor = Color.Red;
            }
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            m_pLogger.Stop();
            EnableSelection();
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            m_pLogger.Stop();
            // Stop runs first so the port and the file are released before the form is disposed.
            Dispose();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close box ends the session as Exit does, so the file is complete.
            m_pLogger.Stop();
        }
    }
}
