/*
 * Static read helpers for devices. Local lookups run SQL through TGMTsqlite and see only rows with
 * isDeleted='0'. LoadDeviceAPI asks the remote server for its list and hands the reply to a
 * callback.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using TGMTcs;

namespace TallaLor
{
    class DeviceMgr
    {


        /// <summary>
        /// Returns null when LoadData yields no DataSet; otherwise returns the first table, which
        /// may have zero rows.
        /// </summary>
        public static DataTable LoadDevices()
        {
            string sqlStr = @"select * from Device where isDeleted='0'";
            DataSet ds = TGMTsqlite.GetInstance().LoadData(sqlStr);
            if (ds == null) return null;
            return ds.Tables[0];
        }

        public static void LoadDeviceAPI(Action<int, string> callback)
        {

            // Joins Program.host and Program.port with a colon, then appends the path; only the
            // secret key is posted.
            string url = Program.host + ":" + Program.port;
            string path = "/api/device/getList";

            Dictionary<string, string> param = new Dictionary<string, string>() {
                {"secretkey", Program.secretKey },
            };
            TGMTonline.SendPOSTrequest(url + path, param, callback);

        }

        public static Device GetDeviceBySN(string sn)
        {
            // Doubling single quotes keeps the value one SQL literal, e.g. A'1 becomes A''1; null
            // is treated as an empty string.
            string safeSn = (sn ?? "").Replace("'", "''");
            string sqlStr = string.Format(@"select * from Device where isDeleted='0' and sn='{0}'", safeSn);
            DataSet ds = TGMTsqlite.GetInstance().LoadData(sqlStr);
            if (ds == null) return null;
            DataTable dt = ds.Tables[0];
            if (dt.Rows.Count == 0) return null;
            DataRow row = dt.Rows[0];
            // Takes only the first matching row and fills just id, sn and name; null means either
            // no row or no DataSet.
            return new Device()
            {
                id = int.Parse(row["id"].ToString()),
                sn = row["sn"].ToString(),
                name = row["name"].ToString(),
            };
        }

        /// <summary>
        /// Works like GetDeviceBySN but matches on name, ignoring case through COLLATE NOCASE; sn
        /// stays unset on the result.
        /// </summary>
        public static Device FindDevice(string name)
        {
            string safeName = (name ?? "").Replace("'", "''");
            string sqlStr = string.Format(@"select * from Device where isDeleted='0' and name='{0}' COLLATE NOCASE", safeName);
            DataSet ds = TGMTsqlite.GetInstance().LoadData(sqlStr);
            if (ds == null) return null;
            DataTable dt = ds.Tables[0];
            if (dt.Rows.Count == 0) return null;
            DataRow row = dt.Rows[0];
            return new Device()
            {
                id = int.Parse(row["id"].ToString()),
                name = row["name"].ToString(),
            };
        }
    }
}
