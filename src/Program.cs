using System;
using System.Windows.Forms;

namespace ConversacionAvisos_VerArchivos
{
    static class Program
    {
        /// <summary>
        /// Opens the viewer with the connection string, the student's unique key and the destination.
        /// </summary>
        [STAThread]
        static void Main(String[] args)
        {
            Application.Run(new FormVerArchivos(args[0], args[1], args[2]));
        }
    }
}
