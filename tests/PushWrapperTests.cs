/*
 * Plays a board against a real PushWrapper over loopback HTTP, with the serial in the SN
 * parameter. The raised events are gathered in a shared list and awaited by action. Besides the
 * registry, push, rtlog, photo and query exchanges, it checks the command texts ZkControlService
 * queues and the frame ZkPush31Crypto builds. It also checks that Form1's relay button queues the
 * same command as OpenDoor. The listener is started once in the static constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ElsaFen;
using PushSDK;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A board talking to PushWrapper over loopback HTTP, as NOTES.md plays it with curl.
    /// </summary>
    public class PushWrapperTests
    {
        // One listener for all the tests, as the program has: PushWrapper.Stop aborts the
        // listening thread, which Mono does not survive reliably.
        static readonly PushWrapper wrapper = new PushWrapper();
        /// <summary>
        /// Filled from the listener's threads, so every read and write locks the list.
        /// </summary>
        static readonly List<AccessControlEventArgs> events = new List<AccessControlEventArgs>();
        const string url = "http://127.0.0.1:18091/iclock/";
        /// <summary>
        /// New for each test instance, so each test's events and commands carry their own serial.
        /// </summary>
        readonly string sn = "SN" + Guid.NewGuid().ToString("N").Substring(0, 8);

        static PushWrapperTests()
        {
            wrapper.onBoardEvent += (sender, e) => { lock (events) events.Add(e); };
            wrapper.Start(18091);
        }

        public PushWrapperTests()
        {
            // Events from earlier tests are dropped before each test.
            lock (events) events.Clear();
        }

        /// <summary>
        /// Joins SN with &amp; when the path already has a query, so "cdata?table=rtlog" becomes
        /// "cdata?table=rtlog&amp;SN=…", and with ? otherwise.
        /// </summary>
        string Post(string path, string body)
        {
            using (WebClient client = new WebClient() { Encoding = Encoding.UTF8 })
                return client.UploadString(url + path + (path.Contains("?") ? "&" : "?") + "SN=" + sn, body);
        }

        string Get(string path)
        {
            using (WebClient client = new WebClient() { Encoding = Encoding.UTF8 })
                return client.DownloadString(url + path + "?SN=" + sn);
        }

        AccessControlEventArgs Raised(string action)
        {
            // Polls up to 100 times, 20 ms apart, about two seconds in all. It returns the first
            // event with that action, else fails the test.
            for (int i = 0; i < 100; i++)
            {
                lock (events)
                {
                    AccessControlEventArgs found = events.FirstOrDefault(e => e.action == action);
                    if (found != null) return found;
                }
                Thread.Sleep(20);
            }
            throw new Exception("no " + action + " event");
        }

        [Fact]
        public void RegistryThenPushThenAQueuedCommandDeliveredOnce()
        {
            // Before registry, push answers with an empty PushVersion.
            Assert.Contains("PushVersion=\r\n", Post("push", ""));
            Assert.StartsWith("RegistryCode=", Post("registry", "~DeviceName=Gate1,PushVersion=3.1.2"));
            AccessControlEventArgs registry = Raised(BoardActions.Registry);
            Assert.Equal(sn, registry.sn);
            Assert.Equal("Gate1", registry.deviceName);

            // After registry the board's version 3.1.2 is echoed back, with a 32-hex-digit session
            // id.
            string config = Post("push", "");
            Assert.Contains("PushVersion=3.1.2\r\n", config);
            Assert.Matches("SessionID=[0-9a-f]{32}\r\n", config);

            wrapper.OpenDoor(sn, 2, 5);
            // The queued command goes out once, with its "C:id:" head; the next poll finds the
            // queue empty and gets "OK".
            Assert.Matches(@"^C:\d+:CONTROL DEVICE 01020105$", Get("getrequest"));
            Assert.Equal("OK", Get("getrequest"));
        }

        [Fact]
        public void RtlogEventsRaiseCardButtonAndError()
        {
            Post("cdata?table=rtlog", "pin=0\tcardno=1A2B\teventaddr=1\tevent=27");
            Post("cdata?table=rtlog", "pin=0\tcardno=0\teventaddr=2\tevent=202");
            Post("cdata?table=rtlog", "pin=0\tcardno=0\teventaddr=3\tevent=105");

            // The hex card number 1A2B is 6699 in decimal, padded to ten digits.
            Assert.Equal("0000006699", Raised(BoardActions.CardAppear).cardNumber);
            // The second post's eventaddr 2 becomes the reader id.
            Assert.Equal(2, Raised(BoardActions.ButtonPressed).readerID);
            AccessControlEventArgs error = Raised(BoardActions.BoardError);
            Assert.Equal("Network disconnected", error.error);
            Assert.Equal(105, error.eventCode);
        }

        [Fact]
        public void PhotoPostRaisesCheckinWithTheUserIdOfThePhotoName()
        {
            // The photo name ends in "-5.jpg", and that 5 becomes the user id.
            Post("cdata?table=ATTPHOTO", "pin=20261213080000-5.jpg\tphoto=AAAA");
            AccessControlEventArgs checkin = Raised(BoardActions.Checkin);
            Assert.Equal("5", checkin.userID);
            Assert.Equal("AAAA", checkin.base64Image);
            Assert.Equal(sn, checkin.sn);
        }

        [Fact]
        public void QuerydataRaisesQueryRowsAndCount()
        {
            // Rows are split on newlines and fields on tabs, with the "user " head dropped; the
            // reply counts the rows as "user=2".
            Assert.Equal("user=2", Post("querydata?type=tabledata&tablename=user", "user pin=5\tname=Nguyễn Văn An\tcardno=0\nuser pin=6\tname=Lê Thị Bình"));
            AccessControlEventArgs query = Raised(BoardActions.Query);
            Assert.Equal("user", query.TableName);
            Assert.Equal(new[] { "5", "6" }, query.QueryData.Select(row => row["pin"]));
            Assert.Equal("Nguyễn Văn An", query.QueryData[0]["name"]);

            // A count query echoes its body and raises Count with the number.
            Assert.Equal("user=3", Post("querydata?type=count&tablename=user", "user=3"));
            Assert.Equal(3, Raised(BoardActions.Count).Count);
        }

        [Fact]
        public void EachCommandTextThatTheControlServiceBuilds()
        {
            ZkControlService.OpenDoor(sn, 1, 3);
            ZkControlService.CloseDoor(sn, 2);
            ZkControlService.LockDoor(sn, 3);
            ZkControlService.UnlockDoor(sn, 4);
            ZkControlService.CancelAlarm(sn, 1);
            ZkControlService.Restart(sn);
            ZkControlService.UpdateRecord(sn, ZkPushTable.User, new Dictionary<string, string> { { "Pin", "5" }, { "Name", "An" } });
            ZkControlService.UpdateRecord(sn, ZkPushTable.UserAuthorize, "Pin=5\tAuthorizeDoorId=1");
            ZkControlService.DeleteRecord(sn, ZkPushTable.BioData, "Pin=5");
            ZkControlService.QueryRecord(sn, ZkPushTable.User);
            ZkControlService.QueryRecord(sn, ZkPushTable.Transaction, "*", "Pin=5");
            ZkControlService.CountRecord(sn, ZkPushTable.Holiday);

            // Table names come out lowercased, a dictionary is joined as Key=Value pairs with
            // tabs, and the count command ends in a space.
            Assert.Equal(new[] {
                "CONTROL DEVICE 01010103",
                "CONTROL DEVICE 01020100",
                "CONTROL DEVICE 06030100",
                "CONTROL DEVICE 06040000",
                "CONTROL DEVICE 02010000",
                "CONTROL DEVICE 03000000",
                "DATA UPDATE user Pin=5\tName=An",
                "DATA UPDATE userauthorize Pin=5\tAuthorizeDoorId=1",
                "DATA DELETE tablename=biodata Pin=5",
                "DATA QUERY tablename=user,fielddesc=*",
                "DATA QUERY tablename=transaction,fielddesc=*,filter=Pin=5",
                "DATA COUNT tablename=holiday ",
            }, Helpers.Commands(sn));
        }

        [Fact]
        public void BuildFrameHoldsMagicLengthEncryptedCommandAndCrc()
        {
            byte[] frame = ZkPush31Crypto.BuildFrame("1234", "C:1:CONTROL DEVICE 01010103");

            Assert.Equal(Encoding.ASCII.GetBytes("PUSH"), frame.Take(4));
            // Two bytes after "PUSH" give the big-endian length. Besides the ciphertext the frame
            // holds 4 magic, 2 length and 2 CRC bytes, hence Length - 8.
            int length = frame[4] << 8 | frame[5];
            Assert.Equal(frame.Length - 8, length);
            byte[] ciphertext = frame.Skip(6).Take(length).ToArray();
            using (Aes aes = Aes.Create())
            {
                // The AES key is the MD5 hash of the key string, in ECB mode; the decryptor's
                // default padding is stripped from the last block.
                aes.Key = MD5.Create().ComputeHash(Encoding.ASCII.GetBytes("1234"));
                aes.Mode = CipherMode.ECB;
                byte[] plain = aes.CreateDecryptor().TransformFinalBlock(ciphertext, 0, ciphertext.Length);
                Assert.Equal("C:1:CONTROL DEVICE 01010103", Encoding.ASCII.GetString(plain));
            }
            Func<byte[], ushort> crc = data => (ushort)typeof(ZkPush31Crypto).GetMethod("Crc16Ccitt", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, new object[] { data });
            // The check input "123456789" pins down which CRC-16 variant Crc16Ccitt computes.
            Assert.Equal(0x29B1, crc(Encoding.ASCII.GetBytes("123456789")));
            // The last two bytes are the CRC of the ciphertext alone, big-endian.
            Assert.Equal(crc(ciphertext), frame[frame.Length - 2] << 8 | frame[frame.Length - 1]);
        }

        [Fact]
        public void WindowRelayButtonOpensThatRelayOfTheBoardForTheSecondsBesideIt()
        {
            using (Form1 form = new Form1())
            {
                IntPtr handle = form.Handle;
                // A connected event for this serial comes first, then the seconds box beside relay
                // 2 is set to 5.
                Helpers.Call(form, "OnBoardEvent", wrapper, new AccessControlEventArgs() { sn = sn, boardState = "Connected" });
                Helpers.Get<TextBox>(form, "txt_relay2").Text = "5";
                Helpers.Call(form, "btn_relay2_Click", null, EventArgs.Empty);
            }
            ZkPushCommand command;
            // The command stays queued after the window is disposed; relay 2 with 5 seconds gives
            // the same text as OpenDoor(sn, 2, 5) above.
            Assert.True(ZkPushCommandQueue.TryDequeue(sn, out command));
            Assert.EndsWith(":CONTROL DEVICE 01020105", command.BuildPlainCommand());
        }
    }
}
