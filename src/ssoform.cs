/*
 * Builds a workbench URL from the text boxes and two check boxes and shows it in a read-only box
 * without opening it. The base address is fixed at construction from the host and port strings
 * given and is shown in the title. Clicking Get URL passes every field, the base address, both
 * check states and a token to the parent window's client, which returns the URL text.
 */
using com.efi.eflow.netclient.api;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace eFlowExample
{
    /// <summary>
    /// Window that builds the workbench URL against http://host:port from the fields filled in;
    /// with "use SSO" the connector's key is the token while the connector is connected.
    /// </summary>
    public class ssoform : Form
    {
        private readonly HomeWindow parent;
        private readonly string baseURL;
        private IContainer components;
        private Label label1;
        private TextBox facility;
        private Label label2;
        private TextBox loginid;
        private Label label3;
        private TextBox username;
        private Label label4;
        private TextBox companyid;
        private Label label5;
        private TextBox plantid;
        private Label label6;
        private TextBox roles;
        private Label label7;
        private TextBox view;
        private Label label8;
        private TextBox language;
        private Label label9;
        private TextBox dateformat;
        private Label label10;
        private TextBox numberformat;
        private Label label11;
        private TextBox email;
        private Label label12;
        private TextBox hostaddress;
        private CheckBox usesso;
        private CheckBox savecookie;
        private Button button1;
        private TextBox url;

        public ssoform(HomeWindow parent, string host, string port)
        {
            this.parent = parent ?? throw new ArgumentNullException(nameof(parent));
            baseURL = $"http://{host}:{port}";
            InitializeComponent();
            Text = "SSO: " + baseURL;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The state is compared as an exact, case-sensitive string, and both state and key are
            // read from the static connector at click time; with use SSO unchecked or any other
            // state, the token is an empty string.
            string token = usesso.Checked && eFlowConnector.getConnectionState() == "connected" ? eFlowConnector.getAuthKey() : "";
            // Arguments go by position, so a new field must be placed in the order GetWorkbenchURL
            // expects; each click overwrites the URL box.
            url.Text = parent.client.GetWorkbenchURL(
                baseURL,
                facility.Text,
                loginid.Text,
                username.Text,
                companyid.Text,
                plantid.Text,
                roles.Text,
                view.Text,
                language.Text,
                dateformat.Text,
                numberformat.Text,
                email.Text,
                hostaddress.Text,
                0,
                usesso.Checked,
                savecookie.Checked,
                token);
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
            facility = new TextBox();
            label2 = new Label();
            loginid = new TextBox();
            label3 = new Label();
            username = new TextBox();
            label4 = new Label();
            companyid = new TextBox();
            label5 = new Label();
            plantid = new TextBox();
            label6 = new Label();
            roles = new TextBox();
            label7 = new Label();
            view = new TextBox();
            label8 = new Label();
            language = new TextBox();
            label9 = new Label();
            dateformat = new TextBox();
            label10 = new Label();
            numberformat = new TextBox();
            label11 = new Label();
            email = new TextBox();
            label12 = new Label();
            hostaddress = new TextBox();
            usesso = new CheckBox();
            savecookie = new CheckBox();
            button1 = new Button();
            url = new TextBox();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Text = "Facility";
            // 
            // facility
            // 
            facility.Location = new Point(102, 12);
            facility.Name = "facility";
            facility.Size = new Size(150, 20);
            facility.TabIndex = 0;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(12, 41);
            label2.Name = "label2";
            label2.Text = "Login ID";
            // 
            // loginid
            // 
            loginid.Location = new Point(102, 38);
            loginid.Name = "loginid";
            loginid.Size = new Size(150, 20);
            loginid.TabIndex = 1;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(12, 67);
            label3.Name = "label3";
            label3.Text = "User Name";
            // 
            // username
            // 
            username.Location = new Point(102, 64);
            username.Name = "username";
            username.Size = new Size(150, 20);
            username.TabIndex = 2;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(12, 93);
            label4.Name = "label4";
            label4.Text = "Company ID";
            // 
            // companyid
            // 
            companyid.Location = new Point(102, 90);
            companyid.Name = "companyid";
            companyid.Size = new Size(150, 20);
            companyid.TabIndex = 3;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(12, 119);
            label5.Name = "label5";
            label5.Text = "Plant ID";
            // 
            // plantid
            // 
            plantid.Location = new Point(102, 116);
            plantid.Name = "plantid";
            plantid.Size = new Size(150, 20);
            plantid.TabIndex = 4;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(12, 145);
            label6.Name = "label6";
            label6.Text = "Roles";
            // 
            // roles
            // 
            roles.Location = new Point(102, 142);
            roles.Name = "roles";
            roles.Size = new Size(150, 20);
            roles.TabIndex = 5;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(270, 15);
            label7.Name = "label7";
            label7.Text = "View";
            // 
            // view
            // 
            view.Location = new Point(360, 12);
            view.Name = "view";
            view.Size = new Size(150, 20);
            view.TabIndex = 6;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(270, 41);
            label8.Name = "label8";
            label8.Text = "Language";
            // 
            // language
            // 
            language.Location = new Point(360, 38);
            language.Name = "language";
            language.Size = new Size(150, 20);
            language.TabIndex = 7;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(270, 67);
            label9.Name = "label9";
            label9.Text = "Date Format";
            // 
            // dateformat
            // 
            dateformat.Location = new Point(360, 64);
            dateformat.Name = "dateformat";
            dateformat.Size = new Size(150, 20);
            dateformat.TabIndex = 8;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(270, 93);
            label10.Name = "label10";
            label10.Text = "Number Format";
            // 
            // numberformat
            // 
            numberformat.Location = new Point(360, 90);
            numberformat.Name = "numberformat";
            numberformat.Size = new Size(150, 20);
            numberformat.TabIndex = 9;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new Point(270, 119);
            label11.Name = "label11";
            label11.Text = "Email Address";
            // 
            // email
            // 
            email.Location = new Point(360, 116);
            email.Name = "email";
            email.Size = new Size(150, 20);
            email.TabIndex = 10;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new Point(270, 145);
            label12.Name = "label12";
            label12.Text = "Host Address";
            // 
            // hostaddress
            // 
            hostaddress.Location = new Point(360, 142);
            hostaddress.Name = "hostaddress";
            hostaddress.Size = new Size(150, 20);
            hostaddress.TabIndex = 11;
            // 
            // usesso
            // 
            usesso.AutoSize = true;
            usesso.Location = new Point(102, 172);
            usesso.Name = "usesso";
            usesso.TabIndex = 12;
            usesso.Text = "use SSO";
            usesso.UseVisualStyleBackColor = true;
            // 
            // savecookie
            // 
            savecookie.AutoSize = true;
            savecookie.Location = new Point(200, 172);
            savecookie.Name = "savecookie";
            savecookie.TabIndex = 13;
            savecookie.Text = "save cookie";
            savecookie.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            button1.Location = new Point(360, 168);
            button1.Name = "button1";
            button1.Size = new Size(106, 23);
            button1.TabIndex = 14;
            button1.Text = "Get URL";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // url
            // 
            url.Location = new Point(12, 204);
            url.Name = "url";
            url.ReadOnly = true;
            url.Size = new Size(498, 20);
            url.TabIndex = 15;
            // 
            // ssoform
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(524, 240);
            Controls.Add(url);
            Controls.Add(button1);
            Controls.Add(savecookie);
            Controls.Add(usesso);
            Controls.Add(hostaddress);
            Controls.Add(label12);
            Controls.Add(email);
            Controls.Add(label11);
            Controls.Add(numberformat);
            Controls.Add(label10);
            Controls.Add(dateformat);
            Controls.Add(label9);
            Controls.Add(language);
            Controls.Add(label8);
            Controls.Add(view);
            Controls.Add(label7);
            Controls.Add(roles);
            Controls.Add(label6);
            Controls.Add(plantid);
            Controls.Add(label5);
            Controls.Add(companyid);
            Controls.Add(label4);
            Controls.Add(username);
            Controls.Add(label3);
            Controls.Add(loginid);
            Controls.Add(label2);
            Controls.Add(facility);
            Controls.Add(label1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ssoform";
            StartPosition = FormStartPosition.CenterParent;
            Text = "SSO";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
