using System.Linq;

namespace Announcer
{
	/// <summary>
	/// The welcome message: Announcer.cs runs it for every player that connects.
	/// </summary>
	public partial class Announcer
	{
		private void OnConnectionEstablished(string serverID, ulong playerId)
		{
			// The welcome runs only when that server is configured and its welcome is enabled.
			if (servers.Count(w => w.ID == serverID) != 0 && servers.First(w => w.ID == serverID).enableOnConnect )
			{
				var server = servers.First(w => w.ID == serverID);
				var message = server.onConnect;

				// A public welcome greets every tracked player not yet welcomed, not only the one
				// joining.
				if (!message.isPrivate)
					foreach (var player in players)
					{
						if (player != null && !player.hasBeenWelcomed)
						{
							string msg = message.message.Replace("{username}", player.Name);

							host.SayToAll(serverID, msg, true);
							player.hasBeenWelcomed = true;
						}
					}
				else
				{
                    PlayerInfoAnnouncer player = players.Find(w => w.GUID == playerId);
					if (player != null && !player.hasBeenWelcomed)
					{
						string msg = message.message.Replace("{username}", player.Name);

						host.SayToPlayer(serverID, msg, playerId, true);
						player.hasBeenWelcomed = true;
					}

				}
			}
		}
	}
}
