namespace TallaLor
{
    partial class FormOption
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOption));
            this.timerClear = new System.Windows.Forms.Timer(this.components);
            this.btn_save = new TGMTcontrols.DefaultButton();
            this.colorGroupBox4 = new TGMTcontrols.ColorGroupBox();
            this.txt_outputDir = new TGMTcontrols.BrowseDir();
            this.txt_reportHour = new System.Windows.Forms.DateTimePicker();
            this.chk_enableDailyReport = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.colorGroupBox2 = new TGMTcontrols.ColorGroupBox();
            this.btn_relay4 = new TGMTcontrols.DefaultButton();
            this.btn_relay3 = new TGMTcontrols.DefaultButton();
            this.btn_relay2 = new TGMTcontrols.DefaultButton();
            this.btn_relay1 = new TGMTcontrols.DefaultButton();
            this.colorGroupBox3 = new TGMTcontrols.ColorGroupBox();
            this.txt_checkoutHour = new System.Windows.Forms.DateTimePicker();
            this.chk_autoCheckout = new System.Windows.Forms.CheckBox();
            this.colorGroupBox5 = new TGMTcontrols.ColorGroupBox();
            this.chk_beepOnConnected = new System.Windows.Forms.CheckBox();
            this.chk_beepOnDisconnected = new System.Windows.Forms.CheckBox();
            this.chk_beepOnFaceAppear = new System.Windows.Forms.CheckBox();
            this.colorGroupBox4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.colorGroupBox2.SuspendLayout();
            this.colorGroupBox3.SuspendLayout();
            this.colorGroupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerClear
            // 
            this.timerClear.Interval = 1000;
            // 
            // btn_save
            // 
            this.btn_save.Active1 = System.Drawing.Color.DodgerBlue;
            this.btn_save.Active2 = System.Drawing.Color.DeepSkyBlue;
            this.btn_save.BackColor = System.Drawing.Color.Transparent;
            this.btn_save.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_save.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btn_save.ForeColor = System.Drawing.Color.White;
            this.btn_save.Icon = null;
            this.btn_save.ImageLocation = new System.Drawing.Point(0, 0);
            this.btn_save.ImageSize = new System.Drawing.Size(24, 24);
            this.btn_save.Inactive1 = System.Drawing.Color.DeepSkyBlue;
            this.btn_save.Inactive2 = System.Drawing.Color.DodgerBlue;
            this.btn_save.Location = new System.Drawing.Point(286, 2);
            this.btn_save.Name = "btn_save";
            this.btn_save.Radius = 6;
            this.btn_save.Size = new System.Drawing.Size(110, 40);
            this.btn_save.Stroke = 0;
            this.btn_save.StrokeColor = System.Drawing.Color.Gray;
            this.btn_save.TabIndex = 27;
            this.btn_save.Text = "Save";
            this.btn_save.Transparency = false;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // colorGroupBox4
            // 
            this.colorGroupBox4.BackColor = System.Drawing.Color.FromArgb(232, 240, 250);
            this.colorGroupBox4.BorderColor = System.Drawing.Color.FromArgb(92, 133, 200);
            this.colorGroupBox4.BorderThickness = 3;
            this.colorGroupBox4.Checked = false;
            this.colorGroupBox4.Controls.Add(this.txt_outputDir);
            this.colorGroupBox4.Controls.Add(this.txt_reportHour);
            this.colorGroupBox4.Controls.Add(this.chk_enableDailyReport);
            this.colorGroupBox4.Controls.Add(this.label2);
            this.colorGroupBox4.Dock = System.Windows.Forms.DockStyle.Top;
            this.colorGroupBox4.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.colorGroupBox4.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.colorGroupBox4.InsideColor = System.Drawing.Color.FromArgb(232, 240, 250);
            this.colorGroupBox4.Location = new System.Drawing.Point(0, 215);
            this.colorGroupBox4.Margin = new System.Windows.Forms.Padding(8, 10, 8, 8);
            this.colorGroupBox4.Name = "colorGroupBox4";
            this.colorGroupBox4.Radius = 8;
            this.colorGroupBox4.ShowCheckbox = false;
            this.colorGroupBox4.Size = new System.Drawing.Size(701, 100);
            this.colorGroupBox4.TabIndex = 31;
            this.colorGroupBox4.TabStop = false;
            this.colorGroupBox4.Text = "Báo cáo excel";
            // 
            // txt_outputDir
            // 
            this.txt_outputDir.BackColor = System.Drawing.Color.Transparent;
            this.txt_outputDir.BackgroundColor = System.Drawing.Color.White;
            this.txt_outputDir.BorderColor = System.Drawing.Color.FromArgb(92, 133, 200);
            this.txt_outputDir.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txt_outputDir.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txt_outputDir.Location = new System.Drawing.Point(171, 57);
            this.txt_outputDir.Name = "txt_outputDir";
            this.txt_outputDir.Padding = new System.Windows.Forms.Padding(5);
            this.txt_outputDir.Size = new System.Drawing.Size(504, 30);
            this.txt_outputDir.TabIndex = 96;
            // 
            // txt_reportHour
            // 
            this.txt_reportHour.CustomFormat = "HH:mm";
            this.txt_reportHour.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.txt_reportHour.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_reportHour.Location = new System.Drawing.Point(210, 22);
            this.txt_reportHour.Name = "txt_reportHour";
            this.txt_reportHour.ShowUpDown = true;
            this.txt_reportHour.Size = new System.Drawing.Size(85, 27);
            this.txt_reportHour.TabIndex = 95;
            // 
            // chk_enableDailyReport
            // 
            this.chk_enableDailyReport.AutoSize = true;
            this.chk_enableDailyReport.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.chk_enableDailyReport.Location = new System.Drawing.Point(22, 24);
            this.chk_enableDailyReport.Name = "chk_enableDailyReport";
            this.chk_enableDailyReport.Size = new System.Drawing.Size(196, 24);
            this.chk_enableDailyReport.TabIndex = 14;
            this.chk_enableDailyReport.Text = "Xuất báo cáo tự động lúc";
            this.chk_enableDailyReport.UseVisualStyleBackColor = true;
            this.chk_enableDailyReport.CheckedChanged += new System.EventHandler(this.chk_enableDailyReport_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.label2.Location = new System.Drawing.Point(19, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(145, 20);
            this.label2.TabIndex = 5;
            this.label2.Text = "Folder chứa báo cáo";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btn_save);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 392);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(701, 46);
            this.panel1.TabIndex = 32;
            // 
            // colorGroupBox2
            // 
            this.colorGroupBox2.BackColor = System.Drawing.Color.FromArgb(232, 240, 250);
            this.colorGroupBox2.BorderColor = System.Drawing.Color.FromArgb(92, 133, 200);
            this.colorGroupBox2.BorderThickness = 3;
            this.colorGroupBox2.Checked = false;
            this.colorGroupBox2.Controls.Add(this.btn_relay4);
            this.colorGroupBox2.Controls.Add(this.btn_relay3);
            this.colorGroupBox2.Controls.Add(this.btn_relay2);
            this.colorGroupBox2.Controls.Add(this.btn_relay1);
            this.colorGroupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.colorGroupBox2.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.colorGroupBox2.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.colorGroupBox2.InsideColor = System.Drawing.Color.FromArgb(232, 240, 250);
            this.colorGroupBox2.Location = new System.Drawing.Point(0, 127);
            this.colorGroupBox2.Margin = new System.Windows.Forms.Padding(8, 6, 8, 8);
            this.colorGroupBox2.Name = "colorGroupBox2";
            this.colorGroupBox2.Padding = new System.Windows.Forms.Padding(10, 2, 10, 10);
            this.colorGroupBox2.Radius = 8;
            this.colorGroupBox2.ShowCheckbox = false;
            this.colorGroupBox2.Size = new System.Drawing.Size(701, 88);
            this.colorGroupBox2.TabIndex = 29;
            this.colorGroupBox2.TabStop = false;
            this.colorGroupBox2.Text = "ElsaFen Access Control";
            // 
            // btn_relay4
            // 
            this.btn_relay4.Active1 = System.Drawing.Color.DodgerBlue;
            this.btn_relay4.Active2 = System.Drawing.Color.DeepSkyBlue;
            this.btn_relay4.BackColor = System.Drawing.Color.Transparent;
            this.btn_relay4.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_relay4.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btn_relay4.ForeColor = System.Drawing.Color.White;
            this.btn_relay4.Icon = null;
            this.btn_relay4.ImageLocation = new System.Drawing.Point(0, 0);
            this.btn_relay4.ImageSize = new System.Drawing.Size(0, 0);
            this.btn_relay4.Inactive1 = System.Drawing.Color.DeepSkyBlue;
            this.btn_relay4.Inactive2 = System.Drawing.Color.DodgerBlue;
            this.btn_relay4.Location = new System.Drawing.Point(407, 33);
            this.btn_relay4.Name = "btn_relay4";
            this.btn_relay4.Radius = 6;
            this.btn_relay4.Size = new System.Drawing.Size(110, 30);
            this.btn_relay4.Stroke = 0;
            this.btn_relay4.StrokeColor = System.Drawing.Color.Gray;
            this.btn_relay4.TabIndex = 3;
            this.btn_relay4.Text = "Test relay 4";
            this.btn_relay4.Transparency = false;
            this.btn_relay4.Click += new System.EventHandler(this.btn_relay4_Click);
            // 
            // btn_relay3
            // 
            this.btn_relay3.Active1 = System.Drawing.Color.DodgerBlue;
            this.btn_relay3.Active2 = System.Drawing.Color.DeepSkyBlue;
            this.btn_relay3.BackColor = System.Drawing.Color.Transparent;
            this.btn_relay3.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_relay3.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btn_relay3.ForeColor = System.Drawing.Color.White;
            this.btn_relay3.Icon = null;
            this.btn_relay3.ImageLocation = new System.Drawing.Point(0, 0);
            this.btn_relay3.ImageSize = new System.Drawing.Size(0, 0);
            this.btn_relay3.Inactive1 = System.Drawing.Color.DeepSkyBlue;
            this.btn_relay3.Inactive2 = System.Drawing.Color.DodgerBlue;
            this.btn_relay3.Location = new System.Drawing.Point(279, 33);
            this.btn_relay3.Name = "btn_relay3";
            this.btn_relay3.Radius = 6;
            this.btn_relay3.Size = new System.Drawing.Size(110, 30);
            this.btn_relay3.Stroke = 0;
            this.btn_relay3.StrokeColor = System.Drawing.Color.Gray;
            this.btn_relay3.TabIndex = 2;
            this.btn_relay3.Text = "Test relay 3";
            this.btn_relay3.Transparency = false;
            this.btn_relay3.Click += new System.EventHandler(this.btn_relay3_Click);
            // 
            // btn_relay2
            // 
            this.btn_relay2.Active1 = System.Drawing.Color.DodgerBlue;
            this.btn_relay2.Active2 = System.Drawing.Color.DeepSkyBlue;
            this.btn_relay2.BackColor = System.Drawing.Color.Transparent;
            this.btn_relay2.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_relay2.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btn_relay2.ForeColor = System.Drawing.Color.White;
            this.btn_relay2.Icon = null;
            this.btn_relay2.ImageLocation = new System.Drawing.Point(0, 0);
            this.btn_relay2.ImageSize = new System.Drawing.Size(0, 0);
            this.btn_relay2.Inactive1 = System.Drawing.Color.DeepSkyBlue;
            this.btn_relay2.Inactive2 = System.Drawing.Color.DodgerBlue;
            this.btn_relay2.Location = new System.Drawing.Point(153, 33);
            this.btn_relay2.Name = "btn_relay2";
            this.btn_relay2.Radius = 6;
            this.btn_relay2.Size = new System.Drawing.Size(110, 30);
            this.btn_relay2.Stroke = 0;
            this.btn_relay2.StrokeColor = System.Drawing.Color.Gray;
            this.btn_relay2.TabIndex = 1;
            this.btn_relay2.Text = "Test relay 2";
            this.btn_relay2.Transparency = false;
            this.btn_relay2.Click += new System.EventHandler(this.btn_relay2_Click);
            // 
            // btn_relay1
            // 
            this.btn_relay1.Active1 = System.Drawing.Color.DodgerBlue;
            this.btn_relay1.Active2 = System.Drawing.Color.DeepSkyBlue;
            this.btn_relay1.BackColor = System.Drawing.Color.Transparent;
            this.btn_relay1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_relay1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btn_relay1.ForeColor = System.Drawing.Color.White;
            this.btn_relay1.Icon = null;
            this.btn_relay1.ImageLocation = new System.Drawing.Point(0, 0);
            this.btn_relay1.ImageSize = new System.Drawing.Size(0, 0);
            this.btn_relay1.Inactive1 = System.Drawing.Color.DeepSkyBlue;
            this.btn_relay1.Inactive2 = System.Drawing.Color.DodgerBlue;
            this.btn_relay1.Location = new System.Drawing.Point(28, 33);
            this.btn_relay1.Name = "btn_relay1";
            this.btn_relay1.Radius = 6;
            this.btn_relay1.Size = new System.Drawing.Size(110, 30);
            this.btn_relay1.Stroke = 0;
            this.btn_relay1.StrokeColor = System.Drawing.Color.Gray;
            this.btn_relay1.TabIndex = 0;
            this.btn_relay1.Text = "Test relay 1";
            this.btn_relay1.Transparency = false;
            this.btn_relay1.Click += new System.EventHandler(this.btn_relay1_Click);
            // 
            // colorGroupBox3
            // 
            this.colorGroupBox3.BackColor = System.Drawing.Color.FromArgb(232, 240, 250);
            this.colorGroupBox3.BorderColor = System.Drawing.Color.FromArgb(92, 133, 200);
            this.colorGroupBox3.BorderThickness = 3;
            this.colorGroupBox3.Checked = false;
            this.colorGroupBox3.Controls.Add(this.txt_checkoutHour);
            this.colorGroupBox3.Controls.Add(this.chk_autoCheckout);
            this.colorGroupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.colorGroupBox3.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.colorGroupBox3.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.colorGroupBox3.InsideColor = System.Drawing.Color.FromArgb(232, 240, 250);
            this.colorGroupBox3.Location = new System.Drawing.Point(0, 315);
            this.colorGroupBox3.Margin = new System.Windows.Forms.Padding(8, 10, 8, 8);
            this.colorGroupBox3.Name = "colorGroupBox3";
            this.colorGroupBox3.Radius = 8;
            this.colorGroupBox3.ShowCheckbox = false;
            this.colorGroupBox3.Size = new System.Drawing.Size(701, 77);
            this.colorGroupBox3.TabIndex = 33;
            this.colorGroupBox3.TabStop = false;
            this.colorGroupBox3.Text = "Danh sách nhân viên chưa về";
            // 
            // txt_checkoutHour
            // 
            this.txt_checkoutHour.CustomFormat = "HH:mm";
            this.txt_checkoutHour.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.txt_checkoutHour.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_checkoutHour.Location = new System.Drawing.Point(210, 32);
            this.txt_checkoutHour.Name = "txt_checkoutHour";
            this.txt_checkoutHour.ShowUpDown = true;
            this.txt_checkoutHour.Size = new System.Drawing.Size(85, 27);
            this.txt_checkoutHour.TabIndex = 95;
            this.txt_checkoutHour.Value = new System.DateTime(2026, 1, 8, 23, 0, 0, 0);
            // 
            // chk_autoCheckout
            // 
            this.chk_autoCheckout.AutoSize = true;
            this.chk_autoCheckout.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.chk_autoCheckout.Location = new System.Drawing.Point(22, 34);
            this.chk_autoCheckout.Name = "chk_autoCheckout";
            this.chk_autoCheckout.Size = new System.Drawing.Size(153, 24);
            this.chk_autoCheckout.TabIndex = 14;
            this.chk_autoCheckout.Text = "Cho về tự động lúc";
            this.chk_autoCheckout.UseVisualStyleBackColor = true;
            this.chk_autoCheckout.CheckedChanged += new System.EventHandler(this.chk_autoCheckout_CheckedChanged);
            // 
            // colorGroupBox5
            // 
            this.colorGroupBox5.BackColor = System.Drawing.Color.FromArgb(232, 240, 250);
            this.colorGroupBox5.BorderColor = System.Drawing.Color.FromArgb(92, 133, 200);
            this.colorGroupBox5.BorderThickness = 3;
            this.colorGroupBox5.Checked = false;
            this.colorGroupBox5.Controls.Add(this.chk_beepOnFaceAppear);
            this.colorGroupBox5.Controls.Add(this.chk_beepOnDisconnected);
            this.colorGroupBox5.Controls.Add(this.chk_beepOnConnected);
            this.colorGroupBox5.Dock = System.Windows.Forms.DockStyle.Top;
            this.colorGroupBox5.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.colorGroupBox5.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.colorGroupBox5.InsideColor = System.Drawing.Color.FromArgb(232, 240, 250);
            this.colorGroupBox5.Location = new System.Drawing.Point(0, 0);
            this.colorGroupBox5.Margin = new System.Windows.Forms.Padding(8, 6, 8, 8);
            this.colorGroupBox5.Name = "colorGroupBox5";
            this.colorGroupBox5.Padding = new System.Windows.Forms.Padding(10, 2, 10, 10);
            this.colorGroupBox5.Radius = 8;
            this.colorGroupBox5.ShowCheckbox = false;
            this.colorGroupBox5.Size = new System.Drawing.Size(701, 127);
            this.colorGroupBox5.TabIndex = 34;
            this.colorGroupBox5.TabStop = false;
            this.colorGroupBox5.Text = "Cài đặt thiết bị";
            // 
            // chk_beepOnConnected
            // 
            this.chk_beepOnConnected.AutoSize = true;
            this.chk_beepOnConnected.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.chk_beepOnConnected.Location = new System.Drawing.Point(35, 27);
            this.chk_beepOnConnected.Name = "chk_beepOnConnected";
            this.chk_beepOnConnected.Size = new System.Drawing.Size(205, 24);
            this.chk_beepOnConnected.TabIndex = 13;
            this.chk_beepOnConnected.Text = "Beep khi có thiết bị kết nối";
            this.chk_beepOnConnected.UseVisualStyleBackColor = true;
            // 
            // chk_beepOnDisconnected
            // 
            this.chk_beepOnDisconnected.AutoSize = true;
            this.chk_beepOnDisconnected.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.chk_beepOnDisconnected.Location = new System.Drawing.Point(35, 57);
            this.chk_beepOnDisconnected.Name = "chk_beepOnDisconnected";
            this.chk_beepOnDisconnected.Size = new System.Drawing.Size(235, 24);
            this.chk_beepOnDisconnected.TabIndex = 14;
            this.chk_beepOnDisconnected.Text = "Beep khi có thiết bị mất kết nối";
            this.chk_beepOnDisconnected.UseVisualStyleBackColor = true;
            // 
            // chk_beepOnFaceAppear
            // 
            this.chk_beepOnFaceAppear.AutoSize = true;
            this.chk_beepOnFaceAppear.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.chk_beepOnFaceAppear.Location = new System.Drawing.Point(35, 87);
            this.chk_beepOnFaceAppear.Name = "chk_beepOnFaceAppear";
            this.chk_beepOnFaceAppear.Size = new System.Drawing.Size(247, 24);
            this.chk_beepOnFaceAppear.TabIndex = 15;
            this.chk_beepOnFaceAppear.Text = "Beep khi có nhân viên điểm danh";
            this.chk_beepOnFaceAppear.UseVisualStyleBackColor = true;
            // 
            // FormOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(232, 240, 250);
            this.ClientSize = new System.Drawing.Size(701, 478);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.colorGroupBox3);
            this.Controls.Add(this.colorGroupBox4);
            this.Controls.Add(this.colorGroupBox2);
            this.Controls.Add(this.colorGroupBox5);
            this.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOption";
            this.Text = "Option";
            this.Load += new System.EventHandler(this.FormOption_Load);
            this.colorGroupBox4.ResumeLayout(false);
            this.colorGroupBox4.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.colorGroupBox2.ResumeLayout(false);
            this.colorGroupBox3.ResumeLayout(false);
            this.colorGroupBox3.PerformLayout();
            this.colorGroupBox5.ResumeLayout(false);
            this.colorGroupBox5.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Timer timerClear;
        private System.Windows.Forms.ToolStripStatusLabel lbl_message;
        private TGMTcontrols.DefaultButton btn_save;
        private TGMTcontrols.ColorGroupBox colorGroupBox4;
        private System.Windows.Forms.CheckBox chk_enableDailyReport;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker txt_reportHour;
        private TGMTcontrols.BrowseDir txt_outputDir;
        private System.Windows.Forms.Panel panel1;
        private TGMTcontrols.ColorGroupBox colorGroupBox2;
        private TGMTcontrols.DefaultButton btn_relay1;
        private TGMTcontrols.DefaultButton btn_relay4;
        private TGMTcontrols.DefaultButton btn_relay3;
        private TGMTcontrols.DefaultButton btn_relay2;
        private TGMTcontrols.ColorGroupBox colorGroupBox3;
        private System.Windows.Forms.DateTimePicker txt_checkoutHour;
        private System.Windows.Forms.CheckBox chk_autoCheckout;
        private TGMTcontrols.ColorGroupBox colorGroupBox5;
        private System.Windows.Forms.CheckBox chk_beepOnConnected;
        private System.Windows.Forms.CheckBox chk_beepOnDisconnected;
        private System.Windows.Forms.CheckBox chk_beepOnFaceAppear;
    }
}
