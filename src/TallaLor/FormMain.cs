using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Text;
using System.Windows.Forms;
using ElsaFen;
using Newtonsoft.Json.Linq;
using PushSDK;
using TGMTcs;

namespace TallaLor
{
    public partial class FormMain : Form
    {
        static FormMain m_instance = null;
        BindingList<PersonGroup> m_groups;
        DateTime m_lastCheckoutDay, m_lastReportDay;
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

        /// <summary>
        /// Listens to the boards on port 8088, as PushSDK's window does.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            PushWrapper.GetInstance().onBoardEvent += OnBoardEvent;
            PushWrapper.GetInstance().Start(8088);
            timer_schedule.Start();
            Sync();
        }

        private void btn_sync_Click(object sender, EventArgs e)
        {
            Sync();
        }

        /// <summary>
        /// When online, adds the server's groups (by name, keeping their pk) and boards (by sn) that
        /// the local database lacks.
        /// </summary>
        void Sync()
        {
            if (!Program.online)
                return;
            PersonGroupMgr.LoadPersonGroupAPI(OnAnswer(records =>
            {
                foreach (JObject record in records.Where(r => PersonGroupMgr.FindPersonGroup(r.Value<string>("name")) == null))
                {
                    PersonGroup group = new PersonGroup() { name = record.Value<string>("name") };
                    group.Save();
                    using (SQLiteCommand command = new SQLiteCommand("UPDATE PersonGroup SET pk=@pk WHERE id=@id", TGMTsqlite.GetInstance().GetConnection()))
                    {
                        command.Parameters.AddWithValue("@pk", record.SelectToken("_id.$oid").ToString());
                        command.Parameters.AddWithValue("@id", group.id);
                        command.ExecuteNonQuery();
                    }
                }
                LoadGroups();
            }));
            DeviceMgr.LoadDeviceAPI(OnAnswer(records =>
            {
                foreach (JObject record in records.Where(r => DeviceMgr.GetDeviceBySN(r.Value<string>("sn")) == null))
                    new Device(record.Value<string>("sn"), record.Value<string>("name"), DateTime.Now).Save();
                LoadDevices();
            }));
        }

        /// <summary>
        /// A callback for the web API: a failed call is said in the status line, an answered one
        /// hands its records on.
        /// </summary>
        Action<int, string> OnAnswer(Action<JArray> handle = null)
        {
            return (status, body) =>
            {
                if (status != 200)
                    PrintError("Máy chủ báo lỗi " + status + ": " + body);
                else if (handle != null)
                    handle(JArray.Parse(body));
            };
        }

        /// <summary>
        /// Runs on the UI thread for every board request and for what PushWrapper makes of it.
        /// </summary>
        private void OnBoardEvent(object sender, AccessControlEventArgs e)
        {
            this.Invoke(new Action(() =>
            {
                if (!string.IsNullOrEmpty(e.sn) && !Program.sns.Contains(e.sn))
                    Program.sns.Add(e.sn);
                if (!string.IsNullOrEmpty(e.boardState))
                    Program.boardState = e.boardState;
                if (e.lastRequest != DateTime.MinValue)
                    Program.lastRequestTime = e.lastRequest;
                lbl_boardState.Text = Program.boardState + (Program.lastRequestTime == DateTime.MinValue ? "" : " " + Program.lastRequestTime.ToString("HH:mm:ss"));

                if (e.action == BoardActions.BoardError)
                    PrintError(e.error);
                else if (e.action == BoardActions.Registry)
                    OnRegistry(e);
                else if (e.action == BoardActions.Query && e.TableName == "user")
                    OnUserTable(e);
                else if (e.action == BoardActions.Checkin)
                    OnCheckin(e);
            }));
        }

        /// <summary>
        /// Saves the board, named by its ~DeviceName when new, and asks it for its users.
        /// </summary>
        void OnRegistry(AccessControlEventArgs e)
        {
            Device device = DeviceMgr.GetDeviceBySN(e.sn) ?? new Device(e.sn, e.deviceName, DateTime.Now);
            device.lastRequest = DateTime.Now;
            device.Save();
            LoadDevices();
            PushWrapper.GetInstance().QueryRecord(e.sn, ZkPushTable.User);
        }

        /// <summary>
        /// Each user of the board (pin, name) becomes, or updates, the employee with that zkid on it.
        /// </summary>
        void OnUserTable(AccessControlEventArgs e)
        {
            Program.queryResult = e.QueryData;
            foreach (Dictionary<string, string> user in e.QueryData.Where(u => u.ContainsKey("pin")))
            {
                Person person = PersonMgr.GetPersonByZkIDAndDeviceSN(user["pin"], e.sn) ?? new Person() { zkid = int.Parse(user["pin"]), deviceSN = e.sn };
                bool isNew = person.id == -1;
                user.TryGetValue("name", out string name);
                person.fullName = name;
                person.fullName_ascii = TGMTutil.RemoveVNaccent(name);
                person.Save();
                if (isNew && Program.online)
                    person.AddPersonAPI(null, null, OnAnswer());
            }
            LoadPersonList();
        }

        /// <summary>
        /// The employee goes in, or out when in; the relays of their group open on that board.
        /// </summary>
        void OnCheckin(AccessControlEventArgs e)
        {
            Person person = PersonMgr.GetPersonByZkIDAndDeviceSN(e.userID, e.sn);
            if (person == null)
            {
                PrintError("Không có nhân viên mã " + e.userID + " trên thiết bị " + e.sn);
                return;
            }
            person.state = person.state == States.Vao ? States.Ra : States.Vao;
            person.count += 1;
            person.lastTimeAppear = DateTime.Now;
            person.Save();
            new Appear(person.id, person.state, person.lastTimeAppear).Save();
            PrintMessage(person.fullName + ": " + person.state + " " + person.lastTimeAppear.ToString("HH:mm:ss"));
            LoadPersonList();
            if (Program.enableBeep)
                SystemSounds.Beep.Play();

            PersonGroup group = m_groups.FirstOrDefault(g => g.id == person.personGroup_id);
            if (group == null)
                return;
            if (group.relay1) PushWrapper.GetInstance().OpenDoor(e.sn, 1, group.second1);
            if (group.relay2) PushWrapper.GetInstance().OpenDoor(e.sn, 2, group.second2);
            if (group.relay3) PushWrapper.GetInstance().OpenDoor(e.sn, 3, group.second3);
            if (group.relay4) PushWrapper.GetInstance().OpenDoor(e.sn, 4, group.second4);
            // Shown once the board has been answered.
            if (group.warning)
                BeginInvoke(new Action(() => MessageBox.Show(person.fullName + " (" + group.name + "): " + person.state, "Cảnh báo", MessageBoxButtons.OK, MessageBoxIcon.Warning)));
        }

        private void btn_checkout_Click(object sender, EventArgs e)
        {
            Checkout();
        }

        /// <summary>
        /// Everyone in goes out as RaNgoaiLe, and so does their last Appear.
        /// </summary>
        void Checkout()
        {
            PrintMessage("Đã cho về " + PersonMgr.CheckoutPersons() + " nhân viên");
            LoadPersonList();
        }

        private void timer_schedule_Tick(object sender, EventArgs e)
        {
            RunSchedule(DateTime.Now);
        }

        /// <summary>
        /// The checkout and the report run at their minute when switched on, once a day each.
        /// </summary>
        void RunSchedule(DateTime now)
        {
            if (Program.autoCheckout && now.Hour == Program.checkoutHour && now.Minute == Program.checkoutMinute && m_lastCheckoutDay != now.Date)
            {
                m_lastCheckoutDay = now.Date;
                Checkout();
            }
            if (Program.enableDailyReport && now.Hour == Program.reportHour && now.Minute == Program.reportMinute && m_lastReportDay != now.Date)
            {
                m_lastReportDay = now.Date;
                WriteReport(now);
            }
        }

        /// <summary>
        /// The employees grid's header and every employee's row, as CSV in UTF-8 with a BOM, which
        /// Excel opens; the file is named for the day, in outputDir, made if missing.
        /// </summary>
        void WriteReport(DateTime day)
        {
            Directory.CreateDirectory(Program.outputDir);
            string path = Path.Combine(Program.outputDir, day.ToString("yyyy-MM-dd") + ".csv");
            IEnumerable<string[]> rows = new[] { dgv_person.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToArray() }
                .Concat(PersonMgr.LoadPersons(null, "", "").Select(person => person.ToArray()));
            File.WriteAllLines(path, rows.Select(row => string.Join(",", row.Select(cell => "\"" + (cell ?? "").Replace("\"", "\"\"") + "\""))), new UTF8Encoding(true));
            PrintMessage("Đã xuất báo cáo " + path);
        }

        private void btn_option_Click(object sender, EventArgs e)
        {
            FormOption.GetInstance().ShowDialog(this);
        }

        /// <summary>
        /// Search, state and groups are ANDed; no group ticked means every group. Online, the list
        /// is the server's persons found for the search text.
        /// </summary>
        void LoadPersonList()
        {
            List<int> groupIDs = clb_groups.CheckedItems.Cast<PersonGroup>().Select(g => g.id).ToList();
            string state = cb_state.SelectedIndex > 0 ? cb_state.Text : "";
            dgv_person.Rows.Clear();
            if (Program.online)
                PersonMgr.FindPersonAPI(txt_search.Text, OnAnswer(records => ShowPersons(records.Cast<JObject>().Select(record => new Person(record)))));
            else
                ShowPersons(PersonMgr.LoadPersons(groupIDs, state, txt_search.Text));
        }

        void ShowPersons(IEnumerable<Person> persons)
        {
            foreach (Person person in persons)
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
            person.personGroup_pk = group == null ? "" : group.pk;
            // A person listed from the server has its pk and is saved there.
            if (person.pk != null)
                person.UpdatePersonAPI(OnAnswer());
            else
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
