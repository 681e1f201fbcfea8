/*
 * Queries and bulk updates over the local Person table. Lookups build SQL text by hand, doubling
 * single quotes in string inputs, and turn the first row or every row into Person objects. The
 * single lookups replace personGroup with the current group name through PersonGroupMgr whenever
 * personGroup_id is not -1. CheckoutPersons ties Person and Appear together by moving everyone in
 * state Vao to RaNgoaiLe.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using TGMTcs;

namespace TallaLor
{
    class PersonMgr
    {
        /// <summary>
        /// Each filter is ANDed onto the isDeleted='0' base query. An empty list is returned, never
        /// null, when nothing matches or LoadData fails. Unlike the single lookups, this keeps
        /// personGroup as stored.
        /// </summary>
        public static List<Person> LoadPersons(List<int> groupIDs, string state, string search)
        {
            List<Person> persons = new List<Person>();

            string sqlStr = @"select * from Person where isDeleted='0'";

            // An empty string skips the text filter. Otherwise the term matches anywhere in CCCD,
            // CMND, phone or fullName, and its accent-stripped form matches in fullName_ascii.
            if(search != "")
            {
                string safeSearch = (search ?? "").Replace("'", "''");
                string safeAscii = (TGMTutil.RemoveVNaccent(search) ?? "").Replace("'", "''");
                sqlStr += " and (CCCD like '%" + safeSearch + "%' or CMND like '%" + safeSearch + "%' or phone like '%" + safeSearch + "%' or fullName_ascii like '%" + safeAscii + "%' or fullName like '%" + safeSearch + "%')";
            }

            // Wraps the ids in one bracketed OR group, e.g. [3, 7] adds and (personGroup_id='3' or
            // personGroup_id='7'). A null or empty list adds nothing, so every group matches.
            if (groupIDs != null)
            {
                for (int i = 0; i < groupIDs.Count; i++)
                {
                    int groupID = groupIDs[i];
                    if (i == 0)
                    {
                        sqlStr += " and (personGroup_id='" + groupID.ToString() + "'";
                    }
                    else
                    {
                        sqlStr += " or personGroup_id='" + groupID.ToString() + "'";
                    }
                    if (i == groupIDs.Count - 1)
                    {
                        sqlStr += ")";
                    }
                }
            }

            // States.Vao needs an exact match on the state text, while States.Ra matches any state
            // containing Ra. Any other value applies no state filter.
            if (state == States.Vao)
            {
                sqlStr += " and state='Vào'";
            }
            else if (state == States.Ra)
            {
                sqlStr += " and state like '%Ra%'";
            }

            DataSet ds = TGMTsqlite.GetInstance().LoadData(sqlStr);
            if (ds == null) return persons;
            DataTable dt = ds.Tables[0];
            if (dt.Rows.Count == 0) return persons;
            foreach (DataRow row in dt.Rows)
            {
                Person person = new Person(row);
                persons.Add(person);
            }
            return persons;
        }

        private void GetLastTimeAppear(string personID)
        {
            string sqlStr = string.Format(@"select timeUpdate from Person where personID='{0}'", (personID ?? "").Replace("'", "''"));
            DataSet ds = TGMTsqlite.GetInstance().LoadData(sqlStr);
            if (ds == null) return;
            DataTable dt = ds.Tables[0];
            if (dt.Rows.Count == 0) return;
        }

        /// <summary>
        /// Parses the first column of the first row as an int, or returns 0 when the query yields
        /// no data.
        /// </summary>
        public int GetPersonIdx()
        {
            string sqlStr = @"select personID from User where email='admin'";
            DataSet ds = TGMTsqlite.GetInstance().LoadData(sqlStr);
            if (ds == null) return 0;
            DataTable dt = ds.Tables[0];
            if (dt.Rows.Count == 0) return 0;
            return int.Parse(dt.Rows[0][0].ToString());
        }

        /// <summary>
        /// Matches the term anywhere in CCCD, CMND, phone, fullName or zkid, and returns only the
        /// first row.
        /// </summary>
        public static Person FindPerson(string search)
        {
            string safeSearch = (search ?? "").Replace("'", "''");
            string sqlStr = string.Format(@"select * from Person where CCCD like '%{0}%'" +
                "or CMND like '%{0}%'" +
                "or phone like '%{0}%'" +
                "or fullName like '%{0}%'" +
                "or zkid like '%{0}%'", safeSearch);
            DataSet ds = TGMTsqlite.GetInstance().LoadData(sqlStr);
            if (ds == null)
            {
                return null;
            }
            DataTable dt = ds.Tables[0];

            if (dt.Rows.Count == 0)
            {
                return null;
            }
            Person person = new Person(dt.Rows[0]);
            if(person.personGroup_id != -1)
            {
                PersonGroup group = PersonGroupMgr.GetPersonGroup(person.personGroup_id);
                if(group != null)
                {
                    person.personGroup = group.name;
                }
            }

            return person;
        }

        /// <summary>
        /// zkid is compared as text against rows that are not deleted. When several devices share a
        /// zkid the first row wins; GetPersonByZkIDAndDeviceSN narrows the match by device.
        /// </summary>
        public static Person GetPersonByZkID(string zkid)
        {
            string sqlStr = string.Format(
                "select * from Person where zkid='{0}' and isDeleted='0'",
                (zkid ?? "").Replace("'", "''")
            );
            DataSet ds = TGMTsqlite.GetInstance().LoadData(sqlStr);
            if (ds == null)
            {
                return null;
            }
            DataTable dt = ds.Tables[0];

            if (dt.Rows.Count == 0)
            {
                return null;
            }
            Person person = new Person(dt.Rows[0]);
            if (person.personGroup_id != -1)
            {
                PersonGroup group = PersonGroupMgr.GetPersonGroup(person.personGroup_id);
                if (group != null)
                {
                    person.personGroup = group.name;
                }
            }

            return person;
        }

        public static Person GetPersonByZkIDAndDeviceSN(string zkid, string deviceSN)
        {
            string sqlStr = string.Format(
                "select * from Person where zkid='{0}' and deviceSN='{1}' and isDeleted='0'",
                (zkid ?? "").Replace("'", "''"),
                (deviceSN ?? "").Replace("'", "''")
            );
            DataSet ds = TGMTsqlite.GetInstance().LoadData(sqlStr);
            if (ds == null)
            {
                return null;
            }
            DataTable dt = ds.Tables[0];

            if (dt.Rows.Count == 0)
            {
                return null;
            }
            Person person = new Person(dt.Rows[0]);

            if (person.personGroup_id != -1)
            {
                PersonGroup group = PersonGroupMgr.GetPersonGroup(person.personGroup_id);
                if (group != null)
                {
                    person.personGroup = group.name;
                }
            }
            return person;
        }

        /// <summary>
        /// Sends the search text and the secret key to the server's find path; matching happens
        /// remotely and the reply goes to callback.
        /// </summary>
        public static void FindPersonAPI(string search_string, Action<int, string> callback)
        {

            string path = "/api/person/find";
            Dictionary<string, string> param = new Dictionary<string, string>() {
                {"search_string", search_string },
                {"secretkey", Program.secretKey }
            };
            TGMTonline.SendPOSTrequest(Program.host + ":" + Program.port + path, param, callback);
        }

        /// <summary>
        /// Saves each person before its latest Appear record. The returned count equals the number
        /// of persons that were in state Vao.
        /// </summary>
        public static int CheckoutPersons()
        {
            List<Person> persons = LoadPersons(null, States.Vao, "");
            int nPerson = 0;
            for (int i = 0; i < persons.Count; i++)
            {
                Person person = persons[i];
                person.state = States.RaNgoaiLe;
                person.Save();

                Appear appear = AppearMgr.GetLastAppear(person.id);
                appear.state = States.RaNgoaiLe;
                appear.Save();

                nPerson += 1;
            }
            return nPerson;
        }


    }
}
