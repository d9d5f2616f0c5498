/*
 * Covers a relay server that registers a service answering with a fixed text, and a sync client
 * that calls it through the instance. It also covers the errors for a wrong key and for a service
 * nobody serves, notifications reaching the instance with the sender's id, and the workbench URL
 * that the SSO form builds from its fields.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace eFlowExample.Tests
{
    public class ServiceNotificationSsoTests : UiTest
    {
        /// <summary>
        /// Sends one payload and returns the reply text; the send button being enabled again marks
        /// that the call has finished.
        /// </summary>
        private static string Call(SyncClient client, string payload)
        {
            Type(client, "payload", payload);
            Click(client, "button1");
            WaitUntil(() => Get<Button>(client, "button1").Enabled, "the reply");
            return Get<TextBox>(client, "reply").Text;
        }

        [Fact]
        public void RelayServerAnswersEachSyncClientCallWithItsResponseText()
        {
            var standIn = Start("Plant A");
            var window = Open();
            var address = Connect(window, standIn);
            var key = Register(window);
            Select(window, address);
            var relay = new RelayServer(address);
            relay.Show();
            Type(relay, "servicename", "echo");
            Type(relay, "description", "answers");
            Type(relay, "authkey", key);
            Type(relay, "response", "pong");
            Click(relay, "button1");
            // The click does not wait for the registration, so the test waits for the instance's
            // services/register line.
            WaitUntil(() => standIn.Printed("service \"echo\""), "the service's registration");
            new SyncClient(window, address).Show();
            var client = Opened<SyncClient>().Single();
            Type(client, "servicename", "echo");

            Assert.Equal("pong", Call(client, "ping"));
            Type(relay, "response", "pong 2");
            // The response text is read for each request, so changing it between calls changes the
            // reply.
            Assert.Equal("pong 2", Call(client, "ping 2"));
            // The relay logs each input as "[Input] " plus the payload and "\n".
            Assert.Equal("[Input] ping\n[Input] ping 2\n", Get<TextBox>(relay, "log").Text);
            Click(relay, "button2");
            Assert.Equal("", Get<TextBox>(relay, "log").Text);

            standIn.Dispose();
            // Once the instance stops, the relay's requests fail; an error box follows, then a
            // "Done..." box.
            Assert.Contains("Unable to reach", Box("Some error"));
            Box("Done...");
        }

        [Fact]
        public void AWrongKeyOrAServiceNameThatNobodyServesGivesAnError()
        {
            var window = Open();
            var address = Connect(window, Start("Plant A"));
            Register(window);
            var relay = new RelayServer(address);
            relay.Show();
            Type(relay, "servicename", "echo");
            Type(relay, "authkey", "wrong");
            Click(relay, "button1");
            // The instance refuses every call except register and info when the key is unknown.
            Assert.Contains("Refused: unknown auth key.", Box("Some error"));
            Box("Done...");

            new SyncClient(window, address).Show();
            var client = Opened<SyncClient>().Single();
            Type(client, "servicename", "nobody");
            // The call to a service that nobody serves leaves the reply empty and shows the
            // refusal in a box.
            Assert.Equal("", Call(client, "ping"));
            Assert.Equal("Error: Refused: no service \"nobody\" is registered.", Box("nobody"));
        }

        [Fact]
        public void NotificationsReachTheInstanceWithTheSendersId()
        {
            var standIn = Start("Plant A");
            var window = Open();
            var address = Connect(window, standIn);
            Register(window, "notifier");
            new NotificationWindow(window, address).Show();
            var form = Opened<NotificationWindow>().Single();
            Type(form, "subject", "Press 4");
            Type(form, "message", "out of paper");
            Click(form, "button1");
            // The printed line is made of the path ("notify: "), the caller prefix with the
            // registered Id, and "Subject: Message".
            Assert.True(standIn.Printed("notify: from \"notifier\": notification Press 4: out of paper"));

            Type(form, "subject", "");
            Click(form, "button1");
            // The instance refuses an empty Subject, and the form shows that refusal.
            Assert.Equal("Error: Refused: the Subject is empty.", Box("Subject"));
        }

        [Fact]
        public void SsoFormShowsTheWorkbenchUrlOfTheFieldsOrOnlyTheBaseUrlWithSaveCookie()
        {
            var window = Open();
            Click(window, "ssoButton");
            var form = Opened<ssoform>().Single();
            Type(form, "facility", "comp");
            Type(form, "loginid", "jo@plant");
            Type(form, "roles", "admin view");
            Get<CheckBox>(form, "usesso").Checked = true;
            Click(form, "button1");
            // No instance is started; the form builds the URL from the base address and its
            // fields, percent-encoding '@' as %40 and a space as %20, and adds sso=true from the
            // checkbox.
            Assert.Equal("http://localhost:8081?facility=comp&loginid=jo%40plant&roles=admin%20view&sso=true", Get<TextBox>(form, "url").Text);

            Get<CheckBox>(form, "savecookie").Checked = true;
            Click(form, "button1");
            // With savecookie checked, only the base URL is shown and the field values are left
            // out.
            Assert.Equal("http://localhost:8081", Get<TextBox>(form, "url").Text);
        }
    }
}
