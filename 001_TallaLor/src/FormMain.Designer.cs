namespace TallaLor
{
    partial class FormMain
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
            this.panel_top = new System.Windows.Forms.Panel();
            this.btn_option = new TGMTcontrols.DefaultButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lbl_message = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbl_boardState = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel_top.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_top
            // 
            this.panel_top.Controls.Add(this.btn_option);
            this.panel_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_top.Location = new System.Drawing.Point(0, 0);
            this.panel_top.Name = "panel_top";
            this.panel_top.Size = new System.Drawing.Size(1184, 46);
            this.panel_top.TabIndex = 0;
            // 
            // btn_option
            // 
            this.btn_option.Active1 = System.Drawing.Color.DodgerBlue;
            this.btn_option.Active2 = System.Drawing.Color.DeepSkyBlue;
            this.btn_option.BackColor = System.Drawing.Color.Transparent;
            this.btn_option.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn_option.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btn_option.ForeColor = System.Drawing.Color.White;
            this.btn_option.Inactive1 = System.Drawing.Color.DeepSkyBlue;
            this.btn_option.Inactive2 = System.Drawing.Color.DodgerBlue;
            this.btn_option.Name = "btn_option";
            this.btn_option.Radius = 6;
            this.btn_option.Size = new System.Drawing.Size(110, 46);
            this.btn_option.TabIndex = 0;
            this.btn_option.Text = "Option";
            this.btn_option.Click += new System.EventHandler(this.btn_option_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lbl_message,
            this.lbl_boardState});
            this.statusStrip1.Location = new System.Drawing.Point(0, 639);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1184, 22);
            this.statusStrip1.TabIndex = 9;
            // 
            // lbl_message
            // 
            this.lbl_message.Name = "lbl_message";
            this.lbl_message.Size = new System.Drawing.Size(1000, 17);
            this.lbl_message.Spring = true;
            this.lbl_message.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_boardState
            // 
            this.lbl_boardState.Name = "lbl_boardState";
            this.lbl_boardState.Size = new System.Drawing.Size(160, 17);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(232, 240, 250);
            this.ClientSize = new System.Drawing.Size(1184, 661);
            this.Controls.Add(this.panel_top);
            this.Controls.Add(this.statusStrip1);
            this.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.Name = "FormMain";
            this.Text = "TallaLor";
            this.panel_top.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panel_top;
        private TGMTcontrols.DefaultButton btn_option;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lbl_message;
        private System.Windows.Forms.ToolStripStatusLabel lbl_boardState;
    }
}
