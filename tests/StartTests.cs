/*
 * Checks that settings saved from FormOption survive a restart. The options are saved over a
 * config that already holds the online settings, Program's statics are zeroed, and a new FormMain
 * reads them back from config.ini.
 */
using System;
using System.Windows.Forms;
using TallaLor;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void SettingsSavedInOptionsAreReadBackByANewlyStartedMainWindow()
        {
            Helpers.StartMain("[IDCardScanner]", "online=true", "host=http://127.0.0.1", "port=5055", "secretKey=abc");
            FormOption option = new FormOption();
            Helpers.Get<CheckBox>(option, "chk_beepOnFaceAppear").Checked = true;
            Helpers.Get<CheckBox>(option, "chk_enableDailyReport").Checked = true;
            Helpers.Get<DateTimePicker>(option, "txt_reportHour").Value = DateTime.Today.AddHours(17).AddMinutes(30);
            Helpers.Get<TGMTcontrols.BrowseDir>(option, "txt_outputDir").Text = " Reports ";
            Helpers.Get<CheckBox>(option, "chk_autoCheckout").Checked = true;
            Helpers.Get<DateTimePicker>(option, "txt_checkoutHour").Value = DateTime.Today.AddHours(18).AddMinutes(5);
            // Saving shows a message box, which AnswerMessageBox closes.
            Helpers.AnswerMessageBox(() => Helpers.Call(option, "btn_save_Click", null, EventArgs.Empty));

            // Zeroed so each value asserted below can only come from the reloaded file.
            Program.enableBeep = Program.enableDailyReport = Program.autoCheckout = Program.online = false;
            Program.reportHour = Program.reportMinute = Program.checkoutHour = Program.checkoutMinute = 0;
            Program.outputDir = Program.host = Program.port = Program.secretKey = "";
            TGMTcs.TGMTini.GetInstance().LoadConfig("config.ini");
            new FormMain();

            Assert.True(Program.enableBeep && Program.enableDailyReport && Program.autoCheckout && Program.online);
            Assert.Equal(new[] { 17, 30, 18, 5 }, new[] { Program.reportHour, Program.reportMinute, Program.checkoutHour, Program.checkoutMinute });
            // The output folder is saved trimmed, and host, port and secret key, untouched by the
            // options, are kept.
            Assert.Equal(new[] { "Reports", "http://127.0.0.1", "5055", "abc" }, new[] { Program.outputDir, Program.host, Program.port, Program.secretKey });
        }
    }
}
