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
            this.txt_search = new System.Windows.Forms.TextBox();
            this.btn_checkout = new TGMTcontrols.DefaultButton();
            this.btn_sync = new TGMTcontrols.DefaultButton();
            this.timer_schedule = new System.Windows.Forms.Timer(this.components);
            this.cb_state = new System.Windows.Forms.ComboBox();
            this.clb_groups = new System.Windows.Forms.CheckedListBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tab_person = new System.Windows.Forms.TabPage();
            this.dgv_person = new System.Windows.Forms.DataGridView();
            this.tab_group = new System.Windows.Forms.TabPage();
            this.dgv_group = new System.Windows.Forms.DataGridView();
            this.tab_device = new System.Windows.Forms.TabPage();
            this.lv_device = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.btn_deleteDevice = new TGMTcontrols.DefaultButton();
            this.btn_addGroup = new TGMTcontrols.DefaultButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lbl_message = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbl_boardState = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel_top.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tab_person.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_person)).BeginInit();
            this.tab_group.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_group)).BeginInit();
            this.tab_device.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_top
            // 
            this.panel_top.Controls.Add(this.txt_search);
            this.panel_top.Controls.Add(this.cb_state);
            this.panel_top.Controls.Add(this.btn_sync);
            this.panel_top.Controls.Add(this.btn_checkout);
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
            // btn_checkout
            // 
            this.btn_checkout.Active1 = System.Drawing.Color.DodgerBlue;
            this.btn_checkout.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn_checkout.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btn_checkout.ForeColor = System.Drawing.Color.White;
            this.btn_checkout.Inactive1 = System.Drawing.Color.DeepSkyBlue;
            this.btn_checkout.Name = "btn_checkout";
            this.btn_checkout.Size = new System.Drawing.Size(110, 46);
            this.btn_checkout.TabIndex = 5;
            this.btn_checkout.Text = "Cho về";
            this.btn_checkout.Click += new System.EventHandler(this.btn_checkout_Click);
            // 
            // btn_sync
            // 
            this.btn_sync.Active1 = System.Drawing.Color.DodgerBlue;
            this.btn_sync.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn_sync.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btn_sync.ForeColor = System.Drawing.Color.White;
            this.btn_sync.Inactive1 = System.Drawing.Color.DeepSkyBlue;
            this.btn_sync.Name = "btn_sync";
            this.btn_sync.Size = new System.Drawing.Size(110, 46);
            this.btn_sync.TabIndex = 6;
            this.btn_sync.Text = "Đồng bộ";
            this.btn_sync.Click += new System.EventHandler(this.btn_sync_Click);
            // 
            // timer_schedule
            // 
            this.timer_schedule.Interval = 5000;
            this.timer_schedule.Tick += new System.EventHandler(this.timer_schedule_Tick);
            // 
            // txt_search
            // 
            this.txt_search.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.txt_search.Location = new System.Drawing.Point(12, 10);
            this.txt_search.Name = "txt_search";
            this.txt_search.Size = new System.Drawing.Size(300, 27);
            this.txt_search.TabIndex = 1;
            this.txt_search.TextChanged += new System.EventHandler(this.txt_search_TextChanged);
            // 
            // cb_state
            // 
            this.cb_state.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_state.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.cb_state.Items.AddRange(new object[] {
            "Tất cả",
            "Vào",
            "Ra"});
            this.cb_state.Location = new System.Drawing.Point(324, 10);
            this.cb_state.Name = "cb_state";
            this.cb_state.SelectedIndex = 0;
            this.cb_state.Size = new System.Drawing.Size(120, 28);
            this.cb_state.TabIndex = 2;
            this.cb_state.SelectedIndexChanged += new System.EventHandler(this.cb_state_SelectedIndexChanged);
            // 
            // clb_groups
            // 
            this.clb_groups.CheckOnClick = true;
            this.clb_groups.DisplayMember = "name";
            this.clb_groups.Dock = System.Windows.Forms.DockStyle.Left;
            this.clb_groups.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.clb_groups.Name = "clb_groups";
            this.clb_groups.Size = new System.Drawing.Size(200, 571);
            this.clb_groups.TabIndex = 3;
            this.clb_groups.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clb_groups_ItemCheck);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tab_person);
            this.tabControl1.Controls.Add(this.tab_group);
            this.tabControl1.Controls.Add(this.tab_device);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.TabIndex = 4;
            // 
            // tab_person
            // 
            this.tab_person.Controls.Add(this.dgv_person);
            this.tab_person.Name = "tab_person";
            this.tab_person.Text = "Nhân viên";
            // 
            // dgv_person
            // 
            this.dgv_person.AllowUserToAddRows = false;
            this.dgv_person.AllowUserToDeleteRows = false;
            this.dgv_person.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgv_person.BackgroundColor = System.Drawing.Color.White;
            this.dgv_person.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_person.Name = "dgv_person";
            this.dgv_person.RowHeadersWidth = 24;
            this.dgv_person.TabIndex = 0;
            this.dgv_person.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_person_CellValueChanged);
            this.dgv_person.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgv_person_CurrentCellDirtyStateChanged);
            this.dgv_person.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgv_person_DataError);
            this.dgv_person.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgv_person_KeyDown);
            // 
            // tab_group
            // 
            this.tab_group.Controls.Add(this.dgv_group);
            this.tab_group.Controls.Add(this.btn_addGroup);
            this.tab_group.Name = "tab_group";
            this.tab_group.Text = "Phân nhóm";
            // 
            // dgv_group
            // 
            this.dgv_group.AllowUserToAddRows = false;
            this.dgv_group.AllowUserToDeleteRows = false;
            this.dgv_group.BackgroundColor = System.Drawing.Color.White;
            this.dgv_group.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_group.Name = "dgv_group";
            this.dgv_group.RowHeadersWidth = 24;
            this.dgv_group.TabIndex = 0;
            this.dgv_group.ColumnAdded += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgv_group_ColumnAdded);
            this.dgv_group.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_group_CellValueChanged);
            this.dgv_group.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgv_group_KeyDown);
            // 
            // btn_addGroup
            // 
            this.btn_addGroup.Active1 = System.Drawing.Color.DodgerBlue;
            this.btn_addGroup.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btn_addGroup.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btn_addGroup.ForeColor = System.Drawing.Color.White;
            this.btn_addGroup.Inactive1 = System.Drawing.Color.DeepSkyBlue;
            this.btn_addGroup.Name = "btn_addGroup";
            this.btn_addGroup.Size = new System.Drawing.Size(110, 40);
            this.btn_addGroup.TabIndex = 1;
            this.btn_addGroup.Text = "Thêm nhóm";
            this.btn_addGroup.Click += new System.EventHandler(this.btn_addGroup_Click);
            // 
            // tab_device
            // 
            this.tab_device.Controls.Add(this.lv_device);
            this.tab_device.Controls.Add(this.btn_deleteDevice);
            this.tab_device.Name = "tab_device";
            this.tab_device.Text = "Thiết bị";
            // 
            // lv_device
            // 
            this.lv_device.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lv_device.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lv_device.FullRowSelect = true;
            this.lv_device.Name = "lv_device";
            this.lv_device.TabIndex = 0;
            this.lv_device.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "id";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Tên thiết bị";
            this.columnHeader2.Width = 300;
            // 
            // btn_deleteDevice
            // 
            this.btn_deleteDevice.Active1 = System.Drawing.Color.DodgerBlue;
            this.btn_deleteDevice.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btn_deleteDevice.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btn_deleteDevice.ForeColor = System.Drawing.Color.White;
            this.btn_deleteDevice.Inactive1 = System.Drawing.Color.DeepSkyBlue;
            this.btn_deleteDevice.Name = "btn_deleteDevice";
            this.btn_deleteDevice.Size = new System.Drawing.Size(110, 40);
            this.btn_deleteDevice.TabIndex = 1;
            this.btn_deleteDevice.Text = "Xóa";
            this.btn_deleteDevice.Click += new System.EventHandler(this.btn_deleteDevice_Click);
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
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.clb_groups);
            this.Controls.Add(this.panel_top);
            this.Controls.Add(this.statusStrip1);
            this.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.Name = "FormMain";
            this.Text = "TallaLor";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.panel_top.ResumeLayout(false);
            this.panel_top.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tab_person.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_person)).EndInit();
            this.tab_group.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_group)).EndInit();
            this.tab_device.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panel_top;
        private TGMTcontrols.DefaultButton btn_option;
        private TGMTcontrols.DefaultButton btn_checkout;
        private TGMTcontrols.DefaultButton btn_sync;
        private System.Windows.Forms.Timer timer_schedule;
        private System.Windows.Forms.TextBox txt_search;
        private System.Windows.Forms.ComboBox cb_state;
        private System.Windows.Forms.CheckedListBox clb_groups;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tab_person;
        private System.Windows.Forms.DataGridView dgv_person;
        private System.Windows.Forms.TabPage tab_group;
        private System.Windows.Forms.DataGridView dgv_group;
        private System.Windows.Forms.TabPage tab_device;
        private System.Windows.Forms.ListView lv_device;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private TGMTcontrols.DefaultButton btn_deleteDevice;
        private TGMTcontrols.DefaultButton btn_addGroup;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lbl_message;
        private System.Windows.Forms.ToolStripStatusLabel lbl_boardState;
    }
}
