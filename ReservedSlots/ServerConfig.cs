/*
 * Holds one server's slot settings and reserved GUIDs and converts them to and from the single
 * line stored in its config file.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ReservedSlots {
    public class ServerConfig {
        public string ID { get; set; }
        public int totalSlots { get; set; }
        public int reservedSlots { get; set; }
        public bool enabled { get; set; }
        public List<ulong> reservedGuids = new List<ulong>();

        /// <summary>
        /// Line format is ID;enabled;total;reserved;guids, with enabled as 1 or 0 and GUIDs comma
        /// separated, e.g. "srv;1;32;4;111,222". Parse reads the same order.
        /// </summary>
        public override string ToString() {
            return String.Format("{0};{1};{2};{3};{4}", ID, enabled ? "1" : "0", totalSlots, reservedSlots, String.Join(",", reservedGuids));
        }

        public static ServerConfig Parse(string s) {
            var config = new ServerConfig();
            // Fewer than five fields makes the index lookups below throw, and non-numeric slot
            // counts make Int32.Parse throw.
            var fields = s.Split(';');
            config.ID = fields[0];
            // Any value other than "1" reads as disabled.
            config.enabled = fields[1] == "1";
            config.totalSlots = Int32.Parse(fields[2]);
            config.reservedSlots = Int32.Parse(fields[3]);
            // An empty GUID field splits into one empty string whose parse fails and is skipped,
            // so "srv;0;0;0;" yields an empty list.
            foreach (string guid in fields[4].Split(',')) {
                try {
                    config.reservedGuids.Add(UInt64.Parse(guid));
                } catch {
                    // Do nothing
                }
            }
            return config;
        }
    }
}
