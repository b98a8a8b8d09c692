/*
 * Runs a TestForm as the application's window on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace WeighBill
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new TestForm());
        }
    }
}
