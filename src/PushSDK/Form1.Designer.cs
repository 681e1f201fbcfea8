namespace PushSDK
{
    partial class Form1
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
            this.btn_relay1 = new System.Windows.Forms.Button();
            this.btn_restart = new System.Windows.Forms.Button();
            this.btn_relay2 = new System.Windows.Forms.Button();
            this.btn_relay3 = new System.Windows.Forms.Button();
            this.btn_relay4 = new System.Windows.Forms.Button();
            this.txt_relay1 = new System.Windows.Forms.TextBox();
            this.txt_relay2 = new System.Windows.Forms.TextBox();
            this.txt_relay3 = new System.Windows.Forms.TextBox();
            this.txt_relay4 = new System.Windows.Forms.TextBox();
            this.btn_allRelay = new System.Windows.Forms.Button();
            this.txt_allRelay = new System.Windows.Forms.TextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lbl_lastRequest = new System.Windows.Forms.Label();
            this.lbl_cardNumber = new System.Windows.Forms.Label();
            this.lbl_state = new System.Windows.Forms.Label();
            this.lbl_btn = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btn_relay1
            // 
            this.btn_relay1.Location = new System.Drawing.Point(78, 100);
            this.btn_relay1.Name = "btn_relay1";
            this.btn_relay1.Size = new System.Drawing.Size(75, 23);
            this.btn_relay1.TabIndex = 0;
            this.btn_relay1.Text = "Relay 1";
            this.btn_relay1.UseVisualStyleBackColor = true;
            this.btn_relay1.Click += new System.EventHandler(this.btn_relay1_Click);
            // 
            // btn_restart
            // 
            this.btn_restart.Location = new System.Drawing.Point(618, 365);
            this.btn_restart.Name = "btn_restart";
            this.btn_restart.Size = new System.Drawing.Size(75, 23);
            this.btn_restart.TabIndex = 1;
            this.btn_restart.Text = "restart";
            this.btn_restart.UseVisualStyleBackColor = true;
            this.btn_restart.Click += new System.EventHandler(this.btn_restart_Click);
            // 
            // btn_relay2
            // 
            this.btn_relay2.Location = new System.Drawing.Point(208, 100);
            this.btn_relay2.Name = "btn_relay2";
            this.btn_relay2.Size = new System.Drawing.Size(75, 23);
            this.btn_relay2.TabIndex = 2;
            this.btn_relay2.Text = "Relay 2";
            this.btn_relay2.UseVisualStyleBackColor = true;
            this.btn_relay2.Click += new System.EventHandler(this.btn_relay2_Click);
            // 
            // btn_relay3
            // 
            this.btn_relay3.Location = new System.Drawing.Point(341, 100);
            this.btn_relay3.Name = "btn_relay3";
            this.btn_relay3.Size = new System.Drawing.Size(75, 23);
            this.btn_relay3.TabIndex = 3;
            this.btn_relay3.Text = "Relay 3";
            this.btn_relay3.UseVisualStyleBackColor = true;
            this.btn_relay3.Click += new System.EventHandler(this.btn_relay3_Click);
            // 
            // btn_relay4
            // 
            this.btn_relay4.Location = new System.Drawing.Point(477, 100);
            this.btn_relay4.Name = "btn_relay4";
            this.btn_relay4.Size = new System.Drawing.Size(75, 23);
            this.btn_relay4.TabIndex = 4;
            this.btn_relay4.Text = "Relay 4";
            this.btn_relay4.UseVisualStyleBackColor = true;
            this.btn_relay4.Click += new System.EventHandler(this.btn_relay4_Click);
            // 
            // txt_relay1
            // 
            this.txt_relay1.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txt_relay1.Location = new System.Drawing.Point(63, 147);
            this.txt_relay1.Name = "txt_relay1";
            this.txt_relay1.Size = new System.Drawing.Size(100, 25);
            this.txt_relay1.TabIndex = 5;
            // 
            // txt_relay2
            // 
            this.txt_relay2.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txt_relay2.Location = new System.Drawing.Point(193, 147);
            this.txt_relay2.Name = "txt_relay2";
            this.txt_relay2.Size = new System.Drawing.Size(100, 25);
            this.txt_relay2.TabIndex = 6;
            // 
            // txt_relay3
            // 
            this.txt_relay3.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txt_relay3.Location = new System.Drawing.Point(327, 147);
            this.txt_relay3.Name = "txt_relay3";
            this.txt_relay3.Size = new System.Drawing.Size(100, 25);
            this.txt_relay3.TabIndex = 7;
            // 
            // txt_relay4
            // 
            this.txt_relay4.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txt_relay4.Location = new System.Drawing.Point(462, 147);
            this.txt_relay4.Name = "txt_relay4";
            this.txt_relay4.Size = new System.Drawing.Size(100, 25);
            this.txt_relay4.TabIndex = 8;
            // 
            // btn_allRelay
            // 
            this.btn_allRelay.Location = new System.Drawing.Point(618, 100);
            this.btn_allRelay.Name = "btn_allRelay";
            this.btn_allRelay.Size = new System.Drawing.Size(75, 23);
            this.btn_allRelay.TabIndex = 9;
            this.btn_allRelay.Text = "All";
            this.btn_allRelay.UseVisualStyleBackColor = true;
            this.btn_allRelay.Click += new System.EventHandler(this.btn_allRelay_Click);
            // 
            // txt_allRelay
            // 
            this.txt_allRelay.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txt_allRelay.Location = new System.Drawing.Point(605, 147);
            this.txt_allRelay.Name = "txt_allRelay";
            this.txt_allRelay.Size = new System.Drawing.Size(100, 25);
            this.txt_allRelay.TabIndex = 10;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lbl_lastRequest
            // 
            this.lbl_lastRequest.AutoSize = true;
            this.lbl_lastRequest.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lbl_lastRequest.Location = new System.Drawing.Point(87, 46);
            this.lbl_lastRequest.Name = "lbl_lastRequest";
            this.lbl_lastRequest.Size = new System.Drawing.Size(127, 19);
            this.lbl_lastRequest.TabIndex = 11;
            this.lbl_lastRequest.Text = "Last Request: None";
            // 
            // lbl_cardNumber
            // 
            this.lbl_cardNumber.AutoSize = true;
            this.lbl_cardNumber.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lbl_cardNumber.Location = new System.Drawing.Point(87, 214);
            this.lbl_cardNumber.Name = "lbl_cardNumber";
            this.lbl_cardNumber.Size = new System.Drawing.Size(156, 19);
            this.lbl_cardNumber.TabIndex = 12;
            this.lbl_cardNumber.Text = "Last card number: None";
            // 
            // lbl_state
            // 
            this.lbl_state.AutoSize = true;
            this.lbl_state.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lbl_state.Location = new System.Drawing.Point(566, 46);
            this.lbl_state.Name = "lbl_state";
            this.lbl_state.Size = new System.Drawing.Size(0, 19);
            this.lbl_state.TabIndex = 13;
            // 
            // lbl_btn
            // 
            this.lbl_btn.AutoSize = true;
            this.lbl_btn.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lbl_btn.Location = new System.Drawing.Point(87, 260);
            this.lbl_btn.Name = "lbl_btn";
            this.lbl_btn.Size = new System.Drawing.Size(146, 19);
            this.lbl_btn.TabIndex = 14;
            this.lbl_btn.Text = "Pressed  button: None";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.lbl_btn);
            this.Controls.Add(this.lbl_state);
            this.Controls.Add(this.lbl_cardNumber);
            this.Controls.Add(this.lbl_lastRequest);
            this.Controls.Add(this.txt_allRelay);
            this.Controls.Add(this.btn_allRelay);
            this.Controls.Add(this.txt_relay4);
            this.Controls.Add(this.txt_relay3);
            this.Controls.Add(this.txt_relay2);
            this.Controls.Add(this.txt_relay1);
            this.Controls.Add(this.btn_relay4);
            this.Controls.Add(this.btn_relay3);
            this.Controls.Add(this.btn_relay2);
            this.Controls.Add(this.btn_restart);
            this.Controls.Add(this.btn_relay1);
            this.Name = "Form1";
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btn_relay1;
        private System.Windows.Forms.Button btn_restart;
        private System.Windows.Forms.Button btn_relay2;
        private System.Windows.Forms.Button btn_relay3;
        private System.Windows.Forms.Button btn_relay4;
        private System.Windows.Forms.TextBox txt_relay1;
        private System.Windows.Forms.TextBox txt_relay2;
        private System.Windows.Forms.TextBox txt_relay3;
        private System.Windows.Forms.TextBox txt_relay4;
        private System.Windows.Forms.Button btn_allRelay;
        private System.Windows.Forms.TextBox txt_allRelay;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label lbl_lastRequest;
        private System.Windows.Forms.Label lbl_cardNumber;
        private System.Windows.Forms.Label lbl_state;
        private System.Windows.Forms.Label lbl_btn;
    }
}
