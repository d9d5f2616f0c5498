namespace eFlowExample
{
    partial class HomeWindow
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.button1 = new System.Windows.Forms.Button();
            this.eflowlist = new System.Windows.Forms.ListView();
            this.register = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.topicslist = new System.Windows.Forms.DataGridView();
            this.topiccount = new System.Windows.Forms.Label();
            this.sendAsyncMessageButton = new System.Windows.Forms.Button();
            this.startAsyncSubButton = new System.Windows.Forms.Button();
            this.eflowhost = new System.Windows.Forms.TextBox();
            this.eflowport = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.eFlowClientConnectButton = new System.Windows.Forms.Button();
            this.sendNotificationButton = new System.Windows.Forms.Button();
            this.startSyncServiceButton = new System.Windows.Forms.Button();
            this.sendSyncMessageButton = new System.Windows.Forms.Button();
            this.testConnectionButton = new System.Windows.Forms.Button();
            this.ssoButton = new System.Windows.Forms.Button();
            this.createTopicButton = new System.Windows.Forms.Button();
            this.ssl = new System.Windows.Forms.CheckBox();
            this.eFlowConnectorConnectButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.instanceGroupBox = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.instanceButtonsPanel = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.connectTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.connectDiscoveryGroupBox = new System.Windows.Forms.GroupBox();
            this.connectDirectlyGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.topicslist)).BeginInit();
            this.instanceGroupBox.SuspendLayout();
            this.panel1.SuspendLayout();
            this.instanceButtonsPanel.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.connectTableLayoutPanel.SuspendLayout();
            this.connectDiscoveryGroupBox.SuspendLayout();
            this.connectDirectlyGroupBox.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(6, 19);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(167, 45);
            this.button1.TabIndex = 0;
            this.button1.Text = "Discover eFlow instances";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // eflowlist
            // 
            this.eflowlist.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.eflowlist.Cursor = System.Windows.Forms.Cursors.Default;
            this.eflowlist.Enabled = false;
            this.eflowlist.Location = new System.Drawing.Point(13, 117);
            this.eflowlist.MultiSelect = false;
            this.eflowlist.Name = "eflowlist";
            this.eflowlist.Size = new System.Drawing.Size(779, 102);
            this.eflowlist.TabIndex = 1;
            this.eflowlist.UseCompatibleStateImageBehavior = false;
            this.eflowlist.View = System.Windows.Forms.View.List;
            this.eflowlist.EnabledChanged += new System.EventHandler(this.eflowlist_EnabledChanged);
            this.eflowlist.MouseClick += new System.Windows.Forms.MouseEventHandler(this.eflowlist_Click);
            // 
            // register
            // 
            this.register.AutoSize = true;
            this.register.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.register.Location = new System.Drawing.Point(3, 3);
            this.register.Name = "register";
            this.register.Size = new System.Drawing.Size(108, 23);
            this.register.TabIndex = 2;
            this.register.Text = "Register new Client";
            this.register.UseVisualStyleBackColor = true;
            this.register.Click += new System.EventHandler(this.register_Click);
            // 
            // button2
            // 
            this.button2.AutoSize = true;
            this.button2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.button2.Location = new System.Drawing.Point(221, 3);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(79, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = "Show Topics";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // topicslist
            // 
            this.topicslist.AllowUserToAddRows = false;
            this.topicslist.AllowUserToDeleteRows = false;
            this.topicslist.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.topicslist.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.topicslist.Location = new System.Drawing.Point(0, 16);
            this.topicslist.MultiSelect = false;
            this.topicslist.Name = "topicslist";
            this.topicslist.ReadOnly = true;
            this.topicslist.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.topicslist.Size = new System.Drawing.Size(773, 199);
            this.topicslist.TabIndex = 4;
            this.topicslist.SelectionChanged += new System.EventHandler(this.topicslist_SelectionChanged);
            this.topicslist.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.topicslist_MouseDoubleClick);
            // 
            // topiccount
            // 
            this.topiccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.topiccount.AutoSize = true;
            this.topiccount.Location = new System.Drawing.Point(696, 0);
            this.topiccount.Name = "topiccount";
            this.topiccount.Size = new System.Drawing.Size(77, 13);
            this.topiccount.TabIndex = 5;
            this.topiccount.Text = "Topic Count: 0";
            this.topiccount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // sendAsyncMessageButton
            // 
            this.sendAsyncMessageButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sendAsyncMessageButton.Location = new System.Drawing.Point(3, 6);
            this.sendAsyncMessageButton.Name = "sendAsyncMessageButton";
            this.sendAsyncMessageButton.Size = new System.Drawing.Size(176, 23);
            this.sendAsyncMessageButton.TabIndex = 6;
            this.sendAsyncMessageButton.Text = "Send Asynchronous Message";
            this.sendAsyncMessageButton.UseVisualStyleBackColor = true;
            this.sendAsyncMessageButton.Click += new System.EventHandler(this.sendAsyncMessageButton_Click);
            // 
            // startAsyncSubButton
            // 
            this.startAsyncSubButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.startAsyncSubButton.Location = new System.Drawing.Point(200, 6);
            this.startAsyncSubButton.Name = "startAsyncSubButton";
            this.startAsyncSubButton.Size = new System.Drawing.Size(197, 23);
            this.startAsyncSubButton.TabIndex = 7;
            this.startAsyncSubButton.Text = "Start Asynchronous Subscriber";
            this.startAsyncSubButton.UseVisualStyleBackColor = true;
            this.startAsyncSubButton.Click += new System.EventHandler(this.startAsyncSubButton_Click);
            // 
            // eflowhost
            // 
            this.eflowhost.Location = new System.Drawing.Point(9, 38);
            this.eflowhost.Name = "eflowhost";
            this.eflowhost.Size = new System.Drawing.Size(126, 20);
            this.eflowhost.TabIndex = 8;
            this.eflowhost.Text = "localhost";
            // 
            // eflowport
            // 
            this.eflowport.Location = new System.Drawing.Point(141, 38);
            this.eflowport.Name = "eflowport";
            this.eflowport.Size = new System.Drawing.Size(67, 20);
            this.eflowport.TabIndex = 9;
            this.eflowport.Text = "8081";
            this.eflowport.Validating += new System.ComponentModel.CancelEventHandler(this.eflowport_Validating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Host / IP Address";
            // 
            // eFlowClientConnectButton
            // 
            this.eFlowClientConnectButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.eFlowClientConnectButton.Location = new System.Drawing.Point(3, 3);
            this.eFlowClientConnectButton.Name = "eFlowClientConnectButton";
            this.eFlowClientConnectButton.Size = new System.Drawing.Size(145, 28);
            this.eFlowClientConnectButton.TabIndex = 12;
            this.eFlowClientConnectButton.Text = "eFlowClient Connect";
            this.eFlowClientConnectButton.UseVisualStyleBackColor = false;
            this.eFlowClientConnectButton.Click += new System.EventHandler(this.eFlowClientConnectButton_Click);
            // 
            // sendNotificationButton
            // 
            this.sendNotificationButton.AutoSize = true;
            this.sendNotificationButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.sendNotificationButton.Location = new System.Drawing.Point(117, 3);
            this.sendNotificationButton.Name = "sendNotificationButton";
            this.sendNotificationButton.Size = new System.Drawing.Size(98, 23);
            this.sendNotificationButton.TabIndex = 13;
            this.sendNotificationButton.Text = "Send Notification";
            this.sendNotificationButton.UseVisualStyleBackColor = true;
            this.sendNotificationButton.Click += new System.EventHandler(this.sendNotificationButton_Click);
            // 
            // startSyncServiceButton
            // 
            this.startSyncServiceButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.startSyncServiceButton.Location = new System.Drawing.Point(200, 35);
            this.startSyncServiceButton.Name = "startSyncServiceButton";
            this.startSyncServiceButton.Size = new System.Drawing.Size(197, 23);
            this.startSyncServiceButton.TabIndex = 14;
            this.startSyncServiceButton.Text = "Start Synchronous Service";
            this.startSyncServiceButton.UseVisualStyleBackColor = true;
            this.startSyncServiceButton.Click += new System.EventHandler(this.startSyncServiceButton_Click);
            // 
            // sendSyncMessageButton
            // 
            this.sendSyncMessageButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sendSyncMessageButton.Location = new System.Drawing.Point(3, 35);
            this.sendSyncMessageButton.Name = "sendSyncMessageButton";
            this.sendSyncMessageButton.Size = new System.Drawing.Size(176, 23);
            this.sendSyncMessageButton.TabIndex = 15;
            this.sendSyncMessageButton.Text = "Send Synchronous Message";
            this.sendSyncMessageButton.UseVisualStyleBackColor = true;
            this.sendSyncMessageButton.Click += new System.EventHandler(this.sendSyncMessageButton_Click);
            // 
            // testConnectionButton
            // 
            this.testConnectionButton.Location = new System.Drawing.Point(112, 61);
            this.testConnectionButton.Name = "testConnectionButton";
            this.testConnectionButton.Size = new System.Drawing.Size(96, 26);
            this.testConnectionButton.TabIndex = 16;
            this.testConnectionButton.Text = "Test Connection";
            this.testConnectionButton.UseVisualStyleBackColor = true;
            this.testConnectionButton.Click += new System.EventHandler(this.testConnectionButton_Click);
            // 
            // ssoButton
            // 
            this.ssoButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ssoButton.Location = new System.Drawing.Point(154, 37);
            this.ssoButton.Name = "ssoButton";
            this.ssoButton.Size = new System.Drawing.Size(146, 28);
            this.ssoButton.TabIndex = 17;
            this.ssoButton.Text = "SSO";
            this.ssoButton.UseVisualStyleBackColor = true;
            this.ssoButton.Click += new System.EventHandler(this.ssoButton_Click);
            // 
            // createTopicButton
            // 
            this.createTopicButton.AutoSize = true;
            this.createTopicButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.createTopicButton.Location = new System.Drawing.Point(306, 3);
            this.createTopicButton.Name = "createTopicButton";
            this.createTopicButton.Size = new System.Drawing.Size(78, 23);
            this.createTopicButton.TabIndex = 18;
            this.createTopicButton.Text = "Create Topic";
            this.createTopicButton.UseVisualStyleBackColor = true;
            this.createTopicButton.Click += new System.EventHandler(this.createTopicButton_Click);
            // 
            // ssl
            // 
            this.ssl.AutoSize = true;
            this.ssl.Location = new System.Drawing.Point(9, 64);
            this.ssl.Name = "ssl";
            this.ssl.Size = new System.Drawing.Size(46, 17);
            this.ssl.TabIndex = 19;
            this.ssl.Text = "SSL";
            this.ssl.UseVisualStyleBackColor = true;
            this.ssl.CheckedChanged += new System.EventHandler(this.ssl_CheckedChanged);
            // 
            // eFlowConnectorConnectButton
            // 
            this.eFlowConnectorConnectButton.AccessibleDescription = "";
            this.eFlowConnectorConnectButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.eFlowConnectorConnectButton.Location = new System.Drawing.Point(154, 3);
            this.eFlowConnectorConnectButton.Name = "eFlowConnectorConnectButton";
            this.eFlowConnectorConnectButton.Size = new System.Drawing.Size(146, 28);
            this.eFlowConnectorConnectButton.TabIndex = 20;
            this.eFlowConnectorConnectButton.Text = "eFlowConnector Connect";
            this.eFlowConnectorConnectButton.UseVisualStyleBackColor = true;
            this.eFlowConnectorConnectButton.Click += new System.EventHandler(this.eFlowConnectorConnect_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(181, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(16, 13);
            this.label1.TabIndex = 21;
            this.label1.Text = "->";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(181, 40);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(16, 13);
            this.label3.TabIndex = 22;
            this.label3.Text = "->";
            // 
            // instanceGroupBox
            // 
            this.instanceGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.instanceGroupBox.Controls.Add(this.panel1);
            this.instanceGroupBox.Controls.Add(this.instanceButtonsPanel);
            this.instanceGroupBox.Controls.Add(this.flowLayoutPanel1);
            this.instanceGroupBox.Enabled = false;
            this.instanceGroupBox.Location = new System.Drawing.Point(13, 225);
            this.instanceGroupBox.Name = "instanceGroupBox";
            this.instanceGroupBox.Size = new System.Drawing.Size(779, 324);
            this.instanceGroupBox.TabIndex = 24;
            this.instanceGroupBox.TabStop = false;
            this.instanceGroupBox.Text = "eFlow Instance";
            this.instanceGroupBox.EnabledChanged += new System.EventHandler(this.instanceGroupBox_EnabledChanged);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.topiccount);
            this.panel1.Controls.Add(this.topicslist);
            this.panel1.Location = new System.Drawing.Point(3, 46);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(773, 215);
            this.panel1.TabIndex = 25;
            // 
            // instanceButtonsPanel
            // 
            this.instanceButtonsPanel.Controls.Add(this.startAsyncSubButton);
            this.instanceButtonsPanel.Controls.Add(this.label3);
            this.instanceButtonsPanel.Controls.Add(this.startSyncServiceButton);
            this.instanceButtonsPanel.Controls.Add(this.sendAsyncMessageButton);
            this.instanceButtonsPanel.Controls.Add(this.label1);
            this.instanceButtonsPanel.Controls.Add(this.sendSyncMessageButton);
            this.instanceButtonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.instanceButtonsPanel.Location = new System.Drawing.Point(3, 261);
            this.instanceButtonsPanel.Name = "instanceButtonsPanel";
            this.instanceButtonsPanel.Size = new System.Drawing.Size(773, 60);
            this.instanceButtonsPanel.TabIndex = 6;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.register);
            this.flowLayoutPanel1.Controls.Add(this.sendNotificationButton);
            this.flowLayoutPanel1.Controls.Add(this.button2);
            this.flowLayoutPanel1.Controls.Add(this.createTopicButton);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(773, 30);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // connectTableLayoutPanel
            // 
            this.connectTableLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.connectTableLayoutPanel.ColumnCount = 2;
            this.connectTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 185F));
            this.connectTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.connectTableLayoutPanel.Controls.Add(this.connectDiscoveryGroupBox, 0, 0);
            this.connectTableLayoutPanel.Controls.Add(this.connectDirectlyGroupBox, 1, 0);
            this.connectTableLayoutPanel.Location = new System.Drawing.Point(12, 12);
            this.connectTableLayoutPanel.Name = "connectTableLayoutPanel";
            this.connectTableLayoutPanel.RowCount = 1;
            this.connectTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.connectTableLayoutPanel.Size = new System.Drawing.Size(780, 99);
            this.connectTableLayoutPanel.TabIndex = 25;
            // 
            // connectDiscoveryGroupBox
            // 
            this.connectDiscoveryGroupBox.Controls.Add(this.button1);
            this.connectDiscoveryGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.connectDiscoveryGroupBox.Location = new System.Drawing.Point(3, 3);
            this.connectDiscoveryGroupBox.Name = "connectDiscoveryGroupBox";
            this.connectDiscoveryGroupBox.Size = new System.Drawing.Size(179, 93);
            this.connectDiscoveryGroupBox.TabIndex = 0;
            this.connectDiscoveryGroupBox.TabStop = false;
            this.connectDiscoveryGroupBox.Text = "Connect via discovery";
            // 
            // connectDirectlyGroupBox
            // 
            this.connectDirectlyGroupBox.Controls.Add(this.tableLayoutPanel1);
            this.connectDirectlyGroupBox.Controls.Add(this.testConnectionButton);
            this.connectDirectlyGroupBox.Controls.Add(this.label4);
            this.connectDirectlyGroupBox.Controls.Add(this.eflowport);
            this.connectDirectlyGroupBox.Controls.Add(this.eflowhost);
            this.connectDirectlyGroupBox.Controls.Add(this.ssl);
            this.connectDirectlyGroupBox.Controls.Add(this.label2);
            this.connectDirectlyGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.connectDirectlyGroupBox.Location = new System.Drawing.Point(188, 3);
            this.connectDirectlyGroupBox.Name = "connectDirectlyGroupBox";
            this.connectDirectlyGroupBox.Size = new System.Drawing.Size(589, 93);
            this.connectDirectlyGroupBox.TabIndex = 1;
            this.connectDirectlyGroupBox.TabStop = false;
            this.connectDirectlyGroupBox.Text = "Connect directly";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.ssoButton, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.eFlowClientConnectButton, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.eFlowConnectorConnectButton, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(280, 19);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(303, 68);
            this.tableLayoutPanel1.TabIndex = 26;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(138, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(26, 13);
            this.label4.TabIndex = 20;
            this.label4.Text = "Port";
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 15000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 500;
            this.toolTip1.ShowAlways = true;
            // 
            // HomeWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(804, 561);
            this.Controls.Add(this.connectTableLayoutPanel);
            this.Controls.Add(this.instanceGroupBox);
            this.Controls.Add(this.eflowlist);
            this.MinimumSize = new System.Drawing.Size(820, 600);
            this.Name = "HomeWindow";
            this.Text = "eFlowTester";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HomeWindow_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.topicslist)).EndInit();
            this.instanceGroupBox.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.instanceButtonsPanel.ResumeLayout(false);
            this.instanceButtonsPanel.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.connectTableLayoutPanel.ResumeLayout(false);
            this.connectDiscoveryGroupBox.ResumeLayout(false);
            this.connectDirectlyGroupBox.ResumeLayout(false);
            this.connectDirectlyGroupBox.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ListView eflowlist;
        private System.Windows.Forms.Button register;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.DataGridView topicslist;
        private System.Windows.Forms.Label topiccount;
        private System.Windows.Forms.Button sendAsyncMessageButton;
        private System.Windows.Forms.Button startAsyncSubButton;
        private System.Windows.Forms.TextBox eflowhost;
        private System.Windows.Forms.TextBox eflowport;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button eFlowClientConnectButton;
        private System.Windows.Forms.Button sendNotificationButton;
        private System.Windows.Forms.Button startSyncServiceButton;
        private System.Windows.Forms.Button sendSyncMessageButton;
        private System.Windows.Forms.Button testConnectionButton;
        private System.Windows.Forms.Button ssoButton;
        private System.Windows.Forms.Button createTopicButton;
        private System.Windows.Forms.CheckBox ssl;
        private System.Windows.Forms.Button eFlowConnectorConnectButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox instanceGroupBox;
        private System.Windows.Forms.Panel instanceButtonsPanel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel connectTableLayoutPanel;
        private System.Windows.Forms.GroupBox connectDiscoveryGroupBox;
        private System.Windows.Forms.GroupBox connectDirectlyGroupBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
