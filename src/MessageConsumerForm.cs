/*
 * Opens a subscription on one topic when the window loads and closes it when the window closes,
 * appending each received payload as a line in a read-only text box. Load fetches the auth key
 * cached for the address, builds a consumer with this form as its message sink and one
 * subscription on the topic's string form, and starts it. Messages and errors come back through
 * onMessage and onError.
 */
using com.efi.eflow.netclient.api;
using com.efi.eflow.netclient.data;
using com.efi.eflow.netclient.exception;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace eFlowExample
{
    /// <summary>
    /// Window that subscribes to one topic while it is open and logs the payload of each message.
    /// </summary>
    public class MessageConsumerForm : Form, eFlowMessageConsumer
    {
        private readonly HomeWindow parent;
        private readonly Topic topic;
        private readonly eFlowAddress address;
        /// <summary>
        /// Null until Load starts a subscription, and reset to null if creating or starting it
        /// throws, so FormClosed then has nothing to close.
        /// </summary>
        private eFlowConsumer consumer;
        private IContainer components;
        private TextBox log;

        public MessageConsumerForm(HomeWindow parent, Topic topic, eFlowAddress address)
        {
            this.parent = parent ?? throw new ArgumentNullException(nameof(parent));
            this.topic = topic ?? throw new ArgumentNullException(nameof(topic));
            this.address = address ?? throw new ArgumentNullException(nameof(address));
            InitializeComponent();
            Text = "Subscriber: " + topic;
        }

        private void MessageConsumerForm_Load(object sender, EventArgs e)
        {
            string authKey = Utils.CachedAuthKey(this, parent, address);
            if (authKey == null)
            {
                // Close is queued with BeginInvoke, so it runs after Load returns rather than
                // inside it; CachedAuthKey has already shown the error.
                BeginInvoke((MethodInvoker)Close);
                return;
            }
            try
            {
                consumer = new eFlowConsumer(address, authKey, this, new List<Subscription>() { new Subscription(topic.ToString()) });
                consumer.Start();
            }
            catch (eFlowException ex)
            {
                // If the constructor threw, the field is still null; if Start threw, this drops
                // the consumer that was built.
                consumer = null;
                Utils.ErrorMessage(this, ex, "Error");
                BeginInvoke((MethodInvoker)Close);
            }
        }

        /// <summary>
        /// Closing the window ends the subscription.
        /// </summary>
        private void MessageConsumerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            consumer?.Close();
        }

        public void onMessage(eFlowMessage message)
        {
            // Invoke runs the append on the UI thread and waits for it, whichever thread delivers
            // the message, since the text box may only be touched on the UI thread.
            this.Invoke((MethodInvoker)delegate
            {
                log.AppendText(message.Payload + Environment.NewLine);
            });
        }

        public void onError(eFlowException ex)
        {
            Utils.ErrorMessage(ex, "eFlowMessageConsumer Error");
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
            log = new TextBox();
            SuspendLayout();
            // 
            // log
            // 
            log.Dock = DockStyle.Fill;
            log.Multiline = true;
            log.Name = "log";
            log.ReadOnly = true;
            log.ScrollBars = ScrollBars.Vertical;
            log.TabIndex = 0;
            // 
            // MessageConsumerForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(460, 300);
            Controls.Add(log);
            Name = "MessageConsumerForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Subscriber";
            Load += MessageConsumerForm_Load;
            FormClosed += MessageConsumerForm_FormClosed;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
