/*
 * Holds process-wide settings as static fields and starts the Windows Forms application.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TGMTcs;

namespace TallaLor
{
    static class Program
    {

        public static string saveDir = @"images\";
        public static bool enableBeep = false;

        public static bool isLicensed = false;
        public static bool online = false;
        public static bool hideText = false;
        /// <summary>
        /// host, a colon and port form the base address for every server call in these files, and
        /// each call posts secretKey as secretkey.
        /// </summary>
        public static string host = "http://localhost";
        public static string port = "80";
        public static string secretKey = "";
        public static bool formTestVisible = false;
        public static bool enableDailyReport = false;
        public static int reportHour = 0;
        public static int reportMinute = 0;
        public static string outputDir = "BaoCao";
        public static string password = "";
        public static bool loginSuccess = false;
        public static int numRelays = 4;
        public static string boardState = "";

        public static DateTime lastRequestTime = DateTime.MinValue;
        public static readonly int MAX_TRIAL = 50;

        public static bool autoCheckout = false;
        public static int checkoutHour = 0;
        public static int checkoutMinute = 0;

        public static List<string> sns = new List<string>();
        public static Dictionary<string, DateTime> lastCheckins = new Dictionary<string, DateTime>();
       
        public static List<Dictionary<string, string>> queryResult = new List<Dictionary<string, string>>();

        
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The registry and config.ini are set up first, so both are ready before
            // FormMain.GetInstance runs inside the Run argument.
            TGMTregistry.GetInstance().Init("IDCardScanner");
            TGMTini.GetInstance().LoadConfig("config.ini");
            TGMTini.GetInstance().DefaultSection = "IDCardScanner";
            // Both rendering calls must come before the first window is created, which is why they
            // precede FormMain.GetInstance.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Runs the message loop on the main form until that form closes.
            Application.Run(FormMain.GetInstance());
        }

        
    }
}
