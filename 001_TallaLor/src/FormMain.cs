using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TGMTcs;

namespace TallaLor
{
    public partial class FormMain : Form
    {
        static FormMain m_instance = null;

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
