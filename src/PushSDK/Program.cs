using System;
using System.Windows.Forms;

namespace PushSDK
{
    static class Program
    {
        /// <summary>
        /// Điểm truy cập chính cho ứng dụng.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before the first window is created, or it throws
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            // Run blocks until Form1 closes.
            Application.Run(new Form1());
        }
    }
}
