using System;
using System.Windows.Forms;

namespace Example
{
    /// <summary>
    /// Hosts the control in a form sized to it.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Form form = new Form();
            form.Text = "SPIActiViz";
            form.AutoSize = true;
            form.Controls.Add(new SPIActiViz.SPIActiViz());
            Application.Run(form);
        }
    }
}
