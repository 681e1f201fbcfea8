/*
 * Two enumerations: the kinds of push commands, and the device data tables that the wrapper's
 * update, delete, query and count methods take as their target table.
 */
using System.Collections.Concurrent;

namespace ElsaFen
{
    public enum ZkPushCommandType
    {
        ControlDevice,
        DataUpdateCommand,
        DataDeleteCommand,
        DataCountCommand,
        DataQueryCommand,
    }

    public enum ZkPushTable
    {
        User,
        Userpic,
        Templatev10,
        BioData,
        Biophoto,
        Transaction,
        UserAuthorize,
        Timezone,
        Holiday
    }
}
