// Stand-in for the maker's ZIVDriverCommon.ExceptionDialog.GlobalExceptionDialog: tells the user
// that an unexpected error happened and where the log and dump files are.
using System;
using System.Windows.Forms;

namespace ZIVDriverCommon.ExceptionDialog
{
    public class GlobalExceptionDialog
    {
        public string LogFile { get; set; }
        public string DumpFile { get; set; }

        public DialogResult ShowDialog()
        {
            string text = "An unexpected error has occurred and the program must close." + Environment.NewLine + Environment.NewLine
                + "Log file: " + LogFile + Environment.NewLine + "Dump file: " + DumpFile + Environment.NewLine + Environment.NewLine
                + "Please send these files to your service contact.";
            return MessageBox.Show(text, "Unexpected error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
