using System;
using System.Windows.Forms;

namespace MIROLIX.Flux.Windows.Worker.WinForm
{
    static class Program
    {
        /// <summary>
        /// Punto de entrada: la ventana del Worker
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new HomeForm());
        }
    }
}
