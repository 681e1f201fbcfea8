/*
 * Each test instance opens an HttpListener on a port of its own and points the static
 * Program.host, Program.port and Program.secretKey at it, so the calls under test post there. A
 * background thread records each request's path and form fields in posts, then replies from
 * answers. A test sets answers first and makes the call with Callback, which keeps the last status
 * and body. It then reads the posted fields back through Posted. Dispose closes the listener,
 * which ends the serving thread.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using TallaLor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The web API calls against a listener on loopback that keeps what was posted and answers
    /// with the status and body set for the path.
    /// </summary>
    public class ApiTests : IDisposable
    {
        /// <summary>
        /// Shared by all instances and raised once per instance, so the first instance listens on
        /// 15061, the next on 15062, and two instances never register the same prefix.
        /// </summary>
        static int s_port = 15060;
        readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Keyed by absolute path, such as "/api/person/find"; a path with no entry is answered 200
        /// with "[]", an empty JSON array.
        /// </summary>
        readonly Dictionary<string, Tuple<int, string>> answers = new Dictionary<string, Tuple<int, string>>();
        /// <summary>
        /// Every request in arrival order; locked on both sides because the serving thread adds
        /// while the test thread reads.
        /// </summary>
        readonly List<Tuple<string, NameValueCollection>> posts = new List<Tuple<string, NameValueCollection>>();
        /// <summary>
        /// Left at their defaults until Callback first runs.
        /// </summary>
        int status;
        string body;

        public ApiTests()
        {
            // Interlocked keeps the increment atomic should instances be built on different
            // threads.
            int port = Interlocked.Increment(ref s_port);
            // The prefix is the server root, so every path under it, including each /api/ call,
            // reaches this listener.
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // A background thread still blocked in GetContext does not keep the process alive
            // after the tests end.
            new Thread(Serve) { IsBackground = true }.Start();
            // These are statics shared by every test; each constructor sets them again to its own
            // port, and "key1" is the secretkey value the tests expect in each post.
            Program.host = "http://127.0.0.1";
            Program.port = port.ToString();
            Program.secretKey = "key1";
        }

        public void Dispose()
        {
            // Once the listener is closed, a blocked GetContext throws, and Serve returns from its
            // catch.
            listener.Close();
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); } catch { return; }
                string path = context.Request.Url.AbsolutePath;
                // The request is recorded before the response is written, so once the caller has
                // its answer, Posted can already find the post.
                lock (posts) posts.Add(Tuple.Create(path, HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd())));
                Tuple<int, string> answer = answers.ContainsKey(path) ? answers[path] : Tuple.Create(200, "[]");
                byte[] bytes = Encoding.UTF8.GetBytes(answer.Item2);
                context.Response.StatusCode = answer.Item1;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        void Callback(int status, string body)
        {
            this.status = status;
            this.body = body;
        }

        NameValueCollection Posted(string path)
        {
            // Last gives the newest post to a path that was hit several times, such as a find on
            // each change of the search text; a path never posted makes Last throw, which fails
            // the test.
            lock (posts) return posts.Last(p => p.Item1 == path).Item2;
        }

        [Fact]
        public void AddPersonPostsThePersonWithTheCardImagesInBase64()
        {
            answers["/api/person/add"] = Tuple.Create(200, "{\"_id\":{\"$oid\":\"a1\"}}");
            Person person = new Person() { fullName = "Nguyễn Văn An", gender = "Nam", CMND = "0123", birthday = new DateTime(1990, 1, 2), address = "Hà Nội", personGroup = "Kho", personGroup_pk = "g1" };
            person.AddPersonAPI(new Bitmap(4, 4), null, Callback);

            NameValueCollection fields = Posted("/api/person/add");
            // The birthday is expected as yyyy-MM-dd, the accented text is expected unchanged, and
            // the null back image is expected as an empty string, not a missing field.
            Assert.Equal(new[] { "Nguyễn Văn An", "Nam", "0123", "1990-01-02", "Hà Nội", "Kho", "g1", "key1", "" },
                new[] { "fullName", "gender", "cmnd", "birthday", "address", "groupName", "group_pk", "secretkey", "base64StringBack" }.Select(key => fields[key]));
            // FF D8 opens every JPEG stream, so this checks that the front bitmap went out as JPEG
            // bytes in base64.
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, Convert.FromBase64String(fields["base64StringFront"]).Take(2));
            Assert.Equal(200, status);
            Assert.Equal("{\"_id\":{\"$oid\":\"a1\"}}", body);
        }

        [Fact]
        public void UpdatePersonPostsByPkAndHandsBackARefusal()
        {
            // A 404 answer checks that a refused call still hands its status and body to the
            // callback unchanged.
            answers["/api/person/update"] = Tuple.Create(404, "No person p9");
            new Person() { pk = "p9", fullName = "Lê Thị Bình", personGroup = "Kho", personGroup_pk = "g1" }.UpdatePersonAPI(Callback);

            NameValueCollection fields = Posted("/api/person/update");
            Assert.Equal(new[] { "p9", "Lê Thị Bình", "g1", "key1" }, new[] { "pk", "fullName", "group_pk", "secretkey" }.Select(key => fields[key]));
            // An update is expected to carry no card image fields at all.
            Assert.Null(fields["base64StringFront"]);
            Assert.Equal(404, status);
            Assert.Equal("No person p9", body);
        }

        [Fact]
        public void FindPersonPostsTheSearchText()
        {
            answers["/api/person/find"] = Tuple.Create(200, "[{\"fullName\":\"An\"}]");
            PersonMgr.FindPersonAPI("nguyễn an", Callback);

            // The search text is expected exactly as given, with its accents and lower case kept.
            Assert.Equal("nguyễn an", Posted("/api/person/find")["search_string"]);
            Assert.Equal("key1", Posted("/api/person/find")["secretkey"]);
            Assert.Equal("[{\"fullName\":\"An\"}]", body);
        }

        [Fact]
        public void GroupAndDeviceListsPostOnlyTheSecretKey()
        {
            answers["/api/persongroup/getList"] = Tuple.Create(200, "[1]");
            // A 401 here checks that an error status reaches the callback just as a success does.
            answers["/api/device/getList"] = Tuple.Create(401, "Wrong secret key");
            PersonGroupMgr.LoadPersonGroupAPI(Callback);
            // AllKeys being only "secretkey" proves no other field is posted with the list
            // request.
            Assert.Equal(new[] { "secretkey" }, Posted("/api/persongroup/getList").AllKeys);
            Assert.Equal("[1]", body);

            DeviceMgr.LoadDeviceAPI(Callback);
            Assert.Equal("key1", Posted("/api/device/getList")["secretkey"]);
            Assert.Equal(401, status);
            Assert.Equal("Wrong secret key", body);
        }

        [Fact]
        public void PersonFromAServerRecordWithAndWithoutItsDates()
        {
            // CCCD and CMND are both expected from the one "cmnd" field, and the two $date fields
            // from milliseconds: birthday as a bare date, lastTimeAppear with a time of day.
            Person full = new Person(JObject.Parse("{\"_id\":{\"$oid\":\"p1\"},\"cmnd\":\"0123\",\"fullName\":\"An\",\"birthday\":{\"$date\":631238400000},\"gender\":\"Nam\",\"address\":\"Hà Nội\",\"lastTimeAppear\":{\"$date\":1765612800000},\"groupName\":\"Kho\"}"));
            Assert.Equal(new[] { "p1", "0123", "0123", "An", "Nam", "Hà Nội", "Kho" }, new[] { full.pk, full.CCCD, full.CMND, full.fullName, full.gender, full.address, full.personGroup });
            Assert.Equal(new DateTime(1990, 1, 2), full.birthday);
            Assert.Equal(new DateTime(2025, 12, 13, 8, 0, 0), full.lastTimeAppear);

            // A record with no birthday or lastTimeAppear key is expected to leave both at
            // DateTime.MinValue.
            Person bare = new Person(JObject.Parse("{\"_id\":{\"$oid\":\"p2\"},\"cmnd\":\"\",\"fullName\":\"Bình\",\"gender\":\"\",\"address\":\"\",\"groupName\":\"\"}"));
            Assert.Equal(DateTime.MinValue, bare.birthday);
            Assert.Equal(DateTime.MinValue, bare.lastTimeAppear);
        }

        [Fact]
        public void OnlineMainWindowSyncsListsTheServersPersonsAndSavesAGroupChangeThere()
        {
            answers["/api/persongroup/getList"] = Tuple.Create(200, "[{\"_id\":{\"$oid\":\"g1\"},\"name\":\"Kho\"},{\"_id\":{\"$oid\":\"g2\"},\"name\":\"Bảo vệ\"}]");
            answers["/api/device/getList"] = Tuple.Create(200, "[{\"_id\":{\"$oid\":\"d1\"},\"sn\":\"ABC123\",\"name\":\"Cổng\"}]");
            answers["/api/person/find"] = Tuple.Create(200, "[{\"_id\":{\"$oid\":\"p1\"},\"cmnd\":\"0123\",\"fullName\":\"Nguyễn Văn An\",\"gender\":\"Nam\",\"address\":\"\",\"groupName\":\"\"}]");
            FormMain form = Helpers.StartMain();
            // The local group "Kho" exists before syncing, so the sync is expected to keep it with
            // an empty pk and add only "Bảo vệ" with its server pk.
            Helpers.AddGroup("Kho");
            Program.online = true;
            Helpers.Call(form, "btn_sync_Click", null, EventArgs.Empty);

            Assert.Equal(new[] { "Kho:", "Bảo vệ:g2" }, PersonGroupMgr.LoadPersonGroup().Rows.Cast<System.Data.DataRow>().Select(row => row["name"] + ":" + row["pk"]));
            Assert.Equal("Cổng", DeviceMgr.GetDeviceBySN("ABC123").name);
            // Setting the text alone is expected to post a find, with no button click.
            Helpers.Get<TextBox>(form, "txt_search").Text = "an";
            Assert.Equal("an", Posted("/api/person/find")["search_string"]);
            Assert.Equal(new[] { "Nguyễn Văn An" }, Helpers.ListedNames(form));

            // Editing the group cell is expected to post an update with the person's pk, the new
            // group name and the pk the sync stored for that group, while nothing is written to
            // the local person table.
            Helpers.Get<DataGridView>(form, "dgv_person").Rows[0].Cells[12].Value = "Bảo vệ";
            Assert.Equal(new[] { "p1", "Bảo vệ", "g2" }, new[] { "pk", "groupName", "group_pk" }.Select(key => Posted("/api/person/update")[key]));
            Assert.Empty(PersonMgr.LoadPersons(null, "", ""));

            // A refused find is expected to show its status code in the status label.
            answers["/api/person/find"] = Tuple.Create(401, "Wrong secret key");
            Helpers.Get<TextBox>(form, "txt_search").Text = "a";
            Assert.Contains("401", Helpers.Get<ToolStripStatusLabel>(form, "lbl_message").Text);
            // Program.online is static, so it is set back for the tests that follow.
            Program.online = false;
        }
    }
}
