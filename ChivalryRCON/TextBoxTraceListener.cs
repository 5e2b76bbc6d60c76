/*
 * Routes trace output into a WinForms TextBox: Write and WriteLine hand the text to SendString
 * through BeginInvoke, so the append runs on the box's UI thread whichever thread traced.
 */
using System;


using System.Windows.Forms;

using System.Diagnostics;

namespace ChivalryRCON {
	/// <summary>
	/// Trace listener that appends its output to a text box.
	/// </summary>
	public class TextBoxTraceListener : TraceListener
	{
		private TextBox _target;

		private StringSendDelegate _invokeWrite;
    
		public TextBoxTraceListener(TextBox target)
		{
			_target = target;
			_invokeWrite = new StringSendDelegate(SendString);
		}

		public override void Write(string message)
		{
			// BeginInvoke queues the call and returns without waiting.
			_target.BeginInvoke(_invokeWrite, new object [] {message});
		}

		public override void WriteLine(string message)
		{
			_target.BeginInvoke(_invokeWrite, new object[] {message + Environment.NewLine});
		}

		private delegate void StringSendDelegate(string message);
		
		private void SendString(string message)
		{
			this._target.Text += message;
			// Moving the caret to the end lets ScrollToCaret keep the newest output in view.
			this._target.SelectionStart = _target.Text.Length;
			this._target.ScrollToCaret();
		}
	}
}
