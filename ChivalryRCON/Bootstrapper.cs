/*
 * Holds every IRCONPlugin export that MEF composition supplies through ImportMany.
 */
using System.Collections.Generic;
using ChivalryRcon.Extensibility;
using System.ComponentModel.Composition;

namespace ChivalryRCON
{
    public class Bootstrapper
    {
        /// <summary>
        /// Stays null until a composition container composes this object.
        /// </summary>
        [ImportMany]
        public IEnumerable<IRCONPlugin> Plugins { get; set; }
    }

}
