using System;
using System.Collections.Generic;
using System.Linq;

namespace ReservedSlots {
    public class ServerConfig {
        public string ID { get; set; }
        public int totalSlots { get; set; }
        public int reservedSlots { get; set; }
        public bool init { get; set; }
        public List<ulong> reservedGuids = new List<ulong>();

        /// <summary>
        /// Line format is ID;init;total;reserved;guids, with init as 1 or 0 and GUIDs comma
        /// separated, e.g. "srv;1;32;4;111,222". Parse reads the same order.
        /// </summary>
        public override string ToString() {
            return String.Format("{0};{1};{2};{3};{4}", ID, init ? "1" : "0", totalSlots, reservedSlots, String.Join(",", reservedGuids));
        }

        public static ServerConfig Parse(string s) {
            var tmp = new ServerConfig();
            // An ID containing ';' would shift every field, and fewer than five fields throws on
            // indexing.
            var tdata = s.Split(';');
            tmp.ID = tdata[0];
            tmp.init = tdata[1] == "1";
            tmp.totalSlots = Int32.Parse(tdata[2]);
            tmp.reservedSlots = Int32.Parse(tdata[3]);
            var t = tdata[4];
            // An empty GUID field splits into one empty string; its parse failure is swallowed, so
            // the list ends up empty.
            foreach (string l in t.Split(',')) {
                try {
                    tmp.reservedGuids.Add(UInt64.Parse(l));
                } catch {
                    // Do nothing
                }
            }
            return tmp;
        }
    }
}
