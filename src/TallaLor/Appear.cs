/*
 * Reads and writes a person's appear records in the Appear table over the shared connection from
 * TGMTsqlite. GetLastAppear takes the person's row with the largest id and builds an Appear from
 * it. Save inserts an Appear whose id is -1 and reads back the new row id, or else updates the row
 * with that id. Time is written as "yyyy-MM-dd HH:mm:ss" text, and the row constructor parses it
 * back.
 */
using System;
using System.Data;
using System.Data.SQLite;
using TGMTcs;

namespace TallaLor
{
    class AppearMgr
    {
        /// <summary>
        /// The person's newest appear record, or null when there is none.
        /// </summary>
        public static Appear GetLastAppear(int personId)
        {
            // The largest id is taken, not the latest time, so a row saved later with an earlier
            // time still counts as last.
            using (SQLiteCommand command = new SQLiteCommand(@"select * from Appear where person_id=@person_id order by id desc limit 1", TGMTsqlite.GetInstance().GetConnection()))
            {
                command.Parameters.AddWithValue("@person_id", personId);
                DataTable dt = new DataTable();
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(command))
                    adapter.Fill(dt);
                if (dt.Rows.Count == 0) return null;
                return new Appear(dt.Rows[0]);
            }
        }
    }

    /// <summary>
    /// One check-in or check-out of a person: the state it left them in and when.
    /// </summary>
    public class Appear
    {
        public int id { get; set; } // primary key
        public int person_id { get; set; }
        public string state { get; set; }
        public DateTime time { get; set; }

        public Appear(int _person_id, string _state, DateTime _time)
        {
            // -1 marks the record as unsaved, which makes Save insert instead of update.
            this.id = -1;
            this.person_id = _person_id;
            this.state = _state;
            this.time = _time;
        }

        public Appear(DataRow row)
        {
            this.id = Convert.ToInt32(row["id"].ToString());
            this.person_id = Convert.ToInt32(row["person_id"].ToString());
            this.state = row["state"].ToString();
            this.time = DateTime.Parse(row["time"].ToString());
        }

        /// <summary>
        /// Inserts when unsaved and reads the new id back, so a later Save updates the same row.
        /// </summary>
        public void Save()
        {
            string sqlStr = this.id == -1
                ? @"INSERT INTO Appear(person_id, state, time) VALUES(@person_id, @state, @time)"
                : @"UPDATE Appear SET person_id=@person_id, state=@state, time=@time WHERE id=@id";
            using (SQLiteCommand command = new SQLiteCommand(sqlStr, TGMTsqlite.GetInstance().GetConnection()))
            {
                command.Parameters.AddWithValue("@person_id", this.person_id);
                command.Parameters.AddWithValue("@state", this.state);
                // Stored as text in a fixed format, so the DateTime.Parse in the row constructor
                // can read it back.
                command.Parameters.AddWithValue("@time", this.time.ToString("yyyy-MM-dd HH:mm:ss"));
                command.Parameters.AddWithValue("@id", this.id);
                command.ExecuteNonQuery();
                if (this.id == -1)
                {
                    command.CommandText = "SELECT last_insert_rowid();";
                    command.Parameters.Clear();
                    // The scalar arrives as a boxed long, so it must be unboxed as long before
                    // narrowing, since unboxing straight to int throws.
                    this.id = (int)(long)command.ExecuteScalar();
                }
            }
        }
    }
}
