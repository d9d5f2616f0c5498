/*
 * Registers a client with the eFlow service at a given address. When the returned identifier
 * decodes from Base64 to at least one byte, the form stores it in the parent window's client
 * cache. Both the client object and the cache belong to the HomeWindow passed in.
 */
using com.efi.eflow.netclient.api;
using com.efi.eflow.netclient.data;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace eFlowExample
{
    public class RegisterClientForm : Form
    {
        private readonly HomeWindow parent;
        private readonly eFlowAddress address;
        private readonly eFlowClient client;
        private IContainer components;
        private TextBox cliid;
        private TextBox cliname;
        private Label label1;
        private Label label2;
        private Button button1;
        private TextBox cliguid;

        /// <summary>
        /// Both arguments are required. The eFlowClient is taken from the parent, not created, so
        /// registration goes through the parent's client instance.
        /// </summary>
        public RegisterClientForm(HomeWindow parent, eFlowAddress address)
        {
            this.parent = parent ?? throw new ArgumentNullException(nameof(parent));
            this.address = address ?? throw new ArgumentNullException(nameof(address));
            client = this.parent.client;
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            string name = cliname.Text;
            string id = cliid.Text;

            // Register is called before the try block, so an exception it throws is not caught
            // here. Its result is shown in the read-only box as it is.
            string clientGuid = client.Register(id, name, address);
            cliguid.Text = clientGuid;
            try
            {
                // A null result makes FromBase64String throw ArgumentNullException, and malformed
                // text throws FormatException; the catch handles both. An empty string decodes to
                // zero bytes and takes the else branch.
                if (Convert.FromBase64String(clientGuid).Length > 0)
                {
                    Utils.InfoMessage(this, SharedText.ClientRegisteredSuccessfully, "Info");
                    parent.CachedClients.Cache(address, id, clientGuid, name);
                }
                else Utils.ErrorMessage(this, SharedText.FailedToRegisterClient, "Error");
            }
            catch (Exception ex)
            {
                Utils.ErrorMessage(this, ex, SharedText.FailedToRegisterClient);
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
            cliid = new TextBox();
            cliname = new TextBox();
            label1 = new Label();
            label2 = new Label();
            button1 = new Button();
            cliguid = new TextBox();
            SuspendLayout();
            // 
            // cliid
            // 
            cliid.Location = new Point(165, 45);
            cliid.Name = "cliid";
            cliid.Size = new Size(279, 20);
            cliid.TabIndex = 0;
            // 
            // cliname
            // 
            cliname.Location = new Point(165, 78);
            cliname.Name = "cliname";
            cliname.Size = new Size(279, 20);
            cliname.TabIndex = 1;
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Right;
            label1.AutoSize = true;
            label1.Location = new Point(112, 48);
            label1.Name = "label1";
            label1.Size = new Size(47, 13);
            label1.TabIndex = 2;
            label1.Text = "Client ID";
            label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            label2.Anchor = AnchorStyles.Right;
            label2.AutoSize = true;
            label2.Location = new Point(95, 81);
            label2.Name = "label2";
            label2.Size = new Size(64, 13);
            label2.TabIndex = 3;
            label2.Text = "Client Name";
            label2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // button1
            // 
            button1.Location = new Point(165, 113);
            button1.Name = "button1";
            button1.Size = new Size(106, 23);
            button1.TabIndex = 4;
            button1.Text = "Register";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // cliguid
            // 
            cliguid.Location = new Point(53, 170);
            cliguid.Name = "cliguid";
            cliguid.ReadOnly = true;
            cliguid.Size = new Size(458, 20);
            cliguid.TabIndex = 5;
            // 
            // RegisterClientForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(554, 222);
            Controls.Add(cliguid);
            Controls.Add(button1);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(cliname);
            Controls.Add(cliid);
            MaximizeBox = false;
            MaximumSize = new Size(570, 261);
            MinimizeBox = false;
            MinimumSize = new Size(570, 261);
            Name = "RegisterClientForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "RegisterClientForm";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
