/*
 * Hosts an eFlow service from a form. Pressing Start registers the form as the provider, and the
 * library then calls the service methods with each incoming payload. Both service overloads write
 * the payload into the disabled input box and reply with whatever text is currently in the
 * return-payload box, so the reply can be edited while the service runs. Errors and the closing of
 * the service are reported in message boxes.
 */
using com.efi.eflow.netclient.api;
using com.efi.eflow.netclient.data;
using com.efi.eflow.netclient.exception;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace eFlowExample
{
    public class RelayServer : Form, eFlowServiceProvider
    {
        private readonly eFlowAddress address;
        private IContainer components;
        private Button button1;
        private TextBox servicename;
        private TextBox log;
        private Label label1;
        private Label label2;
        private Label label3;
        private TextBox authkey;
        private TextBox description;
        private Label label4;
        private TextBox response;
        private Label label5;
        private Button button2;

        public RelayServer(eFlowAddress address)
        {
            this.address = address ?? throw new ArgumentNullException(nameof(address));
            InitializeComponent();
        }

        /// <summary>
        /// Hiding the button after registering means Start can be pressed only once per form. The
        /// final argument 5 is passed through unchanged.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            var service = new eFlowService();
            service.RegisterService(address, this, authkey.Text, servicename.Text, description.Text, 5);
            this.button1.Visible = false;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            log.ResetText();
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        string eFlowServiceProvider.service(string payload)
        {
            // Invoke runs the append on the form's UI thread and waits for it to finish, because
            // the control may only be touched from that thread.
            this.Invoke((MethodInvoker)delegate
            {
                log.AppendText($"[Input] {payload}\n");
            });
            return response.Text;
        }

        void eFlowServiceProvider.onError(eFlowException ex) => MessageBox.Show($"Some error {ex}");

        void eFlowServiceProvider.onClose() => MessageBox.Show($"Done...");

        public eFlowMessage service(eFlowMessage payload)
        {
            this.Invoke((MethodInvoker)delegate
            {
                log.AppendText($"[Input eFlowMessage] {payload.Payload}\n");
            });
            // The incoming message object is changed in place and returned, so its other fields
            // carry over into the reply.
            payload.Payload = response.Text;
            return payload;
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
            button1 = new Button();
            servicename = new TextBox();
            log = new TextBox();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            authkey = new TextBox();
            description = new TextBox();
            label4 = new Label();
            response = new TextBox();
            label5 = new Label();
            button2 = new Button();
            SuspendLayout();
            // 
            // button1
            // 
            button1.Location = new Point(580, 58);
            button1.Name = "button1";
            button1.Size = new Size(75, 23);
            button1.TabIndex = 0;
            button1.Text = "Start";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // servicename
            // 
            servicename.Location = new Point(92, 22);
            servicename.Name = "servicename";
            servicename.Size = new Size(160, 20);
            servicename.TabIndex = 1;
            // 
            // log
            // 
            log.Enabled = false;
            log.Location = new Point(12, 122);
            log.Multiline = true;
            log.Name = "log";
            log.Size = new Size(286, 264);
            log.TabIndex = 2;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 25);
            label1.Name = "label1";
            label1.Size = new Size(74, 13);
            label1.TabIndex = 3;
            label1.Text = "Service Name";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(12, 106);
            label2.Name = "label2";
            label2.Size = new Size(31, 13);
            label2.TabIndex = 4;
            label2.Text = "Input";
            label2.Click += label2_Click;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(12, 68);
            label3.Name = "label3";
            label3.Size = new Size(50, 13);
            label3.TabIndex = 6;
            label3.Text = "Auth Key";
            // 
            // authkey
            // 
            authkey.Location = new Point(92, 61);
            authkey.Name = "authkey";
            authkey.Size = new Size(470, 20);
            authkey.TabIndex = 7;
            // 
            // description
            // 
            description.Location = new Point(324, 21);
            description.Name = "description";
            description.Size = new Size(238, 20);
            description.TabIndex = 8;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(258, 24);
            label4.Name = "label4";
            label4.Size = new Size(60, 13);
            label4.TabIndex = 9;
            label4.Text = "Description";
            // 
            // response
            // 
            response.Location = new Point(304, 122);
            response.Multiline = true;
            response.Name = "response";
            response.Size = new Size(351, 264);
            response.TabIndex = 10;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(301, 106);
            label5.Name = "label5";
            label5.Size = new Size(80, 13);
            label5.TabIndex = 11;
            label5.Text = "Return Payload";
            // 
            // button2
            // 
            button2.Location = new Point(223, 96);
            button2.Name = "button2";
            button2.Size = new Size(75, 23);
            button2.TabIndex = 12;
            button2.Text = "Clear";
            button2.UseVisualStyleBackColor = true;
            button2.Click += button2_Click;
            // 
            // RelayServer
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(667, 398);
            Controls.Add(button2);
            Controls.Add(label5);
            Controls.Add(response);
            Controls.Add(label4);
            Controls.Add(description);
            Controls.Add(authkey);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(log);
            Controls.Add(servicename);
            Controls.Add(button1);
            Name = "RelayServer";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Sync Server";
            ResumeLayout(false);
            PerformLayout();
        }
    }

}
