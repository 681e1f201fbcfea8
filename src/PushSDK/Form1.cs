/*
 * Window that shows the state of one push device. Load starts a one-second timer, then subscribes
 * to PushWrapper events before starting the wrapper on port 8088. Each event records the device
 * serial, card number or pressed button on the UI thread. The timer colours the last-request
 * label, and the buttons send door-open or restart commands to the latest serial.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PushSDK
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Empty until the first event with a serial arrives; the buttons use whatever value is
        /// here.
        /// </summary>
        static string sn = "";

        static int timeFromLastRequestSeconds = 0;

        static string cardState = "";
        static string state = "";

        static int eventCode = 0;

        static int eventAddress = 0;

        static bool isButtonPressed = false;

        private volatile bool openDoor1 = true;

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            StartServer();
            txt_relay1.Text = "3";
            txt_relay2.Text = "3";
            txt_relay3.Text = "3";
            txt_relay4.Text = "3";
            txt_allRelay.Text = "3";

            PushWrapper.GetInstance().onBoardEvent += OnBoardEvent;
            // The handler is attached first so events raised as soon as the wrapper starts are not
            // missed.
            PushWrapper.GetInstance().Start(8088);
        }
        private void OnBoardEvent(object sender, AccessControlEventArgs e)
        {
            // Control.Invoke runs the body on the form's UI thread and waits for it, so the labels
            // are only touched from that thread.
            this.Invoke(new Action(() =>
            {
                // An event with no serial keeps the previously seen one.
                if (!string.IsNullOrEmpty(e.sn)) sn = e.sn;
                var action = e.action;
                if (action == BoardActions.ButtonPressed)
                {
                    isButtonPressed = true;
                    eventAddress = e.readerID;
                    lbl_btn.Text = "Pressed  button: " + eventAddress;
                }
                else if (action == BoardActions.CardAppear)
                {
                    Console.WriteLine("Card appear: " + e.cardNumber);
                    lbl_cardNumber.Text = "Last card number: " + e.cardNumber;
                }

                // Any action other than BoardError, including Query or Count, marks the device as
                // Connected.
                state = action == BoardActions.BoardError ? e.error : "Connected";
                lbl_state.Text = state;
            }));
        }
        private void StartServer()
        {
            timer1.Start();
        }

        /// <summary>
        /// The text box must hold a whole number; otherwise int.Parse throws FormatException.
        /// </summary>
        private void btn_relay1_Click(object sender, EventArgs e) { PushWrapper.GetInstance().OpenDoor(sn, 1, int.Parse(txt_relay1.Text)); }
        private void btn_relay2_Click(object sender, EventArgs e)
        {
            PushWrapper.GetInstance().OpenDoor(sn, 2, int.Parse(txt_relay2.Text));
        }
        private void btn_relay3_Click(object sender, EventArgs e)
        {
            PushWrapper.GetInstance().OpenDoor(sn, 3, int.Parse(txt_relay3.Text));
        }

        private void btn_relay4_Click(object sender, EventArgs e)
        {
            PushWrapper.GetInstance().OpenDoor(sn, 4, int.Parse(txt_relay4.Text));
        }

        private void btn_allRelay_Click(object sender, EventArgs e)
        {
            for (int relay = 1; relay <= 4; relay++)
                PushWrapper.GetInstance().OpenDoor(sn, relay, int.Parse(txt_allRelay.Text));
        }


        private string GenerateRegistryCode()
        {
            var guid = Guid.NewGuid().ToString("N");
            // Format "N" gives 32 hex digits without hyphens; only the first 10 are kept.
            return guid.Substring(0, 10);
        }

        private void btn_restart_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(sn))
            {
                MessageBox.Show("Device not connected yet!");
                return;
            }
            // Queues the restart directly through ZkControlService rather than through
            // PushWrapper.
            ElsaFen.ZkControlService.Restart(sn);
            return;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            DateTime lastRequest = PushWrapper.GetInstance().GetLastRequestTime();

            timeFromLastRequestSeconds = (int)(DateTime.Now - lastRequest).TotalSeconds;

            // Red when no request has been seen yet or the last one is more than 5 seconds old;
            // exactly 5 seconds is still green.
            if (lastRequest == DateTime.MinValue || timeFromLastRequestSeconds > 5)
            {
                lbl_lastRequest.ForeColor = Color.Red;
            }
            else
            {
                lbl_lastRequest.ForeColor = Color.Green;
            }

            // Example: 0 or 1 gives "second", while 2 gives "seconds".
            var unit = timeFromLastRequestSeconds <= 1 ? "second" : "seconds";
            // Before any request, the designer text "Last Request: None" stays.
            if (lastRequest != DateTime.MinValue)
            {
                lbl_lastRequest.Text = $"Last request: {lastRequest.ToString("dd/MM/yyyy HH:mm:ss")} ({timeFromLastRequestSeconds} {unit} ago)";
            }
        }
    }
}
