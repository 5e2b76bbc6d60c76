/*
 * Holds a server's announcer settings and converts them to and from its config file text. The
 * first line holds the ID and the welcome flag, the next line the welcome message (blank when
 * disabled), and each further line one timed message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Announcer
{
	public class AnnouncerMessage
	{
		private int _count = 0;

		public string message
		{
			get;
			set;
		}

		public int count
		{
			get
			{
				return _count;
			}
		}

		public bool isPrivate
		{
			get;
			set;
		}

		public int interval
		{
			get;
			set;
		}

		/// <summary>
		/// Adds amount to the counter and returns true exactly when the counter equals interval,
		/// resetting it to 0. Example: interval 3 with amount 1 gives false, false, true.
		/// </summary>
		public bool changeCount(int amount )
		{
			_count += amount;
			if (_count == interval)
			{
				_count = 0;
				return true;
			}

			return false;
		}

		public static AnnouncerMessage Parse(string s)
		{
			if (!string.IsNullOrEmpty(s))
			{
				AnnouncerMessage ret = new AnnouncerMessage();
				// Splits into at most three fields, so a ';' inside the text stays in message. For
				// example, "30;0;Hi; all" gives interval 30, not private, and text "Hi; all".
				string[] fields = s.Split(new char[] { ';' }, 3);

				ret.interval = int.Parse(fields[0]);
				ret.isPrivate = fields[1] == "1";
				ret.message = fields[2];

				return ret;
			}
			else
				return null;
		}

		public override string ToString()
		{
			return interval + ";" + (isPrivate ? "1" : "0") + ";" + message;
		}
	}

	public class ServerConfig
	{
		public List<AnnouncerMessage> publicMessages = new List<AnnouncerMessage>();

		public string ID
		{
			get;
			set;
		}
		
		public AnnouncerMessage onConnect
		{
			get;
			set;
		}

		public bool enableOnConnect
		{
			get;
			set;
		}

		/// <summary>
		/// Not written by ToString, so a loaded config starts with its first message.
		/// </summary>
		public int messageIndex
		{
			get;
			set;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine(ID + ";" + (enableOnConnect ? "1" : "0"));

			// The welcome message is written only when it is enabled, so a disabled one is not
			// kept in the file.
			if (enableOnConnect) sb.AppendLine(onConnect.ToString());
			else sb.AppendLine();

			if (publicMessages != null)
			{
				foreach (var message in publicMessages) sb.AppendLine(message.ToString());
			}

			return sb.ToString();
		}

		public static ServerConfig Parse(string s)
		{
			// Any failure, such as a missing field or a non-numeric interval, makes Parse return
			// null.
			try
			{
				ServerConfig config = new ServerConfig();
				// Splitting on Environment.NewLine matches what AppendLine writes. The trailing
				// empty element and any blank lines are skipped.
				string[] lines = s.Split(new string[] { Environment.NewLine },StringSplitOptions.None);

				config.ID = lines[0].Split(';')[0];
				config.enableOnConnect = lines[0].Split(';')[1] == "1";
				for (int i = 1; i < lines.Count(); i++)
				{
					if (!string.IsNullOrEmpty(lines[i]))
						switch(i)
						{
							case 1:
								config.onConnect = AnnouncerMessage.Parse(lines[i]);
								break;
							default:
								if (!string.IsNullOrEmpty(lines[i])) config.publicMessages.Add(AnnouncerMessage.Parse(lines[i]));
								break;
						}
				}

				return config;
			}
			catch { return null; }
		}
	}
}
