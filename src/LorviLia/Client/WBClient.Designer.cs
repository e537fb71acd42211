namespace LorviLia.Client
{
    using System;
    using System.ComponentModel;
    using System.Configuration;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class WBClient : Form
    {
        private IContainer components = null;
        private WebBrowser iwb;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.iwb = new WebBrowser();
            this.SuspendLayout();
            this.iwb.Dock = DockStyle.Fill;
            this.iwb.Location = new Point(0, 0);
            this.iwb.Name = "iwb";
            this.iwb.Size = new Size(238, 295);
            this.iwb.Url = new Uri(ConfigurationManager.AppSettings["OrderServer"] + "index.jsp", UriKind.Absolute);
            this.iwb.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.iwb_DocumentCompleted);
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            base.ClientSize = new Size(238, 295);
            base.ControlBox = false;
            base.Controls.Add(this.iwb);
            base.KeyPreview = true;
            base.Name = "WBClient";
            this.Text = "无线订货会客户端";
            base.TopMost = true;
            base.WindowState = FormWindowState.Maximized;
            base.KeyDown += new KeyEventHandler(this.WBClient_KeyDown);
            base.Load += new EventHandler(this.WBClient_Load);
            this.ResumeLayout(false);
        }
    }
}
