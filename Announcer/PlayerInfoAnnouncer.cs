/*
 * Extends the host's PlayerInfo with a hasBeenWelcomed flag.
 */
using ChivalryRcon.Extensibility;

namespace Announcer
{
	public class PlayerInfoAnnouncer : PlayerInfo
	{
		public bool hasBeenWelcomed;
	}
}
