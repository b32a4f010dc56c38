using System;
using System.Drawing;
using System.Windows.Forms;

namespace FenteRa.SeldaNor.GarveRiaStatus
{
    static class Program
    {
        /// <summary>
        /// Started by GarveRia's ScannerApi while a scan runs, with the window position as "X Y".
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            int x, y;
            Point? position = null;
            if (args.Length >= 2 && int.TryParse(args[0], out x) && int.TryParse(args[1], out y))
            {
                position = new Point(x, y);
            }
            Application.Run(new StatusForm(position));
        }
    }
}
