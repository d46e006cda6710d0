namespace LogSerial
{
    partial class Form1
    {
        private void InitializeComponent()
        {
            this.radioButtonRecord = new System.Windows.Forms.RadioButton();
            this.radioButtonPlay = new System.Windows.Forms.RadioButton();
            this.checkBoxRepeat = new System.Windows.Forms.CheckBox();
            this.textBoxPathName = new System.Windows.Forms.TextBox();
            this.buttonFileName = new System.Windows.Forms.Button();
            this.buttonStart = new System.Windows.Forms.Button();
            this.buttonStop = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.StatusInformation = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // radioButtonRecord
            // 
            this.radioButtonRecord.Location = new System.Drawing.Point(12, 12);
            this.radioButtonRecord.Name = "radioButtonRecord";
            this.radioButtonRecord.Size = new System.Drawing.Size(75, 20);
            this.radioButtonRecord.Text = "Record";
            this.radioButtonRecord.CheckedChanged += new System.EventHandler(this.radioButtonMode_CheckedChanged);
            // 
            // radioButtonPlay
            // 
            this.radioButtonPlay.Location = new System.Drawing.Point(93, 12);
            this.radioButtonPlay.Name = "radioButtonPlay";
            this.radioButtonPlay.Size = new System.Drawing.Size(75, 20);
            this.radioButtonPlay.Text = "Play";
            this.radioButtonPlay.CheckedChanged += new System.EventHandler(this.radioButtonMode_CheckedChanged);
            // 
            // checkBoxRepeat
            // 
            this.checkBoxRepeat.Location = new System.Drawing.Point(174, 12);
            this.checkBoxRepeat.Name = "checkBoxRepeat";
            this.checkBoxRepeat.Size = new System.Drawing.Size(75, 20);
            this.checkBoxRepeat.Text = "Repeat";
            // 
            // textBoxPathName
            // 
            this.textBoxPathName.Location = new System.Drawing.Point(12, 42);
            this.textBoxPathName.Name = "textBoxPathName";
            this.textBoxPathName.Size = new System.Drawing.Size(300, 20);
            // 
            // buttonFileName
            // 
            this.buttonFileName.Location = new System.Drawing.Point(318, 40);
            this.buttonFileName.Name = "buttonFileName";
            this.buttonFileName.Size = new System.Drawing.Size(30, 23);
            this.buttonFileName.Text = "...";
            this.buttonFileName.Click += new System.EventHandler(this.buttonFileName_Click);
            // 
            // buttonStart
            // 
            this.buttonStart.Location = new System.Drawing.Point(12, 74);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(75, 23);
            this.buttonStart.Text = "Start";
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // buttonStop
            // 
            this.buttonStop.Location = new System.Drawing.Point(93, 74);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(75, 23);
            this.buttonStop.Text = "Stop";
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Location = new System.Drawing.Point(273, 74);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(75, 23);
            this.buttonExit.Text = "Exit";
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // StatusInformation
            // 
            this.StatusInformation.Location = new System.Drawing.Point(12, 108);
            this.StatusInformation.Name = "StatusInformation";
            this.StatusInformation.Size = new System.Drawing.Size(336, 20);
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(360, 136);
            this.Controls.Add(this.radioButtonRecord);
            this.Controls.Add(this.radioButtonPlay);
            this.Controls.Add(this.checkBoxRepeat);
            this.Controls.Add(this.textBoxPathName);
            this.Controls.Add(this.buttonFileName);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.StatusInformation);
            this.Name = "Form1";
            this.Text = "LogSerial";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton radioButtonRecord;
        private System.Windows.Forms.RadioButton radioButtonPlay;
        private System.Windows.Forms.CheckBox checkBoxRepeat;
        private System.Windows.Forms.TextBox textBoxPathName;
        private System.Windows.Forms.Button buttonFileName;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.Label StatusInformation;
    }
}
