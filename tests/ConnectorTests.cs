/*
 * Drives the connector through its window against a local instance on port 8081. The tests follow
 * the connector by the lines that instance prints for each call: connecting, the connector's own
 * checks, delivery of a published message, disconnecting and reconnecting. They also check the
 * failure report when no instance answers, and the private data-error check, which they reach by
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using com.efi.eflow.netclient.api;
using com.efi.eflow.netclient.data;
using Xunit;

namespace eFlowExample.Tests
{
    public class ConnectorTests : UiTest
    {
        [Fact]
        public void ConnectorConnectsRunsItsTestsDeliversMessagesAndStops()
        {
            // doSomeTests sends and reads properties at localhost:8081 itself.
            var standIn = Start("Plant A", 8081);
            var window = Open();
            var button = Get<Button>(window, "eFlowConnectorConnectButton");
            Click(window, "eFlowConnectorConnectButton");
            // "country code" comes from the countrycodes line ("N country code(s) for ..."), and
            // "perf info" from the perf line ("perf info {...}").
            WaitUntil(() => button.Text == "connected", "connected");
            WaitUntil(() => standIn.Printed("country code"), "the connector's tests");
            WaitUntil(() => standIn.Printed("perf info"), "the perf info");
            // Exactly one row must be listed, and its Tag address carries the instance's name.
            Assert.Equal("Plant A", ((eFlowAddress)Get<ListView>(window, "eflowlist").Items.Cast<ListViewItem>().Single().Tag).Name);
            // data/get refuses a row it does not hold, so a printed read of {"col1":23} shows that
            // the connector wrote this row earlier and then read it back.
            Assert.True(standIn.Printed("row efi.eFlowExample/testTable/ROW246ID read: {\"col1\":23}"));
            // The line is "install info " followed by the request's Info field serialized as JSON.
            Assert.True(standIn.Printed("install info {\"Version\":\"1.0\"}"));

            var address = eFlowConnector.getEflowAddr();
            var client = new eFlowClient();
            // A second client, registered as "sender", publishes "hello"; the box text shows that
            // the connector's consumer got it under the topic eflowexample.Testing.ProcessTest.1.
            client.SendMessage(address, client.Register("sender", "Sender", address), new Topic("eflowexample", "Testing", "ProcessTest", 1), "hello");
            Assert.Equal("eFlowMessageConsumer Message: [eflowexample.Testing.ProcessTest.1] hello", Box("hello"));

            // Clicking while connected asks "Disconnect?"; once that box is answered, the button
            // text and the connection state are reset.
            Click(window, "eFlowConnectorConnectButton");
            Assert.Contains("Disconnect?", Box("Disconnect?"));
            Assert.Equal("eFlowConnector Connect", button.Text);
            Assert.Equal("disconnected", eFlowConnector.getConnectionState());

            Click(window, "eFlowConnectorConnectButton");
            WaitUntil(() => button.Text == "connected", "connected again");
            // The count 2 waits for a second countrycodes line, so the connector runs its checks
            // again on each connect.
            WaitUntil(() => standIn.Printed("country code", 2), "the connector's tests again");
            window.Close();
            Assert.Equal("disconnected", eFlowConnector.getConnectionState());
            // Checked over the whole run, including the run after reconnecting.
            Assert.DoesNotContain(Boxes, x => x.Contains("Data operation(s) failed"));
        }

        [Fact]
        public void ConnectingToAPortWithNoInstanceReportsTheFailure()
        {
            var window = Open();
            // Nothing listens on port 1, so connecting must fail.
            Type(window, "eflowport", "1");
            Click(window, "eFlowConnectorConnectButton");
            WaitUntil(() => Get<Button>(window, "eFlowConnectorConnectButton").Text == "failed", "the failure");
            Assert.Contains("No eFlow instance answers at http://localhost:1", Get<string>(window, "eFlowConnectorMsg"));
        }

        [Fact]
        public void ADataResponseIsAnErrorWhenIsErrorIsTrueOrMissing()
        {
            // eFlowStatusHandler is a non-public type nested in HomeWindow and takes the window in
            // its constructor.
            var handlerType = typeof(HomeWindow).GetNestedType("eFlowStatusHandler", BindingFlags.NonPublic);
            var handler = Activator.CreateInstance(handlerType, Open());
            // A method called by reflection throws its exceptions wrapped in
            // TargetInvocationException, so the asserts below unwrap InnerException.
            Action<Dictionary<string, object>> check = x => Call(handler, "throwIfDataError", x, "dataGetRow");

            check(new Dictionary<string, object> { { "IsError", false } });
            // The error keeps the response's StackTrace, prefixed with the call name, as the inner
            // exception of a "Bad response" exception.
            var error = Assert.Throws<TargetInvocationException>(() => check(new Dictionary<string, object> { { "IsError", true }, { "StackTrace", "no row" } }));
            Assert.Equal("Bad response on dataGetRow call.", error.InnerException.Message);
            Assert.Equal("Error dataGetRow: no row", error.InnerException.InnerException.Message);
            // An empty response, with no IsError field, also throws.
            Assert.Throws<TargetInvocationException>(() => check(new Dictionary<string, object>()));
        }
    }
}
