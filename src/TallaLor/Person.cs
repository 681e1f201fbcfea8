/*
 * Models a person record that lives in the local SQLite Person table and is also sent to a remote
 * server. Objects come from a database row, from a server JSON object, or are built empty with id
 * -1. Save then inserts or updates depending on that id, and after an insert it stores the new row
 * id so later saves update the same row. AddPersonAPI and UpdatePersonAPI post the fields as form
 * values together with Program.secretKey, and ToArray flattens a person into display strings.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TGMTcs;

namespace TallaLor
{
    /// <summary>
    /// Plain holder for a row's id, a check flag, its cell values and an image path; it has no
    /// behaviour of its own.
    /// </summary>
    public class PersonRow
    {
        public int id;
        public bool IsChecked;
        public object[] Values;
        public string ImagePath;
    }
    class Person
    {
        public int id { get; set; } // primary key
        public int zkid { get; set; } // zk person id
        public string deviceSN { get; set; } // serial number of device
        public string pk { get; set; } // Primary key of MongoDB
        public string avatar { get; set; }
        /// <summary>
        /// CCCD and CMND are separate local columns, but the JSON constructor fills both from the
        /// same cmnd key and the API methods send only CMND.
        /// </summary>
        public string CCCD { get; set; }
        public string CMND { get; set; }
        public string cardType { get; set; }
        [DisplayName("Họ và tên")]
        public string fullName { get; set; }
        /// <summary>
        /// Accent-free copy of fullName. PersonMgr.LoadPersons matches it against the
        /// accent-stripped search text, and Save writes whatever value it holds.
        /// </summary>
        public string fullName_ascii { get; set; }
        [DisplayName("Ngày sinh")]
        public DateTime birthday { get; set; }
        [DisplayName("Giới tính")]
        public string gender { get; set; }
        [DisplayName("Địa chỉ")]
        public string address { get; set; }
        /// <summary>
        /// DateTime.MinValue here means unset, and ToArray shows it as an empty string.
        /// </summary>
        public DateTime lastTimeAppear { get; set; }
        [DisplayName("Số lần")]
        public int count { get; set; }
        [DisplayName("Trạng thái")]
        public string state { get; set; }
        public string phone { get; set; }
        /// <summary>
        /// Holds the group name as text. The PersonMgr lookups replace it with the current name of
        /// the group whose id is personGroup_id.
        /// </summary>
        [DisplayName("Phân nhóm")]
        public string personGroup { get; set; }
        /// <summary>
        /// Local PersonGroup id, or -1 for no group; the PersonMgr lookups skip the group query
        /// when it is -1.
        /// </summary>
        public int personGroup_id { get; set; }
        /// <summary>
        /// Remote key of the group, sent as group_pk by the API methods; it is not part of the
        /// SQLite statements.
        /// </summary>
        public string personGroup_pk { get; set; }
        public string note { get; set; }
        /// <summary>
        /// Only the update statement writes this; the insert statement does not set it.
        /// </summary>
        public bool isDeleted { get; set; }

        /// <summary>
        /// An id of -1 makes the first Save insert; personGroup starts as an empty string instead
        /// of null.
        /// </summary>
        public Person()
        {
            this.id = -1;
            this.personGroup_id = -1;
            this.count = 0;
            this.personGroup = "";
        }

        /// <summary>
        /// Every listed column must hold text that parses, because int.Parse and DateTime.Parse
        /// throw on the empty string a NULL column gives. pk, personGroup_pk and isDeleted are not
        /// read here, so they keep their defaults.
        /// </summary>
        public Person(DataRow row)
        {
            this.id = int.Parse(row["id"].ToString());
            this.zkid = int.Parse(row["zkid"].ToString());
            this.deviceSN = row["deviceSN"].ToString();
            this.CCCD = row["CCCD"].ToString();
            this.CMND = row["CMND"].ToString();
            this.cardType = row["cardType"].ToString();
            this.fullName = row["fullName"].ToString();
            this.fullName_ascii = row["fullName_ascii"].ToString();
            this.birthday = DateTime.Parse(row["birthday"].ToString());
            this.gender = row["gender"].ToString();
            this.address = row["address"].ToString();
            this.lastTimeAppear = DateTime.Parse(row["lastTimeAppear"].ToString());
            this.phone = row["phone"].ToString();
            this.count = int.Parse(row["count"].ToString());
            this.state = row["state"].ToString();
            this.personGroup_id = int.Parse(row["personGroup_id"].ToString());
            this.personGroup = row["personGroup"].ToString();
            this.avatar = row["avatar"].ToString();
            this.note = row["note"].ToString();
        }


        /// <summary>
        /// Expects the server id at _id.$oid and each date under $date as Unix milliseconds. The
        /// keys cmnd, fullName, gender, address and groupName must be present, because GetValue
        /// returns null for a missing key and ToString then throws. A missing birthday leaves
        /// DateTime.MinValue. The id is left at 0 rather than -1.
        /// </summary>
        public Person(JObject obj)
        {
            this.pk = obj.SelectToken("_id.$oid").ToString();
            this.CCCD = obj.GetValue("cmnd").ToString();
            this.CMND = obj.GetValue("cmnd").ToString();

            this.fullName = obj.GetValue("fullName").ToString();

            JToken jBirthday;
            if (obj.TryGetValue("birthday", out jBirthday) && jBirthday != null)
            {
                this.birthday = ChangeStringToDate(obj.SelectToken("birthday.$date").ToString());
            }

            this.gender = obj.GetValue("gender").ToString();
            this.address = obj.GetValue("address").ToString();

            JToken jLastTimeAppear;
            // Read like birthday; when absent, lastTimeAppear stays DateTime.MinValue.
            if (obj.TryGetValue("lastTimeAppear", out jLastTimeAppear) && jLastTimeAppear != null)
            {
                this.lastTimeAppear = ChangeStringToDate(obj.SelectToken("lastTimeAppear.$date").ToString());
            }
            this.personGroup = obj.GetValue("groupName").ToString();
        }

        /// <summary>
        /// Wraps the text as a JSON value, converts it to a long, and reads it as milliseconds
        /// since the Unix epoch in UTC. For example, 3600000 gives one hour past the epoch; text
        /// that is not a number throws.
        /// </summary>
        public DateTime ChangeStringToDate(string dateString)
        {
            return DateTimeOffset.FromUnixTimeMilliseconds(((JToken)dateString).Value<long>()).UtcDateTime;
        }

        /// <summary>
        /// Picks the statement by id, binds one shared set of parameters for both paths, then runs
        /// it. Times are stored as yyyy-MM-dd HH:mm:ss text, which the row constructor reads back
        /// with DateTime.Parse. timeCreate and timeUpdate both take the current local time, though
        /// the update statement uses only timeUpdate.
        /// </summary>
        public void Save()
        {
            SQLiteCommand command;
            if (this.id == -1)
            {
                string insertStr = @"
                INSERT INTO Person(
                    CCCD, CMND, fullName, fullName_ascii, birthday,
                    gender, address, lastTimeAppear,
                    count, state, phone,
                    timeCreate, timeUpdate,
                    personGroup_id, personGroup, note, zkid, avatar, deviceSN
                )
                VALUES(
                    @CCCD, @CMND, @fullName, @fullName_ascii, @birthday,
                    @gender, @address, @lastTimeAppear,
                    @count, @state, @phone,
                    @timeCreate, @timeUpdate,
                    @personGroup_id, @personGroup, @note, @zkid, @avatar, @deviceSN
                )";
                command = new SQLiteCommand(insertStr, TGMTsqlite.GetInstance().GetConnection());
            }
            else
            {
                string updateStr = @"
                UPDATE Person SET
                    CCCD=@CCCD,
                    CMND=@CMND,
                    fullName=@fullName,
                    fullName_ascii=@fullName_ascii,
                    birthday=@birthday,
                    gender=@gender,
                    address=@address,
                    lastTimeAppear=@lastTimeAppear,
                    count=@count,
                    state=@state,
                    phone=@phone,
                    timeUpdate=@timeUpdate,
                    personGroup_id=@personGroup_id,
                    personGroup=@personGroup,
                    note=@note,
                    zkid=@zkid,
                    isDeleted=@isDeleted,
                    avatar=@avatar,
                    deviceSN=@deviceSN
                WHERE id=@id";
                command = new SQLiteCommand(updateStr, TGMTsqlite.GetInstance().GetConnection());
            }
            command.Parameters.AddWithValue("@CCCD", this.CCCD);
            command.Parameters.AddWithValue("@CMND", this.CMND);
            command.Parameters.AddWithValue("@fullName", this.fullName);
            command.Parameters.AddWithValue("@fullName_ascii", this.fullName_ascii);
            command.Parameters.AddWithValue("@birthday", this.birthday.ToString("yyyy-MM-dd HH:mm:ss"));
            command.Parameters.AddWithValue("@gender", this.gender);
            command.Parameters.AddWithValue("@address", this.address);
            command.Parameters.AddWithValue("@lastTimeAppear", this.lastTimeAppear.ToString("yyyy-MM-dd HH:mm:ss"));
            command.Parameters.AddWithValue("@count", this.count);
            command.Parameters.AddWithValue("@state", this.state);
            command.Parameters.AddWithValue("@phone", this.phone);
            command.Parameters.AddWithValue("@timeCreate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            command.Parameters.AddWithValue("@timeUpdate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            command.Parameters.AddWithValue("@personGroup_id", this.personGroup_id);
            command.Parameters.AddWithValue("@personGroup", this.personGroup);
            command.Parameters.AddWithValue("@note", this.note);
            command.Parameters.AddWithValue("@zkid", this.zkid);
            // Bound for both paths, but only the update statement refers to @id and @isDeleted.
            command.Parameters.AddWithValue("@id", this.id);
            command.Parameters.AddWithValue("@isDeleted", this.isDeleted);
            command.Parameters.AddWithValue("@avatar", this.avatar);
            command.Parameters.AddWithValue("@deviceSN", this.deviceSN);


            using (command)
            {
                command.ExecuteNonQuery();

                // Only after an insert: the same command and connection fetch the new rowid, with
                // the old parameters cleared first, so id stops being -1 and the next Save
                // updates.
                if (this.id == -1)
                {
                    command.CommandText = "SELECT last_insert_rowid();";
                    command.Parameters.Clear();
                    // ExecuteScalar returns a boxed 64-bit integer. It must be unboxed as Int64
                    // before narrowing, because unboxing straight to int throws
                    // InvalidCastException.
                    this.id = (int)(Int64)command.ExecuteScalar();
                }
            }
        }

        /// <summary>
        /// Soft delete by id. Returns true when at least one row was marked and false when no row
        /// has this id.
        /// </summary>
        public bool Delete()
        {
            string sqlStr = string.Format(@"UPDATE Person set isDeleted='1' where id='{0}'", this.id);
            return TGMTsqlite.GetInstance().ExecuteNonQuery(sqlStr) > 0;
        }

        /// <summary>
        /// Thirteen values in a fixed order from id through personGroup; MinValue dates become
        /// empty strings instead of the year-one date.
        /// </summary>
        public string[] ToArray()
        {
            return new List<string>()
            {
                this.id.ToString(),
                this.zkid.ToString(),
                this.CCCD,
                this.CMND,
                this.fullName,
                this.birthday == DateTime.MinValue ? "" : this.birthday.ToString(Dates.ddMMyyyy),
                this.gender,
                this.address,
                this.lastTimeAppear == DateTime.MinValue ? "" : this.lastTimeAppear.ToString(Dates.ddMMyyyy),
                this.count.ToString(),
                this.phone,
                this.state,
                this.personGroup
            }.ToArray();
        }

        /// <summary>
        /// Null images are sent as empty strings. Dates go out as yyyy-MM-dd only, so the time part
        /// of lastTimeAppear is dropped and an unset date goes as 0001-01-01. The reply is handed
        /// to callback by TGMTonline.SendPOSTrequest.
        /// </summary>
        public void AddPersonAPI(Bitmap bmpFront, Bitmap bmpBack, Action<int, string> callback)
        {
            string base64StringFront = "";
            string base64StringBack = "";
            if(bmpFront != null)
            {
                base64StringFront = TGMTimage.ImageToBase64(bmpFront);
            }
            if (bmpBack != null)
            {
                base64StringBack = TGMTimage.ImageToBase64(bmpBack);
            }
            string url = Program.host + ":" + Program.port + "/api/person/add";
            Dictionary<string, string> param = new Dictionary<string, string>() {
                {"fullName", this.fullName },
                {"gender", this.gender},
                {"cmnd", this.CMND},
                {"birthday", this.birthday.ToString("yyyy-MM-dd")},
                {"lastTimeAppear", this.lastTimeAppear.ToString("yyyy-MM-dd")},
                {"address", this.address},
                {"base64StringFront", base64StringFront},
                {"base64StringBack", base64StringBack},
                {"group_pk", this.personGroup_pk},
                {"groupName", this.personGroup},
                {"secretkey", Program.secretKey },
            };
            TGMTonline.SendPOSTrequest(url, param, callback);
        }

        /// <summary>
        /// Works like AddPersonAPI but sends no images. The server record is chosen by pk, so pk
        /// must come from the JSON constructor or be set by hand.
        /// </summary>
        public void UpdatePersonAPI(Action<int, string> callback)
        {

            string url = Program.host + ":" + Program.port + "/api/person/update";

            Dictionary<string, string> param = new Dictionary<string, string>() {
                {"pk", this.pk},
                {"fullName", this.fullName },
                {"gender", this.gender},
                {"cmnd", this.CMND},
                {"birthday", this.birthday.ToString("yyyy-MM-dd")},
                {"lastTimeAppear", this.lastTimeAppear.ToString("yyyy-MM-dd")},
                {"address", this.address},
                {"group_pk", this.personGroup_pk},
                {"groupName", this.personGroup},
                {"secretkey", Program.secretKey },
            };
            TGMTonline.SendPOSTrequest(url, param, callback);
        }
    }
}
