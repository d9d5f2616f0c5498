/*
 * Drives the program's windows through the UiTest helpers to check topic handling against a
 * freshly started StandIn: creating and listing topics and refusing an empty facility, delivering
 * sent payloads to subscriber windows, and showing the error when no client is registered. Each
 * test opens a HomeWindow, connects it to the StandIn, and clicks the instance row again before
 * each action, because a message box can leave the instance panel disabled. Results are read from
 * the noted message boxes and from the window's private controls.
 */
using System.Linq;
using System.Windows.Forms;
using com.efi.eflow.netclient.data;
using Xunit;

namespace eFlowExample.Tests
{
    public class TopicMessageTests : UiTest
    {
        /// <summary>
        /// Fills the topic form with the given facility and function, plus the fixed message "Done"
        /// and version "2", submits it and closes it; Last() takes the TopicForm opened most
        /// recently.
        /// </summary>
        private static void CreateTopic(HomeWindow window, string facility, string function)
        {
            Click(window, "createTopicButton");
            var form = Opened<TopicForm>().Last();
            Type(form, "facility", facility);
            Type(form, "function", function);
            Type(form, "message", "Done");
            Type(form, "version", "2");
            Click(form, "button1");
            form.Close();
        }

        [Fact]
        public void CreatedTopicsAreListedSortedAndAnEmptyFacilityIsRefused()
        {
            var window = Open();
            var address = Connect(window, Start("Plant A"));
            Register(window);
            Select(window, address);
            CreateTopic(window, "zeta", "Print");
            Select(window, address);
            CreateTopic(window, "alpha", "Print");
            Select(window, address);
            // The empty facility must be refused with a box, and no third row may appear.
            CreateTopic(window, "", "Print");
            Assert.Equal("Error: Refused: the Facility is empty.", Box("Facility"));

            Select(window, address);
            // button2 fills topicslist, and the expected order is alpha before zeta even though
            // zeta was created first.
            Click(window, "button2");
            var rows = Get<DataGridView>(window, "topicslist").Rows.Cast<DataGridViewRow>().ToList();
            Assert.Equal(new[] { "alpha", "zeta" }, rows.Select(x => (string)x.Cells["topicName"].Value));
            // From the third cell on, the row holds alpha's function, message and version, and the
            // version appears as the text "2".
            Assert.Equal(new object[] { "Print", "Done", "2" }, rows[0].Cells.Cast<DataGridViewCell>().Skip(2).Select(x => x.Value));
            // The row's Tag holds the Topic itself; its id must match both the topicId cell and
            // the id given in the creation box.
            Assert.Equal(((Topic)rows[0].Tag).getTopicId(), rows[0].Cells["topicId"].Value);
            Assert.Contains($"Info: Topic alpha.Print.Done.2 created with id {rows[0].Cells["topicId"].Value}", Boxes);
            Assert.Equal("Topic Count: 2", Get<Label>(window, "topiccount").Text);

            // With zeta's row selected, the topic form opens already filled from that topic.
            rows[1].Selected = true;
            Click(window, "createTopicButton");
            Assert.Equal("zeta", Get<TextBox>(Opened<TopicForm>().Last(), "facility").Text);
        }

        [Fact]
        public void EachSubscriberWindowShowsThePayloadsOfItsTopicInOrder()
        {
            var standIn = Start("Plant A");
            var window = Open();
            var address = Connect(window, standIn);
            Register(window);
            Select(window, address);
            CreateTopic(window, "other", "Print");
            Select(window, address);
            CreateTopic(window, "press", "Print");
            Select(window, address);
            Click(window, "button2");
            var rows = Get<DataGridView>(window, "topicslist").Rows;

            // After sorting, row 0 is "other" and row 1 is "press": one subscriber for other and
            // two for press.
            rows[0].Selected = true;
            Click(window, "startAsyncSubButton");
            rows[1].Selected = true;
            Click(window, "startAsyncSubButton");
            Click(window, "startAsyncSubButton");
            // The test relies on OpenForms listing the three windows in the order they opened, so
            // index 0 is other's subscriber.
            var subscribers = Opened<MessageConsumerForm>(3);
            Click(window, "sendAsyncMessageButton");
            var sender = Opened<SendMessageForm>().Single();
            foreach (var payload in new[] { "first", "second" })
            {
                Type(sender, "payload", payload);
                Click(sender, "button1");
            }

            // Each payload is logged on its own line, so after two payloads Lines ends with an
            // empty entry and its length exceeds 2.
            foreach (var subscriber in subscribers.Skip(1))
                WaitUntil(() => Get<TextBox>(subscriber, "log").Lines.Length > 2, "both payloads");
            Assert.All(subscribers.Skip(1), x => Assert.Equal(new[] { "first", "second", "" }, Get<TextBox>(x, "log").Lines));
            // The sender was opened for press, so other's subscriber must stay empty.
            Assert.Equal("", Get<TextBox>(subscribers[0], "log").Text);

            // Closing one subscriber should end its subscription, which the StandIn reports by
            // printing "closed".
            subscribers[1].Close();
            WaitUntil(() => standIn.Printed("closed"), "the end of the subscription");
        }

        [Fact]
        public void WithNoRegisteredClientSendingAndSubscribingShowTheError()
        {
            var window = Open();
            var address = Connect(window, Start("Plant A"));
            // Register is never called here, so both forms, built directly for this topic, must
            // refuse.
            var topic = new Topic("press", "Print", "Done", 1);
            new SendMessageForm(window, topic, address).Show();
            Click(Opened<SendMessageForm>().Single(), "button1");
            Assert.Equal("Error: " + SharedText.NoClientRegistered, Box("No client"));

            // Clearing the notes keeps the next Box call from matching the sender's earlier box.
            Boxes.Clear();
            new MessageConsumerForm(window, topic, address).Show();
            Assert.Equal("Error: " + SharedText.NoClientRegistered, Box("No client"));
            // After its error box, the subscriber window is expected to close itself.
            WaitUntil(() => !Application.OpenForms.OfType<MessageConsumerForm>().Any(), "the subscriber window to close");
        }
    }
}
