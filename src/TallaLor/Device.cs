/*
 * Maps one row of the Device table to an object and writes it back through the shared SQLite
 * connection from TGMTsqlite. An id of -1 marks an object not yet stored, which makes Save insert
 * instead of update. Delete only flags the row with isDeleted, and the DeviceMgr queries skip rows
 * flagged that way.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Web;
using System.Windows.Forms;
using TGMTcs;

namespace TallaLor
{
    public class Device
    {
        public int id { get; set; } // primary key
        public string sn { get; set; }
        public string name { get; set; }
        public DateTime timeCreate { get; set; }
        public DateTime lastRequest { get; set; }

        /// <summary>
        /// Starts with id -1 so the first Save inserts.
        /// </summary>
        public Device()
        {
            this.id = -1;
        }

        public Device(string sn, string _name, DateTime timeCreate)
        {
            this.id = -1;
            this.sn = sn;
            this.name = _name;
            this.timeCreate = timeCreate;
        }

        /// <summary>
        /// Expects a row with id, sn, name, timeCreate and lastRequest columns. A database NULL in
        /// either time column becomes DateTime.MinValue instead of throwing.
        /// </summary>
        public Device(DataRow row)
        {
            this.id = Convert.ToInt32(row["id"].ToString());
            this.sn = row["sn"].ToString();
            this.name = row["name"].ToString();
            this.timeCreate = row["timeCreate"] != DBNull.Value ? Convert.ToDateTime(row["timeCreate"]) : DateTime.MinValue;
            this.lastRequest = row["lastRequest"] != DBNull.Value ? Convert.ToDateTime(row["lastRequest"]) : DateTime.MinValue;
        }

        /// <summary>
        /// Returns the number of rows the statement changed: 1 on a normal insert, or 0 on an
        /// update whose id matches no row. An update changes only name and lastRequest, so sn and
        /// timeCreate keep their inserted values.
        /// </summary>
        public int Save()
        {
            int rows;

            if (this.id == -1)
            {
                string insertStr = @"INSERT INTO Device(sn, name, timeCreate, lastRequest) VALUES(@sn, @name, @timeCreate, @lastRequest)";
                using (SQLiteCommand insertCommand = new SQLiteCommand(insertStr, TGMTsqlite.GetInstance().GetConnection()))
                {
                    insertCommand.Parameters.AddWithValue("@sn", this.sn);
                    insertCommand.Parameters.AddWithValue("@name", this.name);
                    insertCommand.Parameters.AddWithValue("@timeCreate", this.timeCreate);
                    insertCommand.Parameters.AddWithValue("@lastRequest", this.lastRequest);
                    rows = insertCommand.ExecuteNonQuery();
                }

            }
            else
            {
                string updateStr = @"UPDATE Device SET name=@name, lastRequest=@lastRequest WHERE id=@id";
                using (SQLiteCommand updateCommand = new SQLiteCommand(updateStr, TGMTsqlite.GetInstance().GetConnection()))
                {
                    updateCommand.Parameters.AddWithValue("@name", this.name);
                    updateCommand.Parameters.AddWithValue("@lastRequest", this.lastRequest);
                    updateCommand.Parameters.AddWithValue("@id", this.id);
                    rows = updateCommand.ExecuteNonQuery();
                }

            }
            return rows;
        }

        /// <summary>
        /// Soft delete: sets isDeleted to '1' instead of removing the row, so lookups that filter
        /// on isDeleted='0' no longer return it.
        /// </summary>
        public void Delete()
        {
            string sqlStr = string.Format(@"UPDATE Device set isDeleted='1' where id='{0}'", this.id);
            TGMTsqlite.GetInstance().ExecuteNonQuery(sqlStr);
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
