/*
 * Holds one queued command and renders it as a text line "C:<id>:<verb> ..." chosen by
 * CommandType. Data verbs also resolve Table to its wire name through ZkPushUtils.ToTableName,
 * which throws for tables missing from its map.
 */
using System;

namespace ElsaFen
{
    public class ZkPushCommand
    {
        public int CmdId { get; set; }
        public ZkPushCommandType CommandType { get; set; }
        public string Payload { get; set; } = string.Empty;
        public ZkPushTable Table { get; set; }

        public string BuildPlainCommand()
        {
            switch (CommandType)
            {
                case ZkPushCommandType.ControlDevice:
                    // Example: CmdId 1001 with payload "01010103" gives "C:1001:CONTROL DEVICE
                    // 01010103".
                    return $"C:{CmdId}:CONTROL DEVICE {Payload}";
                case ZkPushCommandType.DataUpdateCommand:
                    return $"C:{CmdId}:DATA UPDATE {ZkPushUtils.ToTableName(Table)} {Payload}";
                case ZkPushCommandType.DataCountCommand:
                    return $"C:{CmdId}:DATA COUNT tablename={ZkPushUtils.ToTableName(Table)} {Payload}";
                case ZkPushCommandType.DataQueryCommand:
                    // The query payload follows a comma, while the other data verbs separate it
                    // with a space.
                    return $"C:{CmdId}:DATA QUERY tablename={ZkPushUtils.ToTableName(Table)},{Payload}";
                case ZkPushCommandType.DataDeleteCommand:
                    return $"C:{CmdId}:DATA DELETE tablename={ZkPushUtils.ToTableName(Table)} {Payload}";
                default:
                    throw new ArgumentException("Invalid command type");
            }
        }
    }
}
