/*
 * Declares what a plugin implements: event callbacks keyed by server name and player GUID, a name,
 * a config entry point, and a settable IHost for acting back on servers.
 */
namespace ChivalryRcon.Extensibility
{
    public interface IRCONPlugin
    {
        void init();

        /// <summary>
        /// This is called by the application when an event happens.
        /// </summary>
        void ServerConnected(string server);

        void ServerRemoved(string server);

        void PlayerConnected(string server, ulong GUID, string name);
        void PlayerDisconnected(string server, ulong GUID);
        void PlayerSuicide(string server, ulong GUID);
        void PlayerPing(string server, ulong GUID, uint Ping);
        void PlayerChat(string server, string message, ulong GUID, uint team);
        void PlayerTeamChanged(string server, ulong GUID, uint team);
        void PlayerNameChanged(string server, ulong GUID, string Name);

        void PlayerKill(string server, ulong GUIDAttacker, ulong GUIDVictim, string Weapon);

        void ServerMapChange(string server, string map);
        void RoundEnd(string server, int team);

        string PluginName { get; }
        void Config();
        /// <summary>
        /// The server name strings and ulong GUIDs passed to the callbacks are the same types this
        /// host's methods take, so they can be handed straight back to it.
        /// </summary>
        IHost host { get; set; }
    }
}
