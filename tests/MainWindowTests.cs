/*
 * Checks the main window against local instances: the title shows the app and client versions,
 * discovery lists the instances named in EFLOW_DISCOVERY, and connecting adds an instance only
 * once. It also covers Test Connection output, the host, port and topics filled in on selection,
 * the port switch by SSL and port validation, and client registration with its key cache.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using com.efi.eflow.netclient.data;
using Xunit;

namespace eFlowExample.Tests
{
    public class MainWindowTests : UiTest
    {
        [Fact]
        public void StartsWithVersionsAndDiscoversTheRunningInstances()
        {
            var plantA = Start("Plant A");
            var plantB = Start("Plant B");
            var window = Open();
            Assert.Equal("eFlowExample (1.0.0.0, client: 1.0.0.0)", window.Text);

            // Discovery ("button1") reads the host:port pairs, comma-separated, from this
            // variable.
            Environment.SetEnvironmentVariable("EFLOW_DISCOVERY", $"localhost:{plantA.Port},localhost:{plantB.Port}");
            Click(window, "button1");
            var rows = Get<ListView>(window, "eflowlist").Items.Cast<ListViewItem>().ToList();
            // The names are sorted before comparing, so the order in which the list shows them is
            // not asserted.
            Assert.Equal(new[] { "Plant A", "Plant B" }, rows.Select(x => x.SubItems[1].Text).OrderBy(x => x));
            // The third column holds the base address, not the .../messages/ Url that the instance
            // reports in info.
            Assert.Contains(rows, x => x.SubItems[2].Text == $"http://localhost:{plantB.Port}/");

            plantA.Dispose();
            plantB.Dispose();
            // With both instances stopped, rediscovery empties the list and shows no error box.
            Click(window, "button1");
            Assert.Empty(Get<ListView>(window, "eflowlist").Items);
            Assert.Empty(Boxes);
        }

        [Fact]
        public void ConnectAddsTheInstanceOnceAndSelectsIt()
        {
            var plantA = Start("Plant A");
            var window = Open();

            var selected = Connect(window, plantA);
            // A second connect to the same instance must not add a second row.
            Connect(window, plantA);
            Assert.Equal("Plant A", selected.Name);
            Assert.Single(Get<ListView>(window, "eflowlist").Items);
            Assert.True(Get<GroupBox>(window, "instanceGroupBox").Enabled);

            Type(window, "eflowport", "1");
            Click(window, "eFlowClientConnectButton");
            // Port 1 has no instance, so the connect button reports the shared "unable to connect"
            // text.
            Assert.Equal("Error: " + SharedText.UnableToConnectToEFlow, Box("Unable"));
        }

        [Fact]
        public void TestConnectionShowsWhatWasCheckedOrTheError()
        {
            var plantA = Start("Plant A");
            var window = Open();
            Type(window, "eflowport", plantA.Port.ToString());
            Click(window, "testConnectionButton");
            // The test output includes the instance's info answer, whose JSON contains the name in
            // quotes.
            Assert.Contains("\"Plant A\"", Box("Test Output"));

            Type(window, "eflowport", "1");
            Click(window, "testConnectionButton");
            Assert.StartsWith("Error: Unable to reach http://localhost:1/", Box("Error"));
        }

        [Fact]
        public void ClickingAnInstanceShowsItsHostPortAndTopics()
        {
            var plantA = Start("Plant A");
            var plantB = Start("Plant B");
            Environment.SetEnvironmentVariable("EFLOW_DISCOVERY", $"localhost:{plantA.Port},localhost:{plantB.Port}");
            var window = Open();
            Click(window, "button1");
            // Clearing the host first makes the assert below prove that selecting an instance
            // fills it in.
            Type(window, "eflowhost", "");

            var plantBAddress = Get<ListView>(window, "eflowlist").Items.Cast<ListViewItem>().Select(x => (eFlowAddress)x.Tag).Single(x => x.Name == "Plant B");
            Select(window, plantBAddress);
            Assert.Equal("localhost", Get<TextBox>(window, "eflowhost").Text);
            Assert.Equal(plantB.Port.ToString(), Get<TextBox>(window, "eflowport").Text);
            // No topic was created on Plant B, so the label shows the no-topics text.
            Assert.Equal(SharedText.NoTopicsFound, Get<Label>(window, "topiccount").Text);
            // The window keeps the very address object from the row's Tag, not an equal copy.
            Assert.Same(plantBAddress, Get<eFlowAddress>(window, "selectedAddress"));
        }

        [Fact]
        public void SslSwitchesThePortAndAPortThatIsNoNumberBecomes8081()
        {
            var window = Open();
            var ssl = Get<CheckBox>(window, "ssl");
            var port = Get<TextBox>(window, "eflowport");
            ssl.Checked = true;
            Assert.Equal("8443", port.Text);
            ssl.Checked = false;
            Assert.Equal("8081", port.Text);

            port.Text = "80a";
            // The Validating handler is called directly; "80a" is no number, so the port falls
            // back to 8081.
            Call(window, "eflowport_Validating", port, new System.ComponentModel.CancelEventArgs());
            Assert.Equal("8081", port.Text);
        }

        [Fact]
        public void RegisterShowsTheKeyAndCachesTheClientOrFails()
        {
            var plantA = Start("Plant A");
            var window = Open();
            var address = Connect(window, plantA);

            // An empty Id is refused by the instance with "Refused: the Id is empty.", and
            // Register gives back that text.
            Assert.Equal("Refused: the Id is empty.", Register(window, ""));
            Box(SharedText.FailedToRegisterClient);
            // A failed registration leaves no client cached for the address.
            Assert.Null(window.CachedClients.Get(address));

            Select(window, address);
            var key = Register(window);
            // The instance issues the key as the Base64 form of a GUID's 16 bytes.
            Assert.Equal(16, Convert.FromBase64String(key).Length);
            Box(SharedText.ClientRegisteredSuccessfully);
            Assert.Equal(key, window.CachedClients.Get(address).AuthKey);
        }
    }
}
