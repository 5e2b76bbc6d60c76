using System.Linq;

namespace ChivalryRcon.Extensibility
{
    /// <summary>
    /// Every player action here takes the server by its unique name plus the player's 64-bit GUID.
    /// The bool results only report success, so callers must check them.
    /// </summary>
    public interface IHost
    {
        /// <summary>
        /// Say a message to all players on the server.
        /// </summary>
        /// <param name="server">The server name (unique) where you want the message said</param>
        /// <param name="message">The message you wish to send</param>
        /// <param name="hideAdmin">Hide the fact it was an admin saying the message.</param>
        /// <returns>If the operation was successful</returns>
        bool SayToAll(string server, string message, bool hideAdmin);

        /// <summary>
        /// Say a message to a specific player on the server.
        /// </summary>
        /// <param name="server">The server name (unique) where you want the message said</param>
        /// <param name="message">The message you wish to send</param>
        /// <param name="hideAdmin">Hide the fact it was an admin saying the message.</param>
        /// <returns>If the operation was successful</returns>
        bool SayToPlayer(string server, string message, ulong GUID, bool hideAdmin);

        /// <summary>
        /// Kick a player from a specified server.
        /// </summary>
        /// <param name="server">The server name (unique) where you want the message said</param>
        /// <param name="reason">The reason you are kicking this player</param>
        /// <param name="GUID">The player GUID</param>
        /// <returns>If the operation was successful</returns>
        bool KickPlayer(string server, string reason, ulong GUID);

        /// <summary>
        /// Temporarily ban a player from a specified server.
        /// </summary>
        /// <param name="server">The server name (unique) where you want the message said</param>
        /// <param name="reason">The reason you are banning this player</param>
        /// <param name="GUID">The player GUID</param>
        /// <returns>If the operation was successful</returns>
        bool BanPlayerTemp(string server, string reason, ulong GUID, int Seconds);

        /// <summary>
        /// Permanently ban a player from a specified server.
        /// </summary>
        /// <param name="server">The server name (unique) where you want the message said</param>
        /// <param name="reason">The reason you are banning this player</param>
        /// <param name="GUID">The player GUID</param>
        /// <returns>If the operation was successful</returns>
        bool BanPlayerPerm(string server, string reason, ulong GUID);

        /// <summary>
        /// Unban a player from a specific server
        /// </summary>
        /// <param name="server">The server name (unique) where you want to unban the player</param>
        /// <param name="GUID">The player GUID</param>
        /// <returns>If the operation was successful</returns>
        bool UnBanPlayer(string server, ulong GUID);

        /// <summary>
        /// Get a list of maps on a particular server.
        /// </summary>
        /// <param name="server">The server name (unique) where you want to get the maplist</param>
        /// <returns>An array of maps, or NULL if unsuccesful</returns>
        string[] GetMapList(string server);

        /// <summary>
        /// Show a popup notification -- generally use this in guis if there is a error.
        /// </summary>
        /// <param name="Title">The title of the notification box</param>
        /// <param name="Message">The message to display to the user</param>
        void ShowNotification(string Title, string Message);
    }
}
