/*
 * Queues commands for a device identified by its serial number. The door and restart methods build
 * a four-byte control payload as eight uppercase hex characters; the record methods pass table
 * data through. Both paths wrap the payload in a ZkPushCommand with a fresh ID and add it to that
 * serial's queue in ZkPushCommandQueue. Nothing is sent here; ZkPushCommand.BuildPlainCommand
 * later renders each queued item as a text line.
 */
using System.Linq;

namespace ElsaFen
{
    public class ZkControlService
    {
        /// <summary>
        /// Shared by all callers. Interlocked.Increment returns the new value, so the first command
        /// gets 1001 and IDs stay distinct across threads.
        /// </summary>
        private static int _cmdId = 1000;
        /// <summary>
        /// Reads the last ID handed out, or 1000 before any command was queued.
        /// </summary>
        public static int CMDID => _cmdId;

        private static int NextCmdId() => System.Threading.Interlocked.Increment(ref _cmdId);
        /// <summary>
        /// Formats one byte as two uppercase hex digits, e.g. 10 becomes "0A", so each control
        /// payload is exactly eight characters.
        /// </summary>
        private static string Hex(byte value) => value.ToString("X2");

        // =========================================================================
        //  Device Control
        // =========================================================================

        public static void OpenDoor(string sn, byte doorId, byte openSeconds)
        {
            // Operation=1 (Open), Verify=1
            string payload = Hex(0x01) + Hex(doorId) + Hex(0x01) + Hex(openSeconds);
            // Example: door 2 held for 5 seconds gives payload "01020105".
            Enqueue(sn, payload);
        }

        public static void CloseDoor(string sn, byte doorId)
        {
            // Operation=1 (Open), ContinueTime=0 (0x00) tells FW to close the door.
            string payload = Hex(0x01) + Hex(doorId) + Hex(0x01) + Hex(0x00);
            Enqueue(sn, payload);
        }

        public static void LockDoor(string sn, byte doorId)
        {
            // Operation=6 (Lock), ContinueTime=1 (Lock)
            string payload = Hex(0x06) + Hex(doorId) + Hex(0x01) + Hex(0x00);
            Enqueue(sn, payload);
        }

        public static void UnlockDoor(string sn, byte doorId)
        {
            // Operation=6 (Lock), ContinueTime=0 (Unlock)
            string payload = Hex(0x06) + Hex(doorId) + Hex(0x00) + Hex(0x00);
            Enqueue(sn, payload);
        }

        public static void CancelAlarm(string sn, byte doorId)
        {
            // Operation=2 (Cancel Alarm)
            string payload = Hex(0x02) + Hex(doorId) + Hex(0x00) + Hex(0x00);
            Enqueue(sn, payload);
        }

        public static void Restart(string sn)
        {
            // Operation=3 (Restart machine)
            string payload = Hex(0x03) + Hex(0x00) + Hex(0x00) + Hex(0x00);
            Enqueue(sn, payload);
        }

        // =========================================================================
        //  Database Commands
        // =========================================================================

        public static void UpdateRecord(string sn, ZkPushTable table, System.Collections.Generic.Dictionary<string, string> fields)
        {
            // Each pair becomes key=value and pairs are joined by tabs, e.g. Pin=1 and Name=A give
            // "Pin=1\tName=A". An empty dictionary yields an empty payload.
            var payload = string.Join("\t", fields.Select(kvp => $"{kvp.Key}={kvp.Value}"));
            EnqueueDbCommand(sn, ZkPushCommandType.DataUpdateCommand, table, payload);
        }

        public static void UpdateRecord(string sn, ZkPushTable table, string payload)
        {
            EnqueueDbCommand(sn, ZkPushCommandType.DataUpdateCommand, table, payload);
        }

        public static void DeleteRecord(string sn, ZkPushTable table, string conditions)
        {
            EnqueueDbCommand(sn, ZkPushCommandType.DataDeleteCommand, table, conditions);
        }

        public static void QueryRecord(string sn, ZkPushTable table, string fields = "*", string filter = "")
        {
            string payload = $"fielddesc={fields}";
            // The filter clause is appended only when non-empty, so the default call yields
            // "fielddesc=*".
            if (!string.IsNullOrEmpty(filter)) payload += $",filter={filter}";
            EnqueueDbCommand(sn, ZkPushCommandType.DataQueryCommand, table, payload);
        }

        public static void CountRecord(string sn, ZkPushTable table, string conditions = "")
        {
            // With no conditions, the rendered line ends with a space after the table name.
            EnqueueDbCommand(sn, ZkPushCommandType.DataCountCommand, table, conditions);
        }

        private static void EnqueueDbCommand(string sn, ZkPushCommandType type, ZkPushTable table, string payload)
        {
            var cmd = new ZkPushCommand 
            { 
                CmdId = NextCmdId(),
                Payload = payload,
                CommandType = type,
                Table = table
            };
            ZkPushCommandQueue.Enqueue(sn, cmd);
        }

        private static void Enqueue(string sn, string payload)
        {
            var cmd = new ZkPushCommand
            {
                CmdId = NextCmdId(),
                Payload = payload,
                CommandType = ZkPushCommandType.ControlDevice
            };
            // Table is left at its default here; the control branch of BuildPlainCommand does not
            // read it.
            ZkPushCommandQueue.Enqueue(sn, cmd);
        }
    }
}
