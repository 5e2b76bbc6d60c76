namespace Announcer
{
    partial class frmConfig
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.lblServer = new System.Windows.Forms.Label();
			this.cmbServer = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtMessage = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.numMessage = new System.Windows.Forms.NumericUpDown();
			this.radMessageTypeOnConnect = new System.Windows.Forms.RadioButton();
			this.radMessageTypeTimer = new System.Windows.Forms.RadioButton();
			this.chkPrivate = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.numInterval = new System.Windows.Forms.NumericUpDown();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.chkEnable = new System.Windows.Forms.CheckBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.pnlTimerMessage = new System.Windows.Forms.Panel();
			this.pnlOnConnect = new System.Windows.Forms.Panel();
			this.pnlGeral = new System.Windows.Forms.Panel();
			this.btnSave = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numInterval)).BeginInit();
			this.pnlTimerMessage.SuspendLayout();
			this.pnlOnConnect.SuspendLayout();
			this.pnlGeral.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblServer
			// 
			this.lblServer.AutoSize = true;
			this.lblServer.Location = new System.Drawing.Point(5, 15);
			this.lblServer.Name = "lblServer";
			this.lblServer.Size = new System.Drawing.Size(38, 13);
			this.lblServer.TabIndex = 3;
			this.lblServer.Text = "Server";
			// 
			// cmbServer
			// 
			this.cmbServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbServer.FormattingEnabled = true;
			this.cmbServer.Location = new System.Drawing.Point(64, 11);
			this.cmbServer.Name = "cmbServer";
			this.cmbServer.Size = new System.Drawing.Size(232, 21);
			this.cmbServer.TabIndex = 2;
			this.cmbServer.SelectedIndexChanged += new System.EventHandler(this.cmbServer_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(1, 61);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(31, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "Text:";
			// 
			// txtMessage
			// 
			this.txtMessage.Location = new System.Drawing.Point(60, 58);
			this.txtMessage.Name = "txtMessage";
			this.txtMessage.Size = new System.Drawing.Size(565, 20);
			this.txtMessage.TabIndex = 5;
			// 
			// label2
			// 
			this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(53, 13);
			this.label2.TabIndex = 6;
			this.label2.Text = "Message:";
			// 
			// numMessage
			// 
			this.numMessage.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.numMessage.Location = new System.Drawing.Point(62, 5);
			this.numMessage.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.numMessage.Name = "numMessage";
			this.numMessage.ReadOnly = true;
			this.numMessage.Size = new System.Drawing.Size(120, 20);
			this.numMessage.TabIndex = 7;
			this.numMessage.ValueChanged += new System.EventHandler(this.numMessage_ValueChanged);
			// 
			// radMessageTypeOnConnect
			// 
			this.radMessageTypeOnConnect.AutoSize = true;
			this.radMessageTypeOnConnect.Location = new System.Drawing.Point(61, 6);
			this.radMessageTypeOnConnect.Name = "radMessageTypeOnConnect";
			this.radMessageTypeOnConnect.Size = new System.Drawing.Size(82, 17);
			this.radMessageTypeOnConnect.TabIndex = 8;
			this.radMessageTypeOnConnect.Text = "On Connect";
			this.radMessageTypeOnConnect.UseVisualStyleBackColor = true;
			this.radMessageTypeOnConnect.CheckedChanged += new System.EventHandler(this.radMessageTypeOnConnect_CheckedChanged);
			// 
			// radMessageTypeTimer
			// 
			this.radMessageTypeTimer.AutoSize = true;
			this.radMessageTypeTimer.Checked = true;
			this.radMessageTypeTimer.Location = new System.Drawing.Point(4, 6);
			this.radMessageTypeTimer.Name = "radMessageTypeTimer";
			this.radMessageTypeTimer.Size = new System.Drawing.Size(51, 17);
			this.radMessageTypeTimer.TabIndex = 9;
			this.radMessageTypeTimer.TabStop = true;
			this.radMessageTypeTimer.Text = "Timer";
			this.radMessageTypeTimer.UseVisualStyleBackColor = true;
			this.radMessageTypeTimer.CheckedChanged += new System.EventHandler(this.radMessageTypeTimer_CheckedChanged);
			// 
			// chkPrivate
			// 
			this.chkPrivate.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.chkPrivate.AutoSize = true;
			this.chkPrivate.Location = new System.Drawing.Point(157, 3);
			this.chkPrivate.Name = "chkPrivate";
			this.chkPrivate.Size = new System.Drawing.Size(172, 17);
			this.chkPrivate.TabIndex = 10;
			this.chkPrivate.Text = "Send only to connecting player";
			this.chkPrivate.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(351, 9);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(184, 13);
			this.label3.TabIndex = 11;
			this.label3.Text = "Interval after last message (Seconds):";
			// 
			// numInterval
			// 
			this.numInterval.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.numInterval.Location = new System.Drawing.Point(539, 5);
			this.numInterval.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
			this.numInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numInterval.Name = "numInterval";
			this.numInterval.Size = new System.Drawing.Size(88, 20);
			this.numInterval.TabIndex = 12;
			this.numInterval.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(218, 153);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 13;
			this.btnOk.Text = "Ok";
			this.btnOk.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(358, 153);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 14;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// chkEnable
			// 
			this.chkEnable.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.chkEnable.AutoSize = true;
			this.chkEnable.Location = new System.Drawing.Point(2, 3);
			this.chkEnable.Name = "chkEnable";
			this.chkEnable.Size = new System.Drawing.Size(149, 17);
			this.chkEnable.TabIndex = 15;
			this.chkEnable.Text = "Enable welcome message";
			this.chkEnable.UseVisualStyleBackColor = true;
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnAdd.Location = new System.Drawing.Point(189, 4);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(75, 23);
			this.btnAdd.TabIndex = 16;
			this.btnAdd.Text = "Add";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnRemove.Location = new System.Drawing.Point(270, 4);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(75, 23);
			this.btnRemove.TabIndex = 17;
			this.btnRemove.Text = "Remove";
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// pnlTimerMessage
			// 
			this.pnlTimerMessage.Controls.Add(this.label2);
			this.pnlTimerMessage.Controls.Add(this.btnRemove);
			this.pnlTimerMessage.Controls.Add(this.numMessage);
			this.pnlTimerMessage.Controls.Add(this.btnAdd);
			this.pnlTimerMessage.Controls.Add(this.label3);
			this.pnlTimerMessage.Controls.Add(this.numInterval);
			this.pnlTimerMessage.Location = new System.Drawing.Point(0, 26);
			this.pnlTimerMessage.Name = "pnlTimerMessage";
			this.pnlTimerMessage.Size = new System.Drawing.Size(631, 30);
			this.pnlTimerMessage.TabIndex = 18;
			// 
			// pnlOnConnect
			// 
			this.pnlOnConnect.Controls.Add(this.chkEnable);
			this.pnlOnConnect.Controls.Add(this.chkPrivate);
			this.pnlOnConnect.Location = new System.Drawing.Point(149, 3);
			this.pnlOnConnect.Name = "pnlOnConnect";
			this.pnlOnConnect.Size = new System.Drawing.Size(331, 22);
			this.pnlOnConnect.TabIndex = 19;
			// 
			// pnlGeral
			// 
			this.pnlGeral.Controls.Add(this.btnSave);
			this.pnlGeral.Controls.Add(this.radMessageTypeTimer);
			this.pnlGeral.Controls.Add(this.pnlOnConnect);
			this.pnlGeral.Controls.Add(this.label1);
			this.pnlGeral.Controls.Add(this.pnlTimerMessage);
			this.pnlGeral.Controls.Add(this.txtMessage);
			this.pnlGeral.Controls.Add(this.radMessageTypeOnConnect);
			this.pnlGeral.Enabled = false;
			this.pnlGeral.Location = new System.Drawing.Point(8, 38);
			this.pnlGeral.Name = "pnlGeral";
			this.pnlGeral.Size = new System.Drawing.Size(637, 109);
			this.pnlGeral.TabIndex = 20;
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(59, 82);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(110, 23);
			this.btnSave.TabIndex = 20;
			this.btnSave.Text = "Save Message";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// frmConfig
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(650, 185);
			this.Controls.Add(this.pnlGeral);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.lblServer);
			this.Controls.Add(this.cmbServer);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmConfig";
			this.Text = "Announcer Config";
			((System.ComponentModel.ISupportInitialize)(this.numMessage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numInterval)).EndInit();
			this.pnlTimerMessage.ResumeLayout(false);
			this.pnlTimerMessage.PerformLayout();
			this.pnlOnConnect.ResumeLayout(false);
			this.pnlOnConnect.PerformLayout();
			this.pnlGeral.ResumeLayout(false);
			this.pnlGeral.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblServer;
        private System.Windows.Forms.ComboBox cmbServer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtMessage;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numMessage;
        private System.Windows.Forms.RadioButton radMessageTypeOnConnect;
        private System.Windows.Forms.RadioButton radMessageTypeTimer;
        private System.Windows.Forms.CheckBox chkPrivate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numInterval;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkEnable;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Panel pnlTimerMessage;
        private System.Windows.Forms.Panel pnlOnConnect;
        private System.Windows.Forms.Panel pnlGeral;
        private System.Windows.Forms.Button btnSave;
    }
}
