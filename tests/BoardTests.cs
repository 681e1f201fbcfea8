/*
 * Drives FormMain's private board-event handler with hand-built events, as if PushWrapper had
 * raised them. It then checks the database, the form's controls and the board's command queue.
 * Helpers.Commands drains the queue, so each assertion sees only commands queued since the
 * previous one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElsaFen;
using PushSDK;
using TallaLor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// FormMain's handling of the events that PushWrapper raises for a board.
    /// </summary>
    public class BoardTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own random serial,
        /// which keeps device rows, employees and queued commands apart.
        /// </summary>
        readonly string sn = "SN" + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// Stamps the event with this test's serial and a connected state, then calls the private
        /// OnBoardEvent with the PushWrapper singleton as sender.
        /// </summary>
        void Raise(FormMain form, AccessControlEventArgs e)
        {
            e.sn = sn;
            e.boardState = "Connected";
            Helpers.Call(form, "OnBoardEvent", PushWrapper.GetInstance(), e);
        }

        static Dictionary<string, string> User(string pin, string name)
        {
            return new Dictionary<string, string>() { { "pin", pin }, { "name", name }, { "cardno", "0" } };
        }

        [Fact]
        public void RegistrySavesTheDeviceAndAsksForItsUsers()
        {
            FormMain form = Helpers.StartMain();
            Raise(form, new AccessControlEventArgs() { action = BoardActions.Registry, deviceName = "Gate1" });

            // A registry event stores the device under its serial, adds the serial to Program.sns,
            // lists the name in the second column of lv_device and queues a query for the whole
            // user table.
            Assert.Equal("Gate1", DeviceMgr.GetDeviceBySN(sn).name);
            Assert.Contains(sn, Program.sns);
            Assert.Equal(new[] { "Gate1" }, Helpers.Get<ListView>(form, "lv_device").Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text));
            Assert.Equal(new[] { "DATA QUERY tablename=user,fielddesc=*" }, Helpers.Commands(sn));
        }

        [Fact]
        public void UserTableMakesOrUpdatesEmployees()
        {
            FormMain form = Helpers.StartMain();
            Raise(form, new AccessControlEventArgs() { action = BoardActions.Query, TableName = "user", QueryData = new List<Dictionary<string, string>>() { User("5", "Nguyễn Văn An"), User("6", "Lê Thị Bình") } });
            // Pin 5 comes again with a changed name; it updates the existing employee, so the list
            // keeps two rows in their first order.
            Raise(form, new AccessControlEventArgs() { action = BoardActions.Query, TableName = "user", QueryData = new List<Dictionary<string, string>>() { User("5", "Nguyễn Văn Ân") } });

            Assert.Equal(new[] { "Nguyễn Văn Ân", "Lê Thị Bình" }, Helpers.ListedNames(form));
            Person person = PersonMgr.GetPersonByZkIDAndDeviceSN("5", sn);
            // The ASCII name follows the new name: "Nguyễn Văn Ân" loses its accents to "Nguyen
            // Van An".
            Assert.Equal("Nguyen Van An", person.fullName_ascii);
        }

        [Fact]
        public void CheckinGoesInThenOutWithItsAppearAndTheGroupRelays()
        {
            FormMain form = Helpers.StartMain();
            // Relay 2 for 5 seconds and relay 4 for 7 seconds are what a check-in of this group's
            // members queues, in that order.
            PersonGroup group = new PersonGroup() { name = "Kho", relay2 = true, second2 = 5, relay4 = true, second4 = 7 };
            group.Save();
            Person person = Helpers.AddPerson("Nguyễn Văn An", "", group, 5, sn);
            person.note = "Ca sáng";
            person.Save();
            Helpers.Call(form, "LoadGroups");

            // The pin carries the photo file name; userID "5" picks the employee by zkid on this
            // serial.
            Raise(form, new AccessControlEventArgs() { action = BoardActions.Checkin, pin = "20261213080000-5.jpg", userID = "5" });
            person = PersonMgr.GetPersonByZkIDAndDeviceSN("5", sn);
            Assert.Equal(States.Vao, person.state);
            Assert.Equal(1, person.count);
            Assert.True((DateTime.Now - person.lastTimeAppear).TotalMinutes < 1);
            Assert.Equal(States.Vao, AppearMgr.GetLastAppear(person.id).state);
            Assert.Equal(new[] { "CONTROL DEVICE 01020105", "CONTROL DEVICE 01040107" }, Helpers.Commands(sn));

            // A second check-in flips Vao to Ra and raises the count to 2, queues the same two
            // relay commands again and keeps the note.
            Raise(form, new AccessControlEventArgs() { action = BoardActions.Checkin, pin = "20261213170000-5.jpg", userID = "5" });
            person = PersonMgr.GetPersonByZkIDAndDeviceSN("5", sn);
            Assert.Equal(States.Ra, person.state);
            Assert.Equal(2, person.count);
            Assert.Equal(States.Ra, AppearMgr.GetLastAppear(person.id).state);
            Assert.Equal(2, Helpers.Commands(sn).Count);
            Assert.Equal("Ca sáng", person.note);
        }

        [Fact]
        public void UnknownUserIdIsSaidAndChangesNothing()
        {
            FormMain form = Helpers.StartMain();
            Person person = Helpers.AddPerson("Nguyễn Văn An", States.Vao, null, 5, sn);
            // No employee has zkid 9 here: the status line names the id, and employee 5 keeps its
            // state, a count of 0 and no appear.
            Raise(form, new AccessControlEventArgs() { action = BoardActions.Checkin, pin = "20261213080000-9.jpg", userID = "9" });

            Assert.Contains("9", Helpers.Get<ToolStripStatusLabel>(form, "lbl_message").Text);
            person = PersonMgr.GetPersonByZkIDAndDeviceSN("5", sn);
            Assert.Equal(States.Vao, person.state);
            Assert.Equal(0, person.count);
            Assert.Null(AppearMgr.GetLastAppear(person.id));
        }

        [Fact]
        public void TestRelayOpensThatRelayOnTheConnectedBoards()
        {
            // Program.sns is static and outlives each test, so it is reset to this board alone
            // before the relay button sends to the connected boards.
            Program.sns.Clear();
            Program.sns.Add(sn);
            using (FormOption option = new FormOption())
            {
                option.Show();
                Helpers.Get<Button>(option, "btn_relay3").PerformClick();
                Assert.Equal(new[] { "CONTROL DEVICE 01030103" }, Helpers.Commands(sn));
                // A test leaves the options open and unsaved.
                Assert.Equal(DialogResult.None, option.DialogResult);
            }
        }
    }
}
