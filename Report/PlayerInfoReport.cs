/*
 * Extends PlayerInfo with the server the player was first seen on.
 */
using ChivalryRcon.Extensibility;

namespace Report
{
    class PlayerInfoReport : PlayerInfo
    {
        /// <summary>
        /// Reports list only players whose value matches the reporting server.
        /// </summary>
        public string serverID { set; get; }
    }
}
