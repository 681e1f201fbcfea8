/*
 * Event payload carrying one device report. The three-argument constructor fills action, message
 * and error, with error defaulting to an empty string; every other property is set by the raiser
 * or stays null or zero. Form1 reads sn, action, readerID, cardNumber and error.
 */
using System;
using System.Collections.Generic;

namespace PushSDK
{
    public class AccessControlEventArgs : EventArgs
    {
        public string sn { get; set; }
        public string deviceName { get; set; }
        public string action { get; set; }
        public string message { get; set; }
        public string error { get; set; }
        public string cardNumber { get; set; }
        public string cardState { get; set; }
        public int eventCode { get; set; }
        /// <summary>
        /// Form1 shows this as the pressed button's number when action is ButtonPressed.
        /// </summary>
        public int readerID { get; set; }
        public string pin { get; set; }
        public string base64Image { get; set; }
        public string userID { get; set; }
        public List<Dictionary<string, string>> QueryData { get; set; }
        public Dictionary<string, string> Dict { get; set; }
        public string TableName { get; set; }
        public int Count { get; set; }

        public string boardState { get; set; }

        public DateTime lastRequest { get; set;}

        public AccessControlEventArgs(string action, string msg, string _error = "")
        {
            this.action = action;
            this.message = msg;
            this.error = _error;
        }
        public AccessControlEventArgs() { }
    }

}
