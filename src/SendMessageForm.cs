/*
 * Publishes the payload box text as a message on the topic given at construction, to the given
 * address, through the parent window's client. Each click of Send fetches the cached auth key for
 * the address again, and stops without another message when CachedAuthKey finds none, since that
 * method has already shown the error. The window title carries the topic's string form, and
 * results appear in message boxes owned by this window.
 */
using com.efi.eflow.netclient.data;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace eFlowExample
{
    /// <summary>
    /// Window that publishes the text of its payload box on one topic.
    /// </summary>
    public class SendMessageForm : Form
    {
        private readonly HomeWindow parent;
        private readonly Topic topic;
        private readonly eFlowAddress address;
        private IContainer components;
        private Label label1;
        private TextBox payload;
        private Button button1;

        public SendMessageForm(HomeWindow parent, Topic topic, eFlowAddress address)
        {
            this.parent = parent ?? throw new ArgumentNullException(nameof(parent));
            this.topic = topic ?? throw new ArgumentNullException(nameof(topic));
            this.address = address ?? throw new ArgumentNullException(nameof(address));
            InitializeComponent();
            Text = "Send Message: " + topic;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            string authKey = Utils.CachedAuthKey(this, parent, address);
            if (authKey == null)
                return;
            try
            {
                // The payload goes as typed; an empty box passes an empty string rather than null.
                parent.client.SendMessage(address, authKey, topic, payload.Text);
                Utils.InfoMessage(this, SharedText.MessageSent, "Info");
            }
            catch (Exception ex)
            {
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
            payload = new TextBox();
            button1 = new Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 9);
            label1.Name = "label1";
            label1.Text = "Payload";
            // 
            // payload
            // 
            payload.Location = new Point(12, 25);
            payload.Multiline = true;
            payload.Name = "payload";
            payload.Size = new Size(360, 150);
            payload.TabIndex = 0;
            // 
            // button1
            // 
            button1.Location = new Point(297, 185);
            button1.Name = "button1";
            button1.Size = new Size(75, 23);
            button1.TabIndex = 1;
            button1.Text = "Send";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // SendMessageForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(384, 220);
            Controls.Add(button1);
            Controls.Add(payload);
            Controls.Add(label1);
            Name = "SendMessageForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Send Message";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
