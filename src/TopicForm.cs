/*
 * Creates a topic at the given address from four text boxes, facility, function, message and an
 * integer version, through the parent window's client. When a topic is passed in, the constructor
 * copies its four parts into the boxes after InitializeComponent has built them; otherwise the
 * version box keeps its default "1" and the others stay empty. Each click looks up the cached auth
 * key, builds the topic, and reports the created topic with its id.
 */
using com.efi.eflow.netclient.data;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace eFlowExample
{
    /// <summary>
    /// Window that creates a topic at one address from its facility, function, message and
    /// version, prefilled from the selected topic when there is one.
    /// </summary>
    public class TopicForm : Form
    {
        private readonly HomeWindow parent;
        private readonly eFlowAddress address;
        private IContainer components;
        private TextBox facility;
        private TextBox function;
        private TextBox message;
        private TextBox version;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Button button1;

        public TopicForm(HomeWindow parent, eFlowAddress address, Topic selectedTopic)
        {
            this.parent = parent ?? throw new ArgumentNullException(nameof(parent));
            this.address = address ?? throw new ArgumentNullException(nameof(address));
            InitializeComponent();
            // The prefill must follow InitializeComponent, which creates the boxes it writes to.
            if (selectedTopic != null)
            {
                facility.Text = selectedTopic.getTopicName();
                function.Text = selectedTopic.getBizFunction();
                message.Text = selectedTopic.getMessage();
                version.Text = selectedTopic.getVersion().ToString();
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            string authKey = Utils.CachedAuthKey(this, parent, address);
            if (authKey == null)
                return;
            try
            {
                // The created topic joins address.Topics, so "Show Topics" lists it.
                var topic = parent.client.CreateTopic(address, authKey, new Topic(facility.Text, function.Text, message.Text, int.Parse(version.Text)));
                // Uses the topic returned by CreateTopic, not the one built from the boxes, so the
                // id shown is the one it reports.
                Utils.InfoMessage(this, string.Format(SharedText.TopicCreated, topic, topic.getTopicId()), "Info");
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
            facility = new TextBox();
            function = new TextBox();
            message = new TextBox();
            version = new TextBox();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            button1 = new Button();
            SuspendLayout();
            // 
            // facility
            // 
            facility.Location = new Point(92, 15);
            facility.Name = "facility";
            facility.Size = new Size(220, 20);
            facility.TabIndex = 0;
            // 
            // function
            // 
            function.Location = new Point(92, 41);
            function.Name = "function";
            function.Size = new Size(220, 20);
            function.TabIndex = 1;
            // 
            // message
            // 
            message.Location = new Point(92, 67);
            message.Name = "message";
            message.Size = new Size(220, 20);
            message.TabIndex = 2;
            // 
            // version
            // 
            version.Location = new Point(92, 93);
            version.Name = "version";
            version.Size = new Size(60, 20);
            version.TabIndex = 3;
            version.Text = "1";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 18);
            label1.Name = "label1";
            label1.Text = "Facility";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(12, 44);
            label2.Name = "label2";
            label2.Text = "Function";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(12, 70);
            label3.Name = "label3";
            label3.Text = "Message";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(12, 96);
            label4.Name = "label4";
            label4.Text = "Version";
            // 
            // button1
            // 
            button1.Location = new Point(92, 125);
            button1.Name = "button1";
            button1.Size = new Size(106, 23);
            button1.TabIndex = 4;
            button1.Text = "Create";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // TopicForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(330, 165);
            Controls.Add(button1);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(version);
            Controls.Add(message);
            Controls.Add(function);
            Controls.Add(facility);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "TopicForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Create Topic";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
