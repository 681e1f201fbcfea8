using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TGMTcs;

namespace TallaLor
{
    public partial class FormMain : Form
    {
        static FormMain m_instance = null;
        BindingList<PersonGroup> m_groups;
        DataGridViewComboBoxColumn col_group = new DataGridViewComboBoxColumn() { HeaderText = "Phân nhóm" };

        /// <summary>
        /// Asks the user a yes/no question.
        /// </summary>
        internal static Func<string, bool> Ask = question =>
            MessageBox.Show(question, "Xác nhận", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;

        /// <summary>
        /// Reads the settings into Program, then opens the database beside config.ini and applies
        /// the schema shipped with the program, so a new database works.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();
            LoadConfig();
            TGMTsqlite.GetInstance().Connect("TallaLor.db");
            TGMTsqlite.GetInstance().ExecuteNonQuery(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")));

            // The columns of Person.ToArray; the last one picks the person's group.
            foreach (string header in new[] { "id", "zkid", "CCCD", "CMND", "Họ và tên", "Ngày sinh", "Giới tính", "Địa chỉ", "Lần cuối", "Số lần", "Điện thoại", "Trạng thái" })
                dgv_person.Columns[dgv_person.Columns.Add(header, header)].ReadOnly = true;
            dgv_person.Columns.Add(col_group);
            cb_state.SelectedIndex = 0;
            LoadGroups();
            LoadDevices();
        }

        /// <summary>
        /// The form is created on the first call, and every later call returns that same object.
        /// </summary>
        public static FormMain GetInstance()
        {
            if (m_instance == null)
                m_instance = new FormMain();
            return m_instance;
        }

        /// <summary>
        /// Reads under the keys that FormOption saves; a missing key keeps the Program default.
        /// </summary>
        void LoadConfig()
        {
            TGMTini ini = TGMTini.GetInstance();
            Program.enableBeep = ini.ReadValue("enableBeep", Program.enableBeep);
            Program.enableDailyReport = ini.ReadValue("enableDailyReport", Program.enableDailyReport);
            Program.reportHour = ini.ReadValue("rerportHour", Program.reportHour);
            Program.reportMinute = ini.ReadValue("rerportMinute", Program.reportMinute);
            Program.outputDir = ini.ReadValue("outputDir", Program.outputDir);
            Program.autoCheckout = ini.ReadValue("autoCheckout", Program.autoCheckout);
            Program.checkoutHour = ini.ReadValue("checkoutHour", Program.checkoutHour);
            Program.checkoutMinute = ini.ReadValue("checkoutMinute", Program.checkoutMinute);
            Program.online = ini.ReadValue("online", Program.online);
            Program.host = ini.ReadValue("host", Program.host);
            Program.port = ini.ReadValue("port", Program.port);
            Program.secretKey = ini.ReadValue("secretKey", Program.secretKey);
        }

        private void btn_option_Click(object sender, EventArgs e)
        {
            FormOption.GetInstance().ShowDialog(this);
        }

        /// <summary>
        /// Search, state and groups are ANDed; no group ticked means every group.
        /// </summary>
        void LoadPersonList()
        {
            List<int> groupIDs = clb_groups.CheckedItems.Cast<PersonGroup>().Select(g => g.id).ToList();
            string state = cb_state.SelectedIndex > 0 ? cb_state.Text : "";
            dgv_person.Rows.Clear();
            foreach (Person person in PersonMgr.LoadPersons(groupIDs, state, txt_search.Text))
                dgv_person.Rows[dgv_person.Rows.Add(person.ToArray())].Tag = person;
            dgv_person.AutoResizeColumns();
        }

        /// <summary>
        /// The groups grid, the group filter and the employees' group drop-down all show the groups;
        /// ticked groups stay ticked.
        /// </summary>
        void LoadGroups()
        {
            m_groups = new BindingList<PersonGroup>(PersonGroupMgr.LoadPersonGroup().Rows.Cast<DataRow>().Select(row => new PersonGroup(row)).ToList());
            dgv_group.DataSource = m_groups;
            ShowGroupChoices();
        }

        void ShowGroupChoices()
        {
            List<int> checkedIDs = clb_groups.CheckedItems.Cast<PersonGroup>().Select(g => g.id).ToList();
            clb_groups.ItemCheck -= clb_groups_ItemCheck;
            clb_groups.Items.Clear();
            foreach (PersonGroup group in m_groups)
                clb_groups.Items.Add(group, checkedIDs.Contains(group.id));
            clb_groups.ItemCheck += clb_groups_ItemCheck;
            col_group.Items.Clear();
            col_group.Items.Add("");
            col_group.Items.AddRange(m_groups.Select(g => g.name).Distinct().ToArray());
            LoadPersonList();
        }

        void LoadDevices()
        {
            lv_device.Items.Clear();
            foreach (DataRow row in DeviceMgr.LoadDevices().Rows)
            {
                Device device = new Device(row);
                lv_device.Items.Add(new ListViewItem(device.ToArray()) { Tag = device });
            }
        }

        private void txt_search_TextChanged(object sender, EventArgs e)
        {
            LoadPersonList();
        }

        private void cb_state_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadPersonList();
        }

        private void clb_groups_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // The tick is applied after this event, so the list is filled once it has been.
            BeginInvoke(new Action(LoadPersonList));
        }

        private void dgv_person_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dgv_person.CurrentCell is DataGridViewComboBoxCell)
                dgv_person.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void dgv_person_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            Person person = e.RowIndex < 0 ? null : dgv_person.Rows[e.RowIndex].Tag as Person;
            if (person == null || e.ColumnIndex != col_group.Index)
                return;
            PersonGroup group = m_groups.FirstOrDefault(g => g.name == (string)dgv_person.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            person.personGroup = group == null ? "" : group.name;
            person.personGroup_id = group == null ? -1 : group.id;
            person.Save();
        }

        private void dgv_person_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // A group name that is no longer in the drop-down is shown as it is.
        }

        /// <summary>
        /// The Delete key soft-deletes the selected employees.
        /// </summary>
        private void dgv_person_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete)
                return;
            foreach (DataGridViewRow row in dgv_person.SelectedRows)
                ((Person)row.Tag).Delete();
            LoadPersonList();
        }

        private void dgv_group_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            e.Column.Visible = e.Column.DataPropertyName != "id" && e.Column.DataPropertyName != "pk";
        }

        private void btn_addGroup_Click(object sender, EventArgs e)
        {
            PersonGroup group = new PersonGroup() { name = "Nhóm mới" };
            group.Save();
            m_groups.Add(group);
            ShowGroupChoices();
        }

        private void dgv_group_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            ((PersonGroup)dgv_group.Rows[e.RowIndex].DataBoundItem).Save();
            ShowGroupChoices();
        }

        /// <summary>
        /// The Delete key soft-deletes each selected group that the user agrees to delete, once told
        /// how many employees it has.
        /// </summary>
        private void dgv_group_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete)
                return;
            foreach (DataGridViewRow row in dgv_group.SelectedRows)
            {
                PersonGroup group = (PersonGroup)row.DataBoundItem;
                if (!Ask(string.Format("Nhóm \"{0}\" có {1} nhân viên. Xóa nhóm này?", group.name, PersonGroupMgr.CountTotalPersonOfGroup(group.id))))
                    continue;
                group.Delete();
                m_groups.Remove(group);
            }
            ShowGroupChoices();
        }

        private void btn_deleteDevice_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lv_device.SelectedItems)
                ((Device)item.Tag).Delete();
            LoadDevices();
        }

        public void PrintError(string message)
        {
            lbl_message.ForeColor = Color.Red;
            lbl_message.Text = message;
        }

        public void PrintMessage(string message)
        {
            lbl_message.ForeColor = Color.FromArgb(21, 66, 139);
            lbl_message.Text = message;
        }
    }
}
