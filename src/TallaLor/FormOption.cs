/*
 * Loads stored settings from the static fields on Program into the controls when the form loads,
 * and on Save copies the controls back into those fields and persists each one through TGMTini
 * before closing with OK. One shared instance is made on the first GetInstance call. The two
 * "auto" checkboxes switch their time pickers (and the report folder) on and off. The relay
 * buttons pass their number to TestRelay. LoadResolution fills a resolution combo box from the
 * capabilities of the webcam picked in another combo box.
 */
using AForge.Video.DirectShow;
using PushSDK;
using System;
using System.Linq;
using System.Windows.Forms;
using TGMTcs;

namespace TallaLor
{
    public partial class FormOption : Form
    {
        /// <summary>
        /// Stays null until the first GetInstance call and is returned on every later call.
        /// </summary>
        static FormOption m_instance = null;

        public FormOption()
        {
            InitializeComponent();
        }

        public static FormOption GetInstance()
        {
            if (m_instance == null)
                m_instance = new FormOption();
            return m_instance;
        }

        private void FormOption_Load(object sender, EventArgs e)
        {
            chk_beepOnFaceAppear.Checked = Program.enableBeep;

            // The chained assignment gives the checkbox and both inputs the same flag, so the
            // inputs start disabled whenever the box starts unchecked.
            chk_enableDailyReport.Checked = txt_reportHour.Enabled = txt_outputDir.Enabled = Program.enableDailyReport;
            // Builds today's midnight plus the stored time; for example, reportHour 17 and
            // reportMinute 30 give today at 17:30. Only HH:mm is shown, so the date part does not
            // matter.
            txt_reportHour.Value = DateTime.Today.AddHours(Program.reportHour).AddMinutes(Program.reportMinute);
            txt_outputDir.Text = Program.outputDir;

            chk_autoCheckout.Checked = txt_checkoutHour.Enabled = Program.autoCheckout;
            txt_checkoutHour.Value = DateTime.Today.AddHours(Program.checkoutHour).AddMinutes(Program.checkoutMinute);
        }

        /// <summary>
        /// Each value is copied into Program before it is written to the ini, so code reading
        /// Program sees the new settings without reloading. Only Hour and Minute are taken from the
        /// pickers, and the date they carry is dropped.
        /// </summary>
        private void btn_save_Click(object sender, EventArgs e)
        {
            Program.enableBeep = chk_beepOnFaceAppear.Checked;
            TGMTini.GetInstance().SaveValue("enableBeep", Program.enableBeep);

            // ==== Báo cáo excel ====
            Program.enableDailyReport = chk_enableDailyReport.Checked;
            TGMTini.GetInstance().SaveValue("enableDailyReport", Program.enableDailyReport);

            Program.reportHour = txt_reportHour.Value.Hour;
            Program.reportMinute = txt_reportHour.Value.Minute;
            TGMTini.GetInstance().SaveValue("rerportHour", Program.reportHour);
            TGMTini.GetInstance().SaveValue("rerportMinute", Program.reportMinute);

            // The text is trimmed so spaces around the typed folder path are not stored.
            Program.outputDir = txt_outputDir.Text.Trim();
            TGMTini.GetInstance().SaveValue("outputDir", Program.outputDir);

            // ==== Auto checkout ====
            Program.autoCheckout = chk_autoCheckout.Checked;
            TGMTini.GetInstance().SaveValue("autoCheckout", Program.autoCheckout);

            Program.checkoutHour = txt_checkoutHour.Value.Hour;
            Program.checkoutMinute = txt_checkoutHour.Value.Minute;
            TGMTini.GetInstance().SaveValue("checkoutHour", Program.checkoutHour);
            TGMTini.GetInstance().SaveValue("checkoutMinute", Program.checkoutMinute);

            MessageBox.Show("Save thành công", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        public void PrintError(String message)
        {
            // Stop followed by Start restarts the one-second interval, so the tick comes one
            // second after the latest call, not the first.
            timerClear.Stop();
            timerClear.Start();
        }

        public void PrintSuccess(String message)
        {
            timerClear.Stop();
            timerClear.Start();
        }

        public void PrintMessage(String message) 
        {
            timerClear.Stop();
            timerClear.Start();
        }

        private void btn_zebraOption_Click(object sender, EventArgs e)
        {

        }

        private void chk_enableDailyReport_CheckedChanged(object sender, EventArgs e)
        {
            txt_reportHour.Enabled = txt_outputDir.Enabled = chk_enableDailyReport.Checked;
        }

        private void LoadResolution(ComboBox _cbWebcam, ComboBox _cbResolution)
        {
            // Thực hiện chọn lại webcam và lấy danh sách độ phân giải của webcam
            if (_cbWebcam.Items.Count == 0)
                return;
            if (_cbWebcam.SelectedIndex < 0)
                return;

            // The webcam combo's selected index is used directly into a freshly enumerated
            // DirectShow device list, so the combo must list devices in that same order.
            FilterInfoCollection videoDevices = new FilterInfoCollection(FilterCategory.VideoInputDevice);
            VideoCaptureDevice videoCaptureDevice = new VideoCaptureDevice(videoDevices[_cbWebcam.SelectedIndex].MonikerString);
            _cbResolution.Items.Clear();
            foreach (var capability in videoCaptureDevice.VideoCapabilities)
            {
                // Each entry reads like "1280x720 (30 FPS)".
                _cbResolution.Items.Add(capability.FrameSize.Width.ToString() + "x" + capability.FrameSize.Height.ToString() + " (" + capability.MaximumFrameRate + " FPS)");
            }
            if (_cbResolution.Items.Count > 0)
                _cbResolution.SelectedIndex = 0;
        }

        private void chk_enableRelay_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        void FindUSBRelay()
        {
            
        }

        /// <summary>
        /// The button number is passed straight through as the relay index, 1 to 4.
        /// </summary>
        private void btn_relay1_Click(object sender, EventArgs e)
        {
            TestRelay(1);
        }

        private void btn_relay2_Click(object sender, EventArgs e)
        {
            TestRelay(2);
        }

        private void btn_relay3_Click(object sender, EventArgs e)
        {
            TestRelay(3);
        }

        private void btn_relay4_Click(object sender, EventArgs e)
        {
            TestRelay(4);
        }

        /// <summary>
        /// Opens the relay on every connected board for 3 seconds, the default of PushSDK's window;
        /// with no board, PushWrapper reports that none is connected.
        /// </summary>
        void TestRelay(int relay)
        {
            // DefaultIfEmpty makes OpenDoor run once even when Program.sns is empty, passing an
            // empty serial in that case.
            foreach (string sn in Program.sns.DefaultIfEmpty(""))
                PushWrapper.GetInstance().OpenDoor(sn, relay, 3);
        }

        private void chk_autoCheckout_CheckedChanged(object sender, EventArgs e)
        {
            txt_checkoutHour.Enabled = chk_autoCheckout.Checked;
        }
    }
}
