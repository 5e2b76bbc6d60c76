namespace ReservedSlots {
    partial class frmConfig {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.lstPresent = new System.Windows.Forms.ListBox();
            this.lstReserved = new System.Windows.Forms.ListBox();
            this.lblServer = new System.Windows.Forms.Label();
            this.cmbServer = new System.Windows.Forms.ComboBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRem = new System.Windows.Forms.Button();
            this.lblPresent = new System.Windows.Forms.Label();
            this.lblReserver = new System.Windows.Forms.Label();
            this.chkEnable = new System.Windows.Forms.CheckBox();
            this.btnAddAll = new System.Windows.Forms.Button();
            this.numTotalSlots = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.numReservedSlots = new System.Windows.Forms.NumericUpDown();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numTotalSlots)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numReservedSlots)).BeginInit();
            this.SuspendLayout();
            // 
            // lstPresent
            // 
            this.lstPresent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstPresent.FormattingEnabled = true;
            this.lstPresent.Location = new System.Drawing.Point(12, 65);
            this.lstPresent.Name = "lstPresent";
            this.lstPresent.Size = new System.Drawing.Size(190, 275);
            this.lstPresent.TabIndex = 0;
            // 
            // lstReserved
            // 
            this.lstReserved.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstReserved.FormattingEnabled = true;
            this.lstReserved.Location = new System.Drawing.Point(290, 65);
            this.lstReserved.Name = "lstReserved";
            this.lstReserved.Size = new System.Drawing.Size(190, 275);
            this.lstReserved.TabIndex = 1;
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Location = new System.Drawing.Point(13, 15);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(38, 13);
            this.lblServer.TabIndex = 3;
            this.lblServer.Text = "Server";
            // 
            // cmbServer
            // 
            this.cmbServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbServer.FormattingEnabled = true;
            this.cmbServer.Location = new System.Drawing.Point(57, 12);
            this.cmbServer.Name = "cmbServer";
            this.cmbServer.Size = new System.Drawing.Size(232, 21);
            this.cmbServer.TabIndex = 2;
            this.cmbServer.SelectedIndexChanged += new System.EventHandler(this.cmbServer_SelectedIndexChanged);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(208, 69);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRem
            // 
            this.btnRem.Location = new System.Drawing.Point(208, 150);
            this.btnRem.Name = "btnRem";
            this.btnRem.Size = new System.Drawing.Size(75, 23);
            this.btnRem.TabIndex = 5;
            this.btnRem.Text = "Remove";
            this.btnRem.UseVisualStyleBackColor = true;
            this.btnRem.Click += new System.EventHandler(this.btnRem_Click);
            // 
            // lblPresent
            // 
            this.lblPresent.AutoSize = true;
            this.lblPresent.Location = new System.Drawing.Point(12, 46);
            this.lblPresent.Name = "lblPresent";
            this.lblPresent.Size = new System.Drawing.Size(74, 13);
            this.lblPresent.TabIndex = 6;
            this.lblPresent.Text = "Players Online";
            // 
            // lblReserver
            // 
            this.lblReserver.AutoSize = true;
            this.lblReserver.Location = new System.Drawing.Point(287, 46);
            this.lblReserver.Name = "lblReserver";
            this.lblReserver.Size = new System.Drawing.Size(111, 13);
            this.lblReserver.TabIndex = 7;
            this.lblReserver.Text = "Reserved Slot Players";
            // 
            // chkEnable
            // 
            this.chkEnable.AutoSize = true;
            this.chkEnable.Location = new System.Drawing.Point(208, 179);
            this.chkEnable.Name = "chkEnable";
            this.chkEnable.Size = new System.Drawing.Size(59, 17);
            this.chkEnable.TabIndex = 8;
            this.chkEnable.Text = "Enable";
            this.chkEnable.UseVisualStyleBackColor = true;
            this.chkEnable.CheckedChanged += new System.EventHandler(this.chkEnable_CheckedChanged);
            // 
            // btnAddAll
            // 
            this.btnAddAll.Location = new System.Drawing.Point(208, 98);
            this.btnAddAll.Name = "btnAddAll";
            this.btnAddAll.Size = new System.Drawing.Size(75, 46);
            this.btnAddAll.TabIndex = 9;
            this.btnAddAll.Text = "Add to all Servers";
            this.btnAddAll.UseVisualStyleBackColor = true;
            this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
            // 
            // numTotalSlots
            // 
            this.numTotalSlots.Location = new System.Drawing.Point(72, 357);
            this.numTotalSlots.Maximum = new decimal(new int[] {
            64,
            0,
            0,
            0});
            this.numTotalSlots.Name = "numTotalSlots";
            this.numTotalSlots.Size = new System.Drawing.Size(74, 20);
            this.numTotalSlots.TabIndex = 10;
            this.numTotalSlots.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 361);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Total Slots";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(152, 361);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "Reserved Slots";
            // 
            // numReservedSlots
            // 
            this.numReservedSlots.Location = new System.Drawing.Point(237, 357);
            this.numReservedSlots.Maximum = new decimal(new int[] {
            64,
            0,
            0,
            0});
            this.numReservedSlots.Name = "numReservedSlots";
            this.numReservedSlots.Size = new System.Drawing.Size(74, 20);
            this.numReservedSlots.TabIndex = 12;
            this.numReservedSlots.ValueChanged += new System.EventHandler(this.numericUpDown2_ValueChanged);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(317, 354);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 14;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(398, 354);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 393);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numReservedSlots);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numTotalSlots);
            this.Controls.Add(this.btnAddAll);
            this.Controls.Add(this.chkEnable);
            this.Controls.Add(this.lblReserver);
            this.Controls.Add(this.lblPresent);
            this.Controls.Add(this.btnRem);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.lblServer);
            this.Controls.Add(this.cmbServer);
            this.Controls.Add(this.lstReserved);
            this.Controls.Add(this.lstPresent);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmConfig";
            this.Text = "Config Reserved Slots";
            ((System.ComponentModel.ISupportInitialize)(this.numTotalSlots)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numReservedSlots)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox lstPresent;
        private System.Windows.Forms.ListBox lstReserved;
        private System.Windows.Forms.Label lblServer;
        private System.Windows.Forms.ComboBox cmbServer;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRem;
        private System.Windows.Forms.Label lblPresent;
        private System.Windows.Forms.Label lblReserver;
        private System.Windows.Forms.CheckBox chkEnable;
        private System.Windows.Forms.Button btnAddAll;
        private System.Windows.Forms.NumericUpDown numTotalSlots;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numReservedSlots;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
