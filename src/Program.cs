/*
 * Starts the application's message loop with Form1 as main window.
 */
using System;
using System.Windows.Forms;

namespace GALTAVO
{
    static class Program
    {
        //Точка входа приложения
        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
