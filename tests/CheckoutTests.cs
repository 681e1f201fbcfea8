/*
 * Checks FormMain's end-of-day checkout and daily CSV report by calling its private members.
 * Checkout turns each employee still in to RaNgoaiLe, together with their last appear. RunSchedule
 * takes the current time and runs checkout and report at their configured minutes, once a day and
 * only while enabled. WriteReport writes the employee grid to a dated file under
 * Program.outputDir.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using TallaLor;
using Xunit;

namespace Tests
{
    public class CheckoutTests
    {
        /// <summary>
        /// Saves an employee with an appear of the same state stamped now, so the checkout has a
        /// last appear to change.
        /// </summary>
        static Person CheckedIn(string fullName, string state)
        {
            Person person = Helpers.AddPerson(fullName, state, null);
            new Appear(person.id, state, DateTime.Now).Save();
            return person;
        }

        static string StateOf(Person person)
        {
            // Reads the stored state back, because the Person objects held by the test are not
            // changed by the form.
            return PersonMgr.LoadPersons(null, "", "").Single(p => p.id == person.id).state;
        }

        [Fact]
        public void CheckoutTurnsEveryoneInAndTheirLastAppearToRaNgoaiLeAndNoOneElse()
        {
            FormMain form = Helpers.StartMain();
            Person an = CheckedIn("Nguyễn Văn An", States.Vao), binh = CheckedIn("Lê Thị Bình", States.Vao), cuong = CheckedIn("Trần Đức Cường", States.Ra);
            Person dung = Helpers.AddPerson("Phạm Dũng", "", null);

            Helpers.Call(form, "btn_checkout_Click", null, EventArgs.Empty);

            // The status line carries the number checked out, 2 here.
            Assert.Contains("2", Helpers.Get<System.Windows.Forms.ToolStripStatusLabel>(form, "lbl_message").Text);
            Assert.Equal(new[] { States.RaNgoaiLe, States.RaNgoaiLe, States.Ra, "" }, new[] { an, binh, cuong, dung }.Select(StateOf));
            Assert.Equal(new[] { States.RaNgoaiLe, States.RaNgoaiLe, States.Ra }, new[] { an, binh, cuong }.Select(p => AppearMgr.GetLastAppear(p.id).state));
            // Column 11 is the state column ("Trạng thái" in the report header).
            Assert.Equal(States.RaNgoaiLe, (string)Helpers.Get<System.Windows.Forms.DataGridView>(form, "dgv_person").Rows[0].Cells[11].Value);
        }

        [Fact]
        public void TimedCheckoutAndReportRunAtTheirMinuteOnceADayAndNotWhenOff()
        {
            FormMain form = Helpers.StartMain();
            Program.autoCheckout = Program.enableDailyReport = true;
            Program.checkoutHour = Program.reportHour = 17;
            Program.checkoutMinute = 30;
            Program.reportMinute = 45;
            Program.outputDir = "BaoCao";
            DateTime day = new DateTime(2026, 12, 14);
            Person an = CheckedIn("Nguyễn Văn An", States.Vao);

            // The clock is passed in: 17:29 is a minute early, 17:30:05 falls in the checkout
            // minute, and the report waits for 17:45.
            Helpers.Call(form, "RunSchedule", day.AddHours(17).AddMinutes(29));
            Assert.Equal(States.Vao, StateOf(an));
            Helpers.Call(form, "RunSchedule", day.AddHours(17).AddMinutes(30).AddSeconds(5));
            Assert.Equal(States.RaNgoaiLe, StateOf(an));
            Assert.False(File.Exists("BaoCao/2026-12-14.csv"));
            Helpers.Call(form, "RunSchedule", day.AddHours(17).AddMinutes(45));
            Assert.True(File.Exists("BaoCao/2026-12-14.csv"));

            File.Delete("BaoCao/2026-12-14.csv");
            Person binh = CheckedIn("Lê Thị Bình", States.Vao);
            // Calls within the same minutes of the same day do nothing: Bình stays in and the
            // deleted report is not written again.
            Helpers.Call(form, "RunSchedule", day.AddHours(17).AddMinutes(30).AddSeconds(50));
            Helpers.Call(form, "RunSchedule", day.AddHours(17).AddMinutes(45).AddSeconds(50));
            Assert.Equal(States.Vao, StateOf(binh));
            Assert.False(File.Exists("BaoCao/2026-12-14.csv"));

            Program.autoCheckout = Program.enableDailyReport = false;
            // The next day with both off nothing runs; switched back on, the same minutes run
            // both.
            Helpers.Call(form, "RunSchedule", day.AddDays(1).AddHours(17).AddMinutes(30));
            Helpers.Call(form, "RunSchedule", day.AddDays(1).AddHours(17).AddMinutes(45));
            Assert.Equal(States.Vao, StateOf(binh));
            Assert.False(File.Exists("BaoCao/2026-12-15.csv"));

            Program.autoCheckout = Program.enableDailyReport = true;
            Helpers.Call(form, "RunSchedule", day.AddDays(1).AddHours(17).AddMinutes(30));
            Helpers.Call(form, "RunSchedule", day.AddDays(1).AddHours(17).AddMinutes(45));
            Assert.Equal(States.RaNgoaiLe, StateOf(binh));
            Assert.True(File.Exists("BaoCao/2026-12-15.csv"));
        }

        [Fact]
        public void ReportHoldsTheGridHeaderAndEachEmployeesRowAsUtf8CsvWithABom()
        {
            FormMain form = Helpers.StartMain();
            Program.outputDir = "Reports/Daily";
            // The quotes and comma in the name test CSV quoting.
            Person an = Helpers.AddPerson("Nguyễn \"An\", Văn", States.Vao, null, 5, "ABC123");
            Helpers.Call(form, "WriteReport", new DateTime(2026, 12, 14));

            byte[] bytes = File.ReadAllBytes("Reports/Daily/2026-12-14.csv");
            // The file starts with the UTF-8 byte order mark.
            Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF }, bytes.Take(3));
            string[] lines = File.ReadAllLines("Reports/Daily/2026-12-14.csv", Encoding.UTF8);
            Assert.Equal("\"id\",\"zkid\",\"CCCD\",\"CMND\",\"Họ và tên\",\"Ngày sinh\",\"Giới tính\",\"Địa chỉ\",\"Lần cuối\",\"Số lần\",\"Điện thoại\",\"Trạng thái\",\"Phân nhóm\"", lines[0]);
            // Every field is quoted and inner quotes are doubled, so the comma stays inside the
            // name; empty fields are "", the count is 0 and the state reads "Vào". The test never
            // creates the nested "Reports/Daily" folder.
            Assert.Equal("\"" + an.id + "\",\"5\",\"\",\"\",\"Nguyễn \"\"An\"\", Văn\",\"\",\"\",\"\",\"\",\"0\",\"\",\"Vào\",\"\"", lines[1]);
            Assert.Equal(2, lines.Length);
        }
    }
}
