/*
 * Drives a WinForms test console for eFlow: it finds instances by network discovery or by host and
 * port, lists them, and shows the topics of the chosen one. Picking a row in the instance list
 * sets selectedAddress, fills the host and port boxes and the topic grid, and enables the instance
 * group. Picking a topic sets selectedTopic and enables the message buttons, and the other buttons
 * open child forms built from these two selections. Disabling the instance list also disables the
 * instance group, which in turn clears the topic selection. A separate toggle connects through the
 * static eFlowConnector, whose status callbacks, which may arrive off the UI thread, update the
 * form and run a one-time set of API tests.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using com.efi.eflow.netclient.api;
using com.efi.eflow.netclient.data;
using com.efi.eflow.netclient.exception;

namespace eFlowExample
{
    public partial class HomeWindow : Form
    {
        /// <summary>
        /// One shared client serves discovery, direct lookup and connection tests, so the secured
        /// flag set in eFlowClientConnectButton_Click stays in effect for its later calls.
        /// </summary>
        internal eFlowClient client = new eFlowClient();
        internal CachedClientProvider CachedClients = new CachedClientProvider();
        /// <summary>
        /// Null means no instance is chosen; it is written only by selectAddress.
        /// </summary>
        private eFlowAddress selectedAddress;
        private Topic selectedTopic;
        /// <summary>
        /// Holds the text of the last status callback; the disconnect prompt shows it.
        /// </summary>
        private string eFlowConnectorMsg = "";
        /// <summary>
        /// Created on each connector connect and sent by the status handler once the state text
        /// becomes "connected".
        /// </summary>
        private PerfInfo perf;

        public HomeWindow()
        {
            eFlowException.enableWinOSAppLogging();
            
            InitializeComponent();

            var version = Assembly.GetExecutingAssembly().GetName();
            // The title reads "Name (assembly version, client: library version)", built from this
            // executable's assembly name and the eFlow client library version.
            this.Text = string.Format("{0} ({1}, client: {2})", version.Name, version.Version.ToString(), eFlowClientInfo.Version.ToString());

            // The designer sets List view; Details is needed here so the four columns below are
            // visible. Their order (Id, Name, HTTP, TCP) matches the subitem order used when rows
            // are built in addToAddressList.
            eflowlist.View = View.Details;
            eflowlist.Columns.Add("Id", "eFlow Instance ID", 220);
            eflowlist.Columns.Add("Name", "Name", 150);
            eflowlist.Columns.Add("HTTP", "HTTP", 180);
            eflowlist.Columns.Add("Url", "TCP", 230);

            // The column Names here must stay in the same order as the values passed to
            // CreateCells in refreshTopicList, because cells are filled by position, not by name.
            var topicColumns = new Dictionary<string, string>();
            topicColumns.Add("topicId", "Topic ID");
            topicColumns.Add("topicName", "Facility");
            topicColumns.Add("bizFunction", "Function");
            topicColumns.Add("message", "Message");
            topicColumns.Add("version", "Version");
            foreach (var column in topicColumns)
            {
                // Each column sizes itself to its content but is never narrower than 100 pixels.
                topicslist.Columns.Add(new DataGridViewColumn()
                {
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                    Name = column.Key,
                    CellTemplate = new DataGridViewTextBoxCell(),
                    HeaderText = column.Value,
                    MinimumWidth = 100,
                });
            }
            toolTip1.SetToolTip(button1, "Click to search the local network for any visible eFlow instances");
            toolTip1.SetToolTip(eFlowConnectorConnectButton, 
                "This just tests eFlowConnector connect and disconnect, with click on list box below to picking a connected eFlow. "
                + "Extra support only enhancing the SSO button lower right.");
        }

        /// <summary>
        /// Makes one address current: it highlights the matching row, copies its host and port into
        /// the direct-connect boxes, reloads the topic grid, and enables or disables the instance
        /// group.
        /// </summary>
        private void selectAddress(eFlowAddress address)
        {
            selectedAddress = address;

            foreach (var x in eflowlist.Items.Cast<ListViewItem>())
            {
                // Rows are matched through the eFlowAddress kept in each item's Tag, so a null
                // address leaves every row white.
                bool selected = (address != null) && x.Tag.Equals(address);
                x.BackColor = (selected ? Color.LightYellow : Color.White);
            }
            if (address != null)
            {
                instanceGroupBox.Enabled = true;
                var parts = address.HttpUrl.Split(':');
                eflowhost.Text = parts[1].Replace('/', ' ').Trim();
                eflowport.Text = parts[2].Split('/')[0];
                refreshTopicList(address);
            }
            else
            {
                // selectedAddress is already null at this point; disabling the group also clears
                // the topic selection through instanceGroupBox_EnabledChanged.
                instanceGroupBox.Enabled = false;
            }
        }

        private void eflowlist_Click(object sender, MouseEventArgs e)
        {
            // Uses the item that has focus after the click, which is the row that was just
            // clicked.
            var selected = (sender as ListView).FocusedItem;
            selectAddress(selected.Tag as eFlowAddress);
        }

        /// <summary>
        /// If discovery throws, the list is enabled again and its old items stay. Clear runs only
        /// after a successful DiscovereFlow, so a failure does not wipe rows found earlier.
        /// </summary>
        private void refreshAddressList()
        {
            // Disabling the list here fires eflowlist_EnabledChanged, so the instance group and
            // any topic selection are switched off during discovery.
            eflowlist.Enabled = false;
            try
            {
                List<eFlowAddress> addresses = client.DiscovereFlow();
                
                // Clearing before adding means every address returned by discovery counts as new
                // in addToAddressList.
                eflowlist.Items.Clear();
                addToAddressList(addresses);
            }
            catch (Exception)
            {
                eflowlist.Enabled = true;
                Utils.ErrorMessage(SharedText.FailedWhilstTryingToDiscoverEFlowInstances, "Error");
            }
        }

        /// <summary>
        /// Adds only addresses whose Id is not already listed, sorted by Id, and may select one of
        /// them. Example: with A and B listed, adding C gives one new item, so C is selected;
        /// adding A again adds nothing, and with two rows the selection is left alone.
        /// </summary>
        private void addToAddressList(IEnumerable<eFlowAddress> addresses)
        {
            // The disable fires eflowlist_EnabledChanged, so the instance group stays off after
            // this call unless selectAddress runs below with an address, even though
            // selectedAddress keeps its old value.
            eflowlist.Enabled = false;
            // Builds the Ids already shown, read from each row's Tag.
            var existing = eflowlist.Items.Cast<ListViewItem>().Select(x => x.Tag as eFlowAddress).Select(x => x.Id).ToList();
            ListViewItem[] newItems = addresses.Where(x => !existing.Contains(x.Id)).OrderBy(x => x.Id).Select(x => new ListViewItem(new[] { x.Id, x.Name, x.HttpUrl, x.Url }) { Tag = x }).ToArray();
            eflowlist.Items.AddRange(newItems);
            eflowlist.Enabled = true;
            if (eflowlist.Items.Count > 0)
            {
                // Once the list has rows, any tooltip on it is removed.
                toolTip1.SetToolTip(eflowlist, null);
            }
            // A single row in the whole list wins; otherwise a single newly added row is chosen;
            // with several new rows the user must pick one.
            if (eflowlist.Items.Count == 1)
            {
                selectAddress(eflowlist.Items[0].Tag as eFlowAddress);
            }
            else if (newItems.Count() == 1)
            {
                selectAddress(newItems.Single().Tag as eFlowAddress);
            }
        }

        /// <summary>
        /// Rebuilds the topic grid from the address's Topics and updates the count label; a null or
        /// empty Topics list leaves the grid empty with a "no topics" label.
        /// </summary>
        private void refreshTopicList(eFlowAddress address)
        {
            if (address == null) throw new ArgumentNullException("address");

            topicslist.Rows.Clear();

            if (address.Topics == null || address.Topics.Count == 0)
            {
                topiccount.Text = SharedText.NoTopicsFound;
                return;
            }

            topiccount.Text = String.Format(SharedText.TopicsCount, address.Topics.Count);

            // Sorted by facility name, then function, then message, then version, so the grid
            // order is stable whatever order the address returns them in.
            var topics = address.Topics.OrderBy(x => x.getTopicName()).ThenBy(x => x.getBizFunction()).ThenBy(x => x.getMessage()).ThenBy(x => x.getVersion());
            foreach (var topic in topics)
            {
                // The Topic object travels in the row's Tag so topicslist_SelectionChanged can map
                // a selected row back to it.
                DataGridViewRow row = new DataGridViewRow() { Tag = topic };
                row.CreateCells(topicslist, topic.getTopicId(), topic.getTopicName(), topic.getBizFunction(), topic.getMessage(), topic.getVersion().ToString());
                topicslist.Rows.Add(row);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The whole connect area is disabled while discovery runs on the UI thread;
            // refreshAddressList catches exceptions from discovery, so in that case the re-enable
            // below is still reached.
            connectTableLayoutPanel.Enabled = false;
            refreshAddressList();
            connectTableLayoutPanel.Enabled = true;
        }

        private void register_Click(object sender, EventArgs e)
        {
            if (selectedAddress != null)
            {
                var subForm = new RegisterClientForm(this, selectedAddress);
                subForm.Show(this);
            }
            else
            {
                Utils.ErrorMessage(this, SharedText.PleaseSelectSingleEFlowInstance, "Error");
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            if (selectedAddress != null)
            {
                refreshTopicList(selectedAddress);
            }
            else
            {
                Utils.ErrorMessage(this, SharedText.PleaseSelectSingleEFlowInstance, "Error");
            }
        }

        /// <summary>
        /// Stores the topic and turns the four message and service buttons on only when a topic is
        /// present.
        /// </summary>
        private void selectTopic(Topic topic)
        {
            selectedTopic = topic;
            bool enabled = (topic != null);
            sendAsyncMessageButton.Enabled = enabled;
            sendSyncMessageButton.Enabled = enabled;
            startSyncServiceButton.Enabled = enabled;
            startAsyncSubButton.Enabled = enabled;
        }

        private void sendAsyncMessageButton_Click(object sender, EventArgs e)
        {
            if (selectedTopic != null)
            {
                // Both selections go to the form; selectedAddress is non-null here in the usual
                // flow, since a topic can only be picked while the instance group is enabled.
                var subForm = new SendMessageForm(this, selectedTopic, selectedAddress);
                subForm.Show();
            }
            else
            {
                Utils.ErrorMessage(this, SharedText.PleaseSelectATopic, "Error");
            }
        }

        private void startAsyncSubButton_Click(object sender, EventArgs e)
        {
            if (selectedTopic != null)
            {
                var subForm = new MessageConsumerForm(this, selectedTopic, selectedAddress);
                subForm.Show();
            }
            else
            {
                Utils.ErrorMessage(this, SharedText.PleaseSelectATopic, "Error");
            }
        }

        private void eFlowClientConnectButton_Click(object sender, EventArgs e)
        {
            // The secured flag is set on the shared client before the lookup, so it also applies
            // to later calls on it.
            client.Secured(ssl.Checked);
            var protocol = ssl.Checked ? "https" : "http";
            // The port text is parsed directly; eflowport_Validating rewrites non-numeric text to
            // "8081" when the box loses focus.
            eFlowAddress address = client.FindEFlowByIp(protocol, eflowhost.Text, int.Parse(eflowport.Text), ">");
            if (address != null)
            {
                // Goes through addToAddressList, so an Id that is already listed is not added
                // again, and a single new address is selected.
                addToAddressList(new List<eFlowAddress>() { address });
            }
            else
            {
                Utils.ErrorMessage(this, SharedText.UnableToConnectToEFlow, "Error");
            }
        }

        private void eFlowConnectorConnect_Click(object sender, EventArgs e)
        {
            // The button text doubles as the state: only the exact text "eFlowConnector Connect"
            // connects, and any other text, such as a state name set by the status handler, leads
            // to the disconnect prompt.
            if (eFlowConnectorConnectButton.Text.Equals("eFlowConnector Connect"))
            {
                string hostAddrPortStr = "";
                if (eflowhost.Text.Trim().Length > 0)
                {
                    hostAddrPortStr =
                        (ssl.Checked ? "https://" : "http://") + eflowhost.Text.Trim() + ":" + int.Parse(eflowport.Text);
                }
                // Each connect makes a new status handler, so its one-time test run in doSomeTests
                // happens again after every connect.
                eFlowConnector.connectEFlow(
                        (hostAddrPortStr.Length > 0 ? hostAddrPortStr : null),
                        "eFlowExample",
                        "eFlow Example Testing",
                        new eFlowStatusHandler(this),
                        new MsgListner(),
                        new List<Subscription>() { new Subscription("eflowexample.Testing.ProcessTest.1") }
                    );
                // Request server send some testing info of our own.
                WorkflowDataSender.SendInstallInfo(new InstallationInfo()
                {
                    Version = "1.0"
                }
                );

                // This logs that a usage event is being traced
                UsageInfo usageInfo = new UsageInfo();
                // A usage event is recorded for each connect click.
                usageInfo.Action = "eFlowConnector Connect";
                WorkflowDataSender.SendUsageInfo(usageInfo);

                perf = new PerfInfo();
                perf.Action = "Connect to eFlow";
            }
            else
            {
                // The prompt shows the last status text before asking whether to disconnect.
                DialogResult result = MessageBox.Show(
                    eFlowConnectorMsg + "\n\nDisconnect?",
                    "eFlowConnector Asks...",
                    MessageBoxButtons.YesNo
                );
                // The disconnect usage event is sent whether the user answers Yes or No.
                UsageInfo usageInfo = new UsageInfo();
                usageInfo.Action = "eFlowConnector Disconnect";
                WorkflowDataSender.SendUsageInfo(usageInfo);
                if (result == DialogResult.Yes)
                {
                    // Only on Yes is the connector stopped and the button text reset, which
                    // returns the next click to the connect branch.
                    eFlowConnector.stop();
                    eFlowConnectorConnectButton.Text = "eFlowConnector Connect";
                }
            }
        }
        /// <summary>
        /// Our eFlowConnector test app (this), is required to call stop(), to disconnect from eFlow.
        /// </summary>
        private void HomeWindow_Closing(object sender, FormClosingEventArgs e)
        {
            // Called on every close, including when the connector was never connected.
            eFlowConnector.stop();
        }
        /// <summary>
        /// Receives the connector's status callbacks and updates the main form through it; calls
        /// into the form check InvokeRequired, so callbacks may come from a thread other than the
        /// UI thread.
        /// </summary>
        private class eFlowStatusHandler : eFlowNotificationListener
        {
            private HomeWindow mainForm;
            public eFlowStatusHandler(HomeWindow formRef)
            {
                mainForm = formRef;
            }
            /// <summary>
            /// Makes doSomeTests run only on the first "connected" status seen by this handler
            /// instance.
            /// </summary>
            bool initializing = true;
            public void notifyStatus(ApiStatus status)
            {
                // Every status, including "info", is stored and logged to the console with a time
                // of day.
                mainForm.eFlowConnectorMsg = status.ToString();
                Console.WriteLine("NotifyStatus " + DateTime.Now.ToString("h:mm:ss") + ": " + mainForm.eFlowConnectorMsg);
                // Only non-"info" statuses change the button text, which is read from the
                // connector's current connection state rather than from this status.
                if (!status.status.Equals("info"))
                {
                    SetEFlowConnectorButtonText(eFlowConnector.getConnectionState());
                    if (initializing && status.status.Equals("connected"))
                    {
                        initializing = false;
                        doSomeTests();
                    }
                }
            }
            /// <summary>
            /// Throws when the response has no "IsError" key or it is true, using the "StackTrace"
            /// entry as the detail; a missing trace concatenates as empty text. The catch wraps
            /// every failure, this method's own throw and a failed bool cast alike, in a "Bad
            /// response on ..." exception with the first one as its inner exception.
            /// </summary>
            private void throwIfDataError(Dictionary<string, object> dataResponse, string callName)
            {
                try
                {
                    object isError, st;
                    if (!dataResponse.TryGetValue("IsError", out isError) || (bool)isError)
                    {
                        dataResponse.TryGetValue("StackTrace", out st);
                        throw new Exception("Error " + callName + ": " + (string)st);
                    }
                }
                catch (Exception e)
                {
                    throw new Exception("Bad response on " + callName + " call.", e);
                }
            }
            delegate void SetTextProxy(string text);
            private void SetEFlowConnectorButtonText(string text)
            {
                // Off the UI thread, the call is re-sent through Control.Invoke, which blocks the
                // caller until the UI thread has run it; the re-entered call then finds
                // InvokeRequired false and sets the text.
                if (mainForm.eFlowConnectorConnectButton.InvokeRequired)
                {
                    SetTextProxy proxy = new SetTextProxy(SetEFlowConnectorButtonText);
                    mainForm.Invoke(proxy, new object[] {text});
                }
                else
                {
                    mainForm.eFlowConnectorConnectButton.Text = text;
                    // Performance data is sent each time the state text becomes "connected".
                    if (text.Equals("connected"))
                    {
                        WorkflowDataSender.SendPerfInfo(mainForm.perf);
                    }
                }
            }
            delegate void SetLVIProxy(ListViewItem lvi);
            private void SetEflowlistItem(ListViewItem lvi)
            {
                // Uses the same marshalling pattern as the text setter, invoking through the
                // button, which lives on the form's UI thread.
                if (mainForm.eFlowConnectorConnectButton.InvokeRequired)
                {
                    SetLVIProxy proxy = new SetLVIProxy(SetEflowlistItem);
                    mainForm.eFlowConnectorConnectButton.Invoke(proxy, new object[] { lvi });
                }
                else
                {
                    // Adds the row directly, so the Id de-duplication, sorting and auto-select of
                    // addToAddressList do not apply to it.
                    mainForm.eflowlist.Items.Add(lvi);
                }
            }
            private void doSomeTests()
            {
                Dictionary<string, object> dataResponse;
                // Puts the address the connector is using into the instance list, then runs a
                // fixed series of property, workbench URL and data calls; the first failure stops
                // the rest.
                var eflowAddr = eFlowConnector.getEflowAddr();
                ListViewItem li = new ListViewItem(new[] { eflowAddr.Id, eflowAddr.Name, eflowAddr.HttpUrl, eflowAddr.Url });
                li.Tag = eflowAddr;
                SetEflowlistItem(li);
                try
                {
                    /*
                     * Test using SendProperties, to sync client properties w/ eFlow's, without sending back from eFlow
                     */
                    eFlowClient client = eFlowConnector.getClient();

                    // Two properties are prepared: a plain string, and a second one marked as JSON
                    // whose value is a JSON array.
                    ProdProperties prodprops = new ProdProperties();
                    List<Prop> propList = new List<Prop>();
                    Prop prop = new Prop();
                    prop.datakey = "testfacility.rad.test.properties";
                    prop.datavalue = "some string";
                    propList.Add(prop );

                    prop = new Prop();
                    prop.datakey = "radius.test.acompanylist";
                    prop.datavalue = "[ {\"plant\" : \"Train\", \"integrated\" : \"true\" }, {\"plant\" : \"Peldelio\", \"integrated\" : \"false\" }]";
                    prop.type = Prop.JSON_TYPE;
                    propList.Add(prop);

                    // After this block the variable prop refers to the second, JSON-typed
                    // property, which is the one passed to getProperties further down.
                    prodprops.properties = propList;
                    // Host and port are fixed here and do not come from the form's boxes.
                    client.SendProperties(
                        "localhost",
                        8081,
                        eFlowConnector.getAuthKey(),
                        prodprops,
                        "local"
                    );
                    // The returned properties are not read.
                    client.GetProperties(
                        "localhost",
                        8081,
                        eFlowConnector.getAuthKey(),
                        null
                    );

                    // Test using this persistent API, which sends the specified local properties here, local ones in this dll's vars.
                    eFlowConnector.setProperties(prodprops);

                    // This copies the eFlow's copy, of some radius properties, of db key radius.test.acompanylist, locally if necessary.
                    eFlowConnector.getProperties(prop);
                    // This copies the eFlow's copy, of some radius properties, of db key test.acompanylist, locally if necessary.
                    prop = new Prop();
                    // This property carries only a key, so just the key is used to look up the
                    // eFlow copy.
                    prop.datakey = "test.acompanylist";
                    eFlowConnector.getProperties(prop);

                    // 2nd test using eFlowClient "available" API directly.
                    client.GetWorkbenchURL(
                                            "baseURL",                          // base URL
                                            "comp",                            // facility
                                            "loginid",                         // loginid
                                            "username",                        // username
                                            "companyid",                       // company id
                                            "plantId",                         // plant id
                                            "roles",                           // roles
                                            "view",                            // view,edit,analysis
                                            "en",                              // language
                                            "",                                // date format
                                            "",                                // number format
                                            "",                                // email address
                                            "",                                // host address
                                            0,                                 // port number
                                            false,                             // use SSO
                                            false,                             // save cookie (if true, all other parameters ignored, except baseURL)
                                            ""                                 // encrypted token
                    );
                    // 3rd using non-blank language, date and number format, emailAddress, and non-zero hostPort.
                    // All are ignored when using cookie saved at eFlow. 
                    client.GetWorkbenchURL(
                                            "baseURL",                          // base URL
                                            "comp",                            // facility
                                            "loginid",                         // loginid
                                            "username",                        // username
                                            "companyid",                       // company id
                                            "plantId",                         // plant id
                                            "roles",                           // roles
                                            "view",                            // view,edit,analysis
                                            "lang",                            // language
                                            "df",                              // date format
                                            "nf",                              // number format
                                            "emailAddress",                    // email address
                                            "Hostip",                          // host address
                                            1111,                              // port number
                                            false,                             // use SSO
                                            false,                             // save cookie (if true, all other parameters ignored, except baseURL)
                                            ""                                 // encrypted token
                    );

                    // Data API tests...
                    dataResponse = eFlowConnector.dataUpsertRow("efi.eFlowExample", "testTable", "{\"col1\":23}", "ROW246ID");
                    // Stops the test run at the first error response.
                    throwIfDataError(dataResponse, "dataUpsertRow");

                    dataResponse = eFlowConnector.dataGetRow("efi.eFlowExample", "testTable", "ROW246ID");
                    throwIfDataError(dataResponse, "dataGetRow");

                    dataResponse = eFlowConnector.GetVersions();
                    // Indexing throws if "PayLoad" or "suite" is missing, and the catch below then
                    // reports it.
                    var suiteVersion = ((Dictionary<string, object>)dataResponse["PayLoad"])["suite"];

                    dataResponse = eFlowConnector.GetCountryCodes("{\"iso3166_1_alpha_3\":\"USA\"}");
                    // Takes the first entry of the returned list; an empty list throws and is
                    // caught below.
                    var countryCode = ((Dictionary<string, object>)((System.Collections.ArrayList)dataResponse["PayLoad"])[0])["iso3166_1_alpha_3"];

                }
                catch (Exception )
                {
                    // Every failure above ends in this one fixed message, with no exception detail
                    // shown.
                    Utils.ErrorMessage("Data operation(s) failed", "Error");
                }
            }
        }
        /// <summary>
        /// This is a sample of the eFlowMessageConsumer we get passed initially in eFlowConnector.connectEFlow(...) call.
        /// </summary>
        private class MsgListner : eFlowMessageConsumer
        {
            /// <summary>
            /// Each message received through the connector is shown as an info box.
            /// </summary>
            public void onMessage(eFlowMessage message)
            {
                Utils.InfoMessage(message.ToString(), "eFlowMessageConsumer Message");
            }
            /// <summary>
            /// Each connector error is shown as an error box.
            /// </summary>
            public void onError(eFlowException ex)
            {
                Utils.ErrorMessage(ex, "eFlowMessageConsumer Error");
            }
        }

        private void testConnectionButton_Click(object sender, EventArgs e)
        {
            // The group and the button are disabled for the duration of the call; finally
            // re-enables both whether the test succeeds or throws.
            connectDirectlyGroupBox.Enabled = false;
            testConnectionButton.Enabled = false;
            try
            {
                // Uses the host and port boxes only; the SSL box does not take part in this call.
                List<string> messages = client.TesteFlow(eflowhost.Text, int.Parse(eflowport.Text));

                var text = new StringBuilder();
                foreach (var message in messages)
                {
                    // Each message becomes one line; an empty list gives an empty info box.
                    text.Append(message + "\n");
                }

                Utils.InfoMessage(this, text.ToString(), "Test Output");
            }
            catch (eFlowException ex)
            {
                // eFlow errors show their own message, while any other exception, such as a failed
                // port parse, goes to the overload that takes the exception.
                Utils.ErrorMessage(this, ex.ErrorMessage, "Error");
            }
            catch (Exception ex)
            {
                Utils.ErrorMessage(this, ex, "Exception");
            }
            finally
            {
                testConnectionButton.Enabled = true;
                connectDirectlyGroupBox.Enabled = true;
            }
        }

        private void sendNotificationButton_Click(object sender, EventArgs e)
        {
            if (selectedAddress != null)
            {
                var subForm = new NotificationWindow(this, selectedAddress);
                subForm.Show(this);
            }
            else
            {
                Utils.ErrorMessage(this, SharedText.PleaseSelectSingleEFlowInstance, "Error");
            }
        }

        private void startSyncServiceButton_Click(object sender, EventArgs e)
        {
            if (selectedAddress != null)
            {
                // Unlike the other child forms, this one is given only the address, not this form.
                var subForm = new RelayServer(selectedAddress);
                subForm.Show();
            }
            else
            {
                Utils.ErrorMessage(this, SharedText.PleaseSelectSingleEFlowInstance, "Error");
            }
        }

        private void sendSyncMessageButton_Click(object sender, EventArgs e)
        {
            if (selectedAddress != null)
            {
                var subForm = new SyncClient(this, selectedAddress);
                subForm.Show();  
            }
            else
            {
                Utils.ErrorMessage(this, SharedText.PleaseSelectSingleEFlowInstance, "Error");
            }
        }

        private void ssoButton_Click(object sender, EventArgs e)
        {
            // Needs no selected instance; the raw host and port box text is passed as is.
            var subForm = new ssoform(this, eflowhost.Text, eflowport.Text);
            subForm.Show(this);
        }

        private void createTopicButton_Click(object sender, EventArgs e)
        {
            if (selectedAddress != null)
            {
                // selectedTopic may be null here; the topic form receives it either way.
                var subForm = new TopicForm(this, selectedAddress, selectedTopic);
                subForm.Show(this);
            }
            else
            {
                Utils.ErrorMessage(this, SharedText.PleaseSelectSingleEFlowInstance, "Error");
            }
        }

        private void ssl_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling SSL always overwrites the port box, dropping any port typed by hand.
            if (ssl.Checked)
            {
                eflowport.Text = "8443";
            }
            else
            {
                eflowport.Text = "8081";
            }
        }

        private void topicslist_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicking a row acts like the Send Asynchronous Message button.
            sendAsyncMessageButton_Click(sender, e);
        }

        private void topicslist_SelectionChanged(object sender, EventArgs e)
        {
            // The grid allows one full-row selection, so this yields that row's Topic, or null
            // when nothing is selected, which disables the message buttons.
            var selected = topicslist.SelectedRows.Cast<DataGridViewRow>().Select(x => x.Tag as Topic).FirstOrDefault();
            selectTopic(selected);
        }

        private void eflowport_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var txt = sender as TextBox;
            int port;
            // Never cancels, so focus always leaves. Example: "0081" becomes "81", and "abc"
            // becomes "8081" even when SSL is checked.
            if (int.TryParse(txt.Text, out port))
            {
                txt.Text = port.ToString();
            }
            else
            {
                txt.Text = "8081";
            }
        }

        private void eflowlist_EnabledChanged(object sender, EventArgs e)
        {
            // Enabling the list does not re-enable the group; only selectAddress does that.
            if (!eflowlist.Enabled)
            {
                instanceGroupBox.Enabled = false;
            }
        }

        private void instanceGroupBox_EnabledChanged(object sender, EventArgs e)
        {
            if (!instanceGroupBox.Enabled)
            {
                // Any time the instance group turns off, the topic selection is cleared and its
                // buttons are disabled.
                selectTopic(null);
            }
        }
    }
}
