/*
 * Pairs a record count with a command id string.
 */
namespace TallaLor
{
    public class RestoreTableInfo
    {
        public int NumRecords { get; set; }
        public string CommandID { get; set; }
    }
}
