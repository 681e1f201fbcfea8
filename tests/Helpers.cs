/*
 * Shared test plumbing: StartMain gives each test a fresh working folder, config and main window,
 * and AddGroup and AddPerson save rows straight to the database. Get and Call reach private fields
 * and methods by reflection, Commands drains a board's command queue, and AnswerMessageBox
 * dismisses a modal box. Parallel runs are turned off because the tests share the current
 * directory, Program's static settings, the command queue and a listening port.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElsaFen;
using TallaLor;
using TGMTcs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    static class Helpers
    {
        /// <summary>
        /// Lets Get and Call reach private and static members as well as public ones.
        /// </summary>
        const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>
        /// Starts as Program.Main does, in a new folder of its own: config.ini, then the main window
        /// with its new database.
        /// </summary>
        public static FormMain StartMain(params string[] configLines)
        {
            string dir = Path.Combine(Path.GetTempPath(), "tallalor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Relative paths such as config.ini and report folders now land in the new folder.
            Directory.SetCurrentDirectory(dir);
            File.WriteAllLines("config.ini", configLines);
            // Cleared first so a value left by an earlier test does not carry over; a config line
            // can still turn it on when FormMain reads the settings.
            Program.online = false;
            TGMTini.GetInstance().LoadConfig("config.ini");
            // Matches the "[IDCardScanner]" section that config lines are written under.
            TGMTini.GetInstance().DefaultSection = "IDCardScanner";
            FormMain form = new FormMain();
            // Reading Handle creates the window handle without showing the form.
            IntPtr handle = form.Handle;
            return form;
        }

        public static PersonGroup AddGroup(string name)
        {
            PersonGroup group = new PersonGroup() { name = name };
            group.Save();
            return group;
        }

        public static Person AddPerson(string fullName, string state, PersonGroup group, int zkid = 0, string deviceSN = "")
        {
            Person person = new Person()
            {
                fullName = fullName,
                fullName_ascii = TGMTutil.RemoveVNaccent(fullName),
                state = state,
                zkid = zkid,
                deviceSN = deviceSN,
                personGroup_id = group == null ? -1 : group.id,
                personGroup = group == null ? "" : group.name,
            };
            person.Save();
            return person;
        }

        /// <summary>
        /// The names in the employees grid, in order.
        /// </summary>
        public static string[] ListedNames(FormMain form)
        {
            // Runs pending window messages first, so changes posted to the message loop reach the
            // grid.
            Application.DoEvents();
            // Column 4 is the name column ("Họ và tên" in the report header).
            return Get<DataGridView>(form, "dgv_person").Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells[4].Value).ToArray();
        }

        /// <summary>
        /// The commands queued for the board, each without its "C:id:" head, and takes them off.
        /// </summary>
        public static List<string> Commands(string sn)
        {
            List<string> commands = new List<string>();
            ZkPushCommand command;
            // Splitting into at most three parts turns "C:1:CONTROL DEVICE 01010103" into "CONTROL
            // DEVICE 01010103" and keeps any later colon.
            while (ZkPushCommandQueue.TryDequeue(sn, out command))
                commands.Add(command.BuildPlainCommand().Split(new[] { ':' }, 3)[2]);
            return commands;
        }

        public static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Members).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            // GetMethod by name alone throws an ambiguity error if the method is overloaded.
            return owner.GetType().GetMethod(name, Members).Invoke(owner, args);
        }

        /// <summary>
        /// Presses OK on the message box that the action shows, as a user would.
        /// </summary>
        public static void AnswerMessageBox(Action action)
        {
            // The timer ticks on this thread's message loop, which the modal box keeps running, so
            // it fires while action is still blocked.
            Timer timer = new Timer() { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    // The box is found among the open forms by its type name.
                    if (form.Modal && form.GetType().Name.Contains("MessageBox"))
                    {
                        timer.Stop();
                        form.Close();
                        return;
                    }
                }
            };
            timer.Start();
            action();
            // If no box appeared, disposing stops the timer once action returns.
            timer.Dispose();
        }
    }
}
