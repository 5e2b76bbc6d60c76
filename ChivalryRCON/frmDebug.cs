using System.Diagnostics;
using System.Windows.Forms;

namespace ChivalryRCON
{
    /// <summary>
    /// Shows what is written to Trace while it is open.
    /// </summary>
    public partial class frmDebug : Form
    {
        private TextBoxTraceListener listener;

        public frmDebug()
        {
            InitializeComponent();
            listener = new TextBoxTraceListener(txtDebug);
            Trace.Listeners.Add(listener);
        }

        private void frmDebug_FormClosed(object sender, FormClosedEventArgs e)
        {
            Trace.Listeners.Remove(listener);
        }
    }
}
