/*
 * Stores person groups in the local SQLite PersonGroup table, each with a warning flag, four relay
 * flags and four integers named second1 to second4. PersonGroupMgr holds the static queries, which
 * see only rows with isDeleted='0' and return null or 0 when nothing comes back. PersonGroup maps
 * a row to an object and saves it back, with id -1 marking a group not yet stored. Flags are
 * written as 1 or 0 and read back the same way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Web;

namespace TallaLor
{
    class PersonGroupMgr
    {

        /// <summary>
        /// Returns null when LoadData yields no DataSet; otherwise returns the first table, which
        /// may be empty.
        /// </summary>
        public static DataTable LoadPersonGroup()
        {
            string sqlStr = @"select * from PersonGroup where isDeleted='0'";
            DataSet ds = TGMTcs.TGMTsqlite.GetInstance().LoadData(sqlStr);
            if (ds == null) return null;
            return ds.Tables[0];
        }

        /// <summary>
        /// Posts only the secret key to the group list path on Program.host and Program.port; the
        /// reply goes to callback.
        /// </summary>
        public static void LoadPersonGroupAPI(Action<int, string> callback)
        {


            string url = Program.host + ":" + Program.port;
            string path = "/api/persongroup/getList";

            Dictionary<string, string> param = new Dictionary<string, string>() {
                {"secretkey", Program.secretKey },
            };
            TGMTcs.TGMTonline.SendPOSTrequest(url + path, param, callback);

        }

        public static PersonGroup GetPersonGroup(int personGroupId)
        {
            // The int is formatted straight into the quoted literal, so it needs no quote
            // doubling.
            string sqlStr = @"select * from PersonGroup where isDeleted='0' and id='"+personGroupId.ToString()+"'";
            DataSet ds = TGMTcs.TGMTsqlite.GetInstance().LoadData(sqlStr);
            if (ds == null) return null;
            DataTable dt = ds.Tables[0];
            if (dt.Rows.Count == 0) return null;
            DataRow row = dt.Rows[0];
            // Only id and name are filled, so the flags and seconds keep false and 0. Saving this
            // object would write those defaults over the stored values.
            return new PersonGroup()
            {
                id = int.Parse(row["id"].ToString()),
                name = row["name"].ToString(),
            };
        }

        /// <summary>
        /// Matches the name ignoring case through COLLATE NOCASE, after doubling single quotes.
        /// Returns the first match with id and name only, or null.
        /// </summary>
        public static PersonGroup FindPersonGroup(string name)
        {
            string safeName = (name ?? "").Replace("'", "''");
            string sqlStr = string.Format(@"select * from PersonGroup where isDeleted='0' and name='{0}' COLLATE NOCASE", safeName);
            DataSet ds = TGMTcs.TGMTsqlite.GetInstance().LoadData(sqlStr);
            if (ds == null) return null;
            DataTable dt = ds.Tables[0];
            if (dt.Rows.Count == 0) return null;
            DataRow row = dt.Rows[0];
            return new PersonGroup()
            {
                id = int.Parse(row["id"].ToString()),
                name = row["name"].ToString(),
            };
        }

        /// <summary>
        /// COUNT(*) yields one row, so the Rows check matters only for an empty table. A null
        /// DataSet also gives 0, and only persons not soft-deleted are counted.
        /// </summary>
        public static int CountTotalPersonOfGroup(int personGroupID)
        {
            string sqlStr = string.Format("SELECT COUNT(*) AS row_count FROM Person where isDeleted='0' and personGroup_id={0};", personGroupID);
            DataSet ds = TGMTcs.TGMTsqlite.GetInstance().LoadData(sqlStr);
            if (ds == null) return 0;
            DataTable dt = ds.Tables[0];
            if (dt.Rows.Count == 0) return 0;
            return int.Parse(dt.Rows[0][0].ToString());
        }
    }

    /// <summary>
    /// The DisplayName attributes supply captions to any component that reads DisplayNameAttribute.
    /// </summary>
    public class PersonGroup
    {
        public int id { get; set; } // primary key
        /// <summary>
        /// Remote key: the row constructor reads it, but Save does not write it.
        /// </summary>
        public string pk { get; set; }

        [DisplayName("Tên nhóm")]
        public string name { get; set; }

        [DisplayName("Cảnh báo")]
        public bool warning { get; set; }

        [DisplayName("Relay 1")]
        public bool relay1 { get; set; }

        [DisplayName("Relay 2")]
        public bool relay2 { get; set; }

        [DisplayName("Relay 3")]
        public bool relay3 { get; set; }
        [DisplayName("Relay 4")]
        public bool relay4 { get; set; }

        [DisplayName("Thời gian")]
        public int second1 { get; set; }
        public int second2 { get; set; }
        public int second3 { get; set; }
        public int second4 { get; set; }
       


        /// <summary>
        /// An id of -1 makes the first Save insert.
        /// </summary>
        public PersonGroup()
        {
            this.id = -1;
        }

        /// <summary>
        /// Keeps the id as given, so a stored id makes Save update that row; the relays and seconds
        /// stay false and 0.
        /// </summary>
        public PersonGroup(int _id, string _name, bool _warning)
        {
            this.id = _id;
            this.name = _name;
            this.warning = _warning;
        }

        /// <summary>
        /// A flag is true only when the stored value is exactly 1; NULL, 0 or 2 all read as false.
        /// A NULL seconds column becomes 0, while id, pk and name must be present.
        /// </summary>
        public PersonGroup(DataRow row)
        {
            this.id = Convert.ToInt32(row["id"].ToString());
            this.pk = row["pk"].ToString();
            this.name = row["name"].ToString();
            this.warning = row["warning"] != DBNull.Value && Convert.ToInt32(row["warning"]) == 1;
            this.relay1 = row["relay1"] != DBNull.Value && Convert.ToInt32(row["relay1"]) == 1;
            this.relay2 = row["relay2"] != DBNull.Value && Convert.ToInt32(row["relay2"]) == 1;
            this.relay3 = row["relay3"] != DBNull.Value && Convert.ToInt32(row["relay3"]) == 1;
            this.relay4 = row["relay4"] != DBNull.Value && Convert.ToInt32(row["relay4"]) == 1;

            this.second1 = row["second1"] != DBNull.Value ? Convert.ToInt32(row["second1"]) : 0;
            this.second2 = row["second2"] != DBNull.Value ? Convert.ToInt32(row["second2"]) : 0;
            this.second3 = row["second3"] != DBNull.Value ? Convert.ToInt32(row["second3"]) : 0;
            this.second4 = row["second4"] != DBNull.Value ? Convert.ToInt32(row["second4"]) : 0;
        
        }

        /// <summary>
        /// Booleans are written as 1/0 to match how the row constructor reads them back. The new id
        /// is read back after insert, so a later Save updates the same row.
        /// </summary>
        public int Save()
        {
            // On insert, rows is captured before the command is reused for last_insert_rowid, so
            // the return value still counts inserted rows.
            int rows;

            if (this.id == -1)
            {
                string insertStr = @"INSERT INTO PersonGroup(name, warning, relay1, relay2, relay3, relay4, second1, second2, second3, second4) VALUES(@name, @warning, @relay1, @relay2, @relay3, @relay4, @second1, @second2, @second3, @second4)";
                using (SQLiteCommand insertCommand = new SQLiteCommand(insertStr, TGMTcs.TGMTsqlite.GetInstance().GetConnection()))
                {
                    insertCommand.Parameters.AddWithValue("@name", this.name);
                    insertCommand.Parameters.AddWithValue("@warning", this.warning ? 1 : 0);
                    insertCommand.Parameters.AddWithValue("@relay1", this.relay1 ? 1 : 0);
                    insertCommand.Parameters.AddWithValue("@relay2", this.relay2 ? 1 : 0);
                    insertCommand.Parameters.AddWithValue("@relay3", this.relay3 ? 1 : 0);
                    insertCommand.Parameters.AddWithValue("@relay4", this.relay4 ? 1 : 0);
                    insertCommand.Parameters.AddWithValue("@second1", this.second1);
                    insertCommand.Parameters.AddWithValue("@second2", this.second2);
                    insertCommand.Parameters.AddWithValue("@second3", this.second3);
                    insertCommand.Parameters.AddWithValue("@second4", this.second4);
                    rows = insertCommand.ExecuteNonQuery();
                    insertCommand.CommandText = "SELECT last_insert_rowid();";
                    insertCommand.Parameters.Clear();
                    // The scalar is a boxed long, so it is unboxed to long first and then
                    // narrowed; unboxing straight to int would throw InvalidCastException.
                    this.id = (int)(long)insertCommand.ExecuteScalar();
                }
            }
            else
            {
                string updateStr = @"UPDATE PersonGroup SET name=@name, warning=@warning, relay1=@relay1, relay2=@relay2, relay3=@relay3, relay4=@relay4, second1=@second1, second2=@second2,second3=@second3, second4=@second4 WHERE id=@id";
                using (SQLiteCommand updateCommand = new SQLiteCommand(updateStr, TGMTcs.TGMTsqlite.GetInstance().GetConnection()))
                {
                    updateCommand.Parameters.AddWithValue("@name", this.name);
                    updateCommand.Parameters.AddWithValue("@warning", this.warning ? 1 : 0);
                    updateCommand.Parameters.AddWithValue("@relay1", this.relay1 ? 1 : 0);
                    updateCommand.Parameters.AddWithValue("@relay2", this.relay2 ? 1 : 0);
                    updateCommand.Parameters.AddWithValue("@relay3", this.relay3 ? 1 : 0);
                    updateCommand.Parameters.AddWithValue("@relay4", this.relay4 ? 1 : 0);
                    updateCommand.Parameters.AddWithValue("@second1", this.second1);
                    updateCommand.Parameters.AddWithValue("@second2", this.second2);
                    updateCommand.Parameters.AddWithValue("@second3", this.second3);
                    updateCommand.Parameters.AddWithValue("@second4", this.second4);
                    updateCommand.Parameters.AddWithValue("@id", this.id);
                    // This is 0 when no row has this id; nothing else signals that case.
                    rows = updateCommand.ExecuteNonQuery();
                }
            }

            return rows;
        }

        /// <summary>
        /// Soft delete: persons keep their personGroup_id, and CountTotalPersonOfGroup still counts
        /// them.
        /// </summary>
        public void Delete()
        {
            string sqlStr = string.Format(@"UPDATE PersonGroup set isDeleted='1' where id='{0}'", this.id);
            TGMTcs.TGMTsqlite.GetInstance().ExecuteNonQuery(sqlStr);
        }

        

        /// <summary>
        /// Gives the id and name as text, in that order.
        /// </summary>
        public string[] ToArray()
        {
            return new string[] {
                this.id.ToString(),
                this.name,
            };
        }
    }
}
