/*
 * Sends a one-off notification with the subject and message text to the address given at
 * construction, through the parent window's client and the auth key cached for that address. Each
 * click of Send looks the key up again, so a client registered after the window opened is picked
 * up. Success and failure are both reported in message boxes owned by this window.
 */
using com.efi.eflow.netclient.data;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace eFlowExample
{
    /// <summary>
    /// Window that sends a notification with a subject and a message to one address.
    /// </summary>
    public class NotificationWindow : Form
    {
        private readonly HomeWindow parent;
        private readonly eFlowAddress address;
        private IContainer components;
        private Label label1;
        private TextBox subject;
        private Label label2;
        private TextBox message;
        private Button button1;

        public NotificationWindow(HomeWindow parent, eFlowAddress address)
        {
            this.parent = parent ?? throw new ArgumentNullException(nameof(parent));
            this.address = address ?? throw new ArgumentNullException(nameof(address));
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            string authKey = Utils.CachedAuthKey(this, parent, address);
            // CachedAuthKey has already shown the error, so the click just ends here.
            if (authKey == null)
                return;
            try
            {
                parent.client.SendNotification(address, authKey, subject.Text, message.Text);
                Utils.InfoMessage(this, SharedText.NotificationSent, "Info");
            }
            catch (Exception ex)
            {
                // Any exception from sending, including one raised by the client library, becomes
                // an error box showing its Message.
                Utils.ErrorMessage(this, ex, "Error");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            subject = new TextBox();
            label2 = new Label();
            message = new TextBox();
            button1 = new Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Text = "Subject";
            // 
            // subject
            // 
            subject.Location = new Point(72, 12);
            subject.Name = "subject";
            subject.Size = new Size(300, 20);
            subject.TabIndex = 0;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(12, 42);
            label2.Name = "label2";
            label2.Text = "Message";
            // 
            // message
            // 
            message.Location = new Point(72, 39);
            message.Multiline = true;
            message.Name = "message";
            message.Size = new Size(300, 120);
            message.TabIndex = 1;
            // 
            // button1
            // 
            button1.Location = new Point(297, 170);
            button1.Name = "button1";
            button1.Size = new Size(75, 23);
            button1.TabIndex = 2;
            button1.Text = "Send";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // NotificationWindow
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(384, 205);
            Controls.Add(button1);
            Controls.Add(message);
            Controls.Add(label2);
            Controls.Add(subject);
            Controls.Add(label1);
            Name = "NotificationWindow";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Send Notification";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
