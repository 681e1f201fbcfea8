/*
 * Lookup tables for the device's data tables: enum to wire table name, tab-separated field lists
 * for query commands on three tables, and per-table maps from lowercase field names to device
 * field names. The helper methods read these maps and return null where a table or field has no
 * entry, except ToTableName, which throws.
 */
using System;
using System.Collections.Generic;

namespace ElsaFen
{
    public class ZkPushUtils
    {
        /// <summary>
        /// A table without an entry here makes ToTableName throw KeyNotFoundException, and with it
        /// every data command in ZkPushCommand.
        /// </summary>
        public static readonly Dictionary<ZkPushTable, string> TableNames = new Dictionary<ZkPushTable, string>()
        {
            { ZkPushTable.User, "user" },
            { ZkPushTable.Userpic, "userpic" },
            { ZkPushTable.Templatev10, "templatev10" },
            { ZkPushTable.BioData, "biodata" },
            { ZkPushTable.Biophoto, "biophoto" },
            { ZkPushTable.Transaction, "transaction" },
            { ZkPushTable.UserAuthorize, "userauthorize" },
            { ZkPushTable.Timezone, "timezone" },
            { ZkPushTable.Holiday, "holiday" }
        };

        /// <summary>
        /// Keyed by wire table name and matched case-insensitively; each value lists field names
        /// separated by tabs.
        /// </summary>
        public static readonly Dictionary<string, string> QueryFields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "userauthorize", "Pin\tAuthorizeTimezoneId\tAuthorizeDoorId\tDevID\tStartTime\tEndTime" },
            { "timezone",      "TimezoneId\tSunTime1\tSunTime2\tSunTime3\tMonTime1\tMonTime2\tMonTime3\tTueTime1\tTueTime2\tTueTime3\tWedTime1\tWedTime2\tWedTime3\tThuTime1\tThuTime2\tThuTime3\tFriTime1\tFriTime2\tFriTime3\tSatTime1\tSatTime2\tSatTime3\tHol1Time1\tHol1Time2\tHol1Time3\tHol2Time1\tHol2Time2\tHol2Time3\tHol3Time1\tHol3Time2\tHol3Time3" },
            { "holiday",       "Holiday\tHolidayType\tLoop" }
        };

        /// <summary>
        /// Lookups on the source name ignore case. Target spellings differ by table, e.g. pin maps
        /// to "Pin" for User, "PIN" for Biophoto, and stays "pin" for Userpic.
        /// </summary>
        public static readonly Dictionary<ZkPushTable, Dictionary<string, string>> KeyMappings = new Dictionary<ZkPushTable, Dictionary<string, string>>()
        {
            { ZkPushTable.User, new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                { "pin", "Pin" }, { "cardno", "CardNo" }, { "password", "Password" },
                { "group", "Group" }, { "starttime", "StartTime" }, { "endtime", "EndTime" },
                { "name", "Name" }, { "privilege", "Privilege" }
            }},
            { ZkPushTable.BioData, new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                { "pin", "Pin" }, { "no", "No" }, { "index", "Index" }, { "valid", "Valid" },
                { "duress", "Duress" }, { "type", "Type" },
                { "majorver", "MajorVer" }, { "minorver", "MinorVer" }, { "format", "Format" }, { "tmp", "Tmp" }
            }},
            { ZkPushTable.Biophoto, new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                { "pin", "PIN" }, { "type", "Type" }, { "size", "Size" }, { "content", "Content" }, { "format", "Format" }
            }},
            { ZkPushTable.Userpic, new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                { "pin", "pin" }, { "size", "size" }, { "content", "content" }, { "format", "format" }
            }}
        };

        public static string ToTableName(ZkPushTable table) => TableNames[table];

        public static List<ZkPushTable> GetBackupTables()
        {
            // Builds a new list on each call, so callers may change it; each of the four tables
            // has a KeyMappings entry.
            return new List<ZkPushTable> 
            { 
                ZkPushTable.User, ZkPushTable.Userpic, ZkPushTable.BioData, ZkPushTable.Biophoto 
            };
        }

        public static string GetQueryFields(ZkPushTable table)
        {
            var tableName = ToTableName(table);
            // Goes through the wire name, so Timezone finds the "timezone" list; tables without a
            // list give null.
            return QueryFields.TryGetValue(tableName, out var fields) ? fields : null;
        }

        public static Dictionary<string, string> GetKeyMapping(ZkPushTable table)
        {
            // Returns the shared dictionary itself, so changes made by a caller affect every later
            // lookup.
            return KeyMappings.TryGetValue(table, out var map) ? map : null;
        }

        public static string MapFieldName(ZkPushTable table, string sourceField)
        {
            // Example: (User, "CARDNO") returns "CardNo"; (Transaction, "pin") returns null
            // because Transaction has no map.
            if (KeyMappings.TryGetValue(table, out var map) && map.TryGetValue(sourceField, out var targetField))
            {
                return targetField;
            }
            return null; // Field filtered or unknown
        }
    }
}
