using System.Threading;
using System.Windows.Forms;

namespace FenteRa.SeldaNor.Tests
{
    /// <summary>
    /// What the WinForms tests do as a user would: find a control by its name, let the message loop run.
    /// </summary>
    internal static class WinFormsUi
    {
        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static void Pump(int rounds = 10)
        {
            for (int i = 0; i < rounds; i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
