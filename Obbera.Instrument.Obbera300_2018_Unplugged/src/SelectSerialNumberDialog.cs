// Lets the user pick one of several obbera 300 instruments found on the network by serial number.
using System.Drawing;
using System.Windows.Forms;

namespace Obbera.Instrument.Obbera300_2018_Unplugged
{
    public class SelectSerialNumberDialog : Form
    {
        /// <summary>
        /// IntegralHeight false lets the list fill the whole docked area instead of shrinking to a
        /// whole number of rows.
        /// </summary>
        private readonly ListBox listSerialNumbers = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

        public SelectSerialNumberDialog(string[] serialNumbers)
        {
            Text = "Select instrument";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(260, 200);

            // Setting DialogResult on a button makes a click close the form with that result, so
            // no click handlers are needed.
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            // The right-to-left flow puts Cancel at the right edge and OK to its left.
            buttons.Controls.AddRange(new Control[] { cancel, ok });

            listSerialNumbers.Items.AddRange(serialNumbers);
            // With no serial numbers nothing is selected, and SelectedSerialNumberIndex stays -1
            // even after OK.
            if (serialNumbers.Length > 0) listSerialNumbers.SelectedIndex = 0;

            // The list is added before the panel so that it is docked last and fills only the
            // space above the bottom panel.
            Controls.Add(listSerialNumbers);
            Controls.Add(buttons);
            // Enter presses OK and Escape presses Cancel.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>Index into the serial numbers given to the constructor.</summary>
        public int SelectedSerialNumberIndex => listSerialNumbers.SelectedIndex;
    }
}
