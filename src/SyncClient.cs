/*
 * Sends a payload to a named synchronous service at the given address and shows the reply in a
 * read-only box. The click handler copies the service name and payload on the UI thread, disables
 * Send, and runs the blocking call as a thread-pool task. A continuation posts back to the UI
 * thread to re-enable Send and show either the reply or the error.
 */
using com.efi.eflow.netclient.data;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace eFlowExample
{
    /// <summary>
    /// Window that sends a payload to a named synchronous service and shows its reply.
    /// </summary>
    public class SyncClient : Form
    {
        private readonly HomeWindow parent;
        private readonly eFlowAddress address;
        private IContainer components;
        private Label label1;
        private TextBox servicename;
        private Label label2;
        private TextBox payload;
        private Button button1;
        private Label label3;
        private TextBox reply;

        public SyncClient(HomeWindow parent, eFlowAddress address)
        {
            this.parent = parent ?? throw new ArgumentNullException(nameof(parent));
            this.address = address ?? throw new ArgumentNullException(nameof(address));
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            string authKey = Utils.CachedAuthKey(this, parent, address);
            if (authKey == null)
                return;
            // The texts are read here, on the UI thread, because the task body runs on another
            // thread and must not touch the controls.
            string name = servicename.Text;
            string text = payload.Text;
            // Send stays disabled until the continuation runs, so only one request is in flight at
            // a time.
            button1.Enabled = false;
            // The call waits off the UI thread, so a service window of this program can answer it.
            Task.Run(() => parent.client.SendSyncMessage(address, authKey, name, text)).ContinueWith(t => BeginInvoke((MethodInvoker)delegate
            {
                button1.Enabled = true;
                // A faulted task wraps what the call threw in an AggregateException, so
                // InnerException is the original error whose Message is shown.
                if (t.IsFaulted)
                    Utils.ErrorMessage(this, t.Exception.InnerException, "Error");
                else
                    reply.Text = t.Result;
            }));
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
            servicename = new TextBox();
            label2 = new Label();
            payload = new TextBox();
            button1 = new Button();
            label3 = new Label();
            reply = new TextBox();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Text = "Service Name";
            // 
            // servicename
            // 
            servicename.Location = new Point(92, 12);
            servicename.Name = "servicename";
            servicename.Size = new Size(200, 20);
            servicename.TabIndex = 0;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(12, 42);
            label2.Name = "label2";
            label2.Text = "Payload";
            // 
            // payload
            // 
            payload.Location = new Point(12, 58);
            payload.Multiline = true;
            payload.Name = "payload";
            payload.Size = new Size(280, 150);
            payload.TabIndex = 1;
            // 
            // button1
            // 
            button1.Location = new Point(310, 10);
            button1.Name = "button1";
            button1.Size = new Size(75, 23);
            button1.TabIndex = 2;
            button1.Text = "Send";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(307, 42);
            label3.Name = "label3";
            label3.Text = "Reply";
            // 
            // reply
            // 
            reply.Location = new Point(310, 58);
            reply.Multiline = true;
            reply.Name = "reply";
            reply.ReadOnly = true;
            reply.Size = new Size(280, 150);
            reply.TabIndex = 3;
            // 
            // SyncClient
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(604, 222);
            Controls.Add(reply);
            Controls.Add(label3);
            Controls.Add(button1);
            Controls.Add(payload);
            Controls.Add(label2);
            Controls.Add(servicename);
            Controls.Add(label1);
            Name = "SyncClient";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Sync Client";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
