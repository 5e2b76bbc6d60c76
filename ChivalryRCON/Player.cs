/*
 * Holds one player's scoreboard values keyed by a 64-bit GUID, derives a STEAM_0 text ID and a
 * team label from the stored numbers, and copies the raw values into a PlayerInfo for code outside
 * this class.
 */
using System.ComponentModel;
using ChivalryRcon.Extensibility;

namespace ChivalryRCON
{
    public class Player : INotifyPropertyChanged
    {
        public ulong GUID { get; set; }

        public string SteamId
        {
            get
            {
                // Convert.ToInt64 throws OverflowException when GUID exceeds long.MaxValue, so the
                // GUID must fit in a signed 64-bit value.
                return GetSteamID(System.Convert.ToInt64(this.GUID));
            }
        }
        public string Name { get; set; }
        public int Kills { get; set; }
        public int Deaths { get; set; }
        public int TKs { get; set; }
        public uint Ping { get; set; }
        public uint Team;

        public string TeamName
        {
            get
            {
                // Only 0 and 1 have names; any other team number reads as Unknown.
                if (Team == 0) return "Agatha";
                else if (Team == 1) return "Mason";
                else return "Unknown";

            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// SteamId and TeamName are not copied because they are derived from GUID and Team.
        /// </summary>
        public PlayerInfo toPlayerInfo()
        {
            PlayerInfo playerInfo = new PlayerInfo();
            playerInfo.Deaths = this.Deaths;
            playerInfo.GUID = this.GUID;
            playerInfo.Kills = this.Kills;
            playerInfo.Name = this.Name;
            playerInfo.Ping = this.Ping;
            playerInfo.TKs = this.TKs;
            playerInfo.Team = this.Team;
            return playerInfo;
        }

        private static string GetCommunityID(string steamID)
        {
            long y = System.Convert.ToInt64(steamID.Substring(8, 1));
            long z = System.Convert.ToInt64(steamID.Substring(10));

            return (76561197960265728 + z * 2 + y).ToString();
        }

        private static string GetSteamID(long communityID)
        {
            // Example: a GUID 7 above the offset leaves 7, so d = 1 and y = 3, giving STEAM_0:1:3.
            communityID -= 76561197960265728;

            long d = communityID % 2;
            communityID -= d;
            long y = communityID / 2;
            return string.Format("STEAM_0:{0}:{1}", d, y);
        }

        private void NotifyPropertyChanged(string name)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}
