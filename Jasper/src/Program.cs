using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Jasper
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Jasper jasper = new Jasper();
            jasper.Run();
        }
    }       
}
