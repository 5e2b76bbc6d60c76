namespace ChivalryRcon.Extensibility
{
    /// <summary>
    /// A player as the host reports it; plug-ins derive from this to keep their own player lists.
    /// </summary>
    public class PlayerInfo
    {
        public ulong GUID { get; set; }
        public string Name { get; set; }
        public int Kills { get; set; }
        public int Deaths { get; set; }
        public int TKs { get; set; }
        public uint Ping { get; set; }
        public uint Team { get; set; }
    }
}
