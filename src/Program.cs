using System;
using System.Windows.Forms;

namespace SekreterTakipProgrami
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The main window opens only after a successful log in; closing FrmGiris ends the program.
            if (new FrmGiris().ShowDialog() == DialogResult.OK)
                Application.Run(new FrmAna());
        }
    }
}
