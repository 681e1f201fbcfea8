// Stand-in for the maker's TGMTcs library (not to be had): written from its callers in this repo.
using System;
using System.Data;
using System.Data.SQLite;

namespace TGMTcs
{
    /// <summary>
    /// One open connection to a SQLite database file, shared by the whole program.
    /// </summary>
    public class TGMTsqlite
    {
        static TGMTsqlite m_instance = null;
        SQLiteConnection m_connection;

        public static TGMTsqlite GetInstance()
        {
            if (m_instance == null)
                m_instance = new TGMTsqlite();
            return m_instance;
        }

        /// <summary>
        /// Opens the file, made if missing; a connection opened before is closed first.
        /// </summary>
        public void Connect(string dbPath)
        {
            if (m_connection != null)
                m_connection.Close();
            m_connection = new SQLiteConnection("Data Source=" + dbPath);
            m_connection.Open();
        }

        public SQLiteConnection GetConnection()
        {
            return m_connection;
        }

        /// <summary>
        /// Null when the query fails.
        /// </summary>
        public DataSet LoadData(string sql)
        {
            try
            {
                DataSet ds = new DataSet();
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(sql, m_connection))
                    adapter.Fill(ds);
                return ds;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Rows changed, or -1 when the statement fails.
        /// </summary>
        public int ExecuteNonQuery(string sql)
        {
            try
            {
                using (SQLiteCommand command = new SQLiteCommand(sql, m_connection))
                    return command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return -1;
            }
        }
    }
}
