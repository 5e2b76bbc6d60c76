/*
 * Player info tagged with the server ID it was seen on.
 */
using ChivalryRcon.Extensibility;

namespace ReservedSlots {
    public class PlayerInfoReserverd : PlayerInfo {
        public string serverID { get; set; }
    }
}
