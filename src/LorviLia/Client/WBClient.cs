/*
 * Powers the scanner up at construction, then scans on a button click or a key with value 131. An
 * empty read triggers a reminder; any other code opens its order page in the browser.
 */
namespace LorviLia.Client
{
    using LorviLia.Client.ControlEx.ComHandler;
    using System;
    using System.Configuration;
    using System.Windows.Forms;

    public partial class WBClient : Form
    {
        public WBClient()
        {
            // Must run first so the browser control exists, then the hardware is initialized
            // before the scanner is powered on.
            this.InitializeComponent();
            PosModule.SpHardWareInit();
            PosModule.SpScanPwrOn();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.scan();
        }

        private void progressBar1_ParentChanged(object sender, EventArgs e)
        {
        }

        private void label1_ParentChanged(object sender, EventArgs e)
        {
        }

        private void iwb_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
        }

        private void WBClient_Load(object sender, EventArgs e)
        {
        }

        private void WBClient_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 131)
            {
                this.scan();
            }
        }

        private void barcode_TextChanged(object sender, EventArgs e)
        {
        }

        private void scan()
        {
            string code = PosModule.startScan();
            if (code.Equals(""))
            {
                // startScan has already sent a motor-and-sound reminder, so an empty read gives a
                // second one.
                PosModule.SpScanReminder((int) PosModule.Mode.MotorSound);
            }
            else
            {
                // The OrderServer setting must end in a slash; code "A B" yields
                // order/A%20B/orderByCode after it.
                Uri destination = new Uri(ConfigurationManager.AppSettings["OrderServer"] + "order/" + Uri.EscapeDataString(code) + "/orderByCode");
                this.iwb.Navigate(destination);
            }
        }
    }
}
