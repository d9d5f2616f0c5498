/*
 * Provides a base for xUnit tests that drive WinForms windows on the test's own thread, along with
 * a StandIn helper that runs eFlowServer.exe under mono. A WinForms timer ticks every 50 ms, but
 * only while the thread pumps messages, as WaitUntil and Open do; on each tick it notes every open
 * message box in Boxes and answers it Yes. The helpers reach private controls and handlers by
 * reflection. Parallel runs are disabled because every test shares Application.OpenForms. Dispose
 * stops the timer, closes the windows and kills each StandIn process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using com.efi.eflow.netclient.data;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace eFlowExample.Tests
{
    /// <summary>
    /// A test of the program's windows on the test's thread: each message box, of any thread, is
    /// noted as "caption: text" and answered Yes; the stand-ins that a test starts end with it.
    /// </summary>
    public abstract class UiTest : IDisposable
    {
        /// <summary>
        /// Each note has the form "caption: text" and keeps the order in which boxes were seen;
        /// adding a note and searching the notes both lock on the list.
        /// </summary>
        protected readonly List<string> Boxes = new List<string>();
        /// <summary>
        /// Remembers boxes already noted, so a box that is still open on a later tick is not noted
        /// twice.
        /// </summary>
        private readonly HashSet<Form> answered = new HashSet<Form>();
        private readonly List<StandIn> standIns = new List<StandIn>();
        private readonly System.Windows.Forms.Timer boxAnswerer = new System.Windows.Forms.Timer { Interval = 50 };

        protected UiTest()
        {
            boxAnswerer.Tick += (s, e) => AnswerBoxes();
            boxAnswerer.Start();
        }

        private void AnswerBoxes()
        {
            try
            {
                // Boxes are found by the type name MessageBoxForm, and their text comes from the
                // private field msgbox_text; ToList copies OpenForms first, because answering a
                // box closes it and changes the collection.
                foreach (var box in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm").ToList())
                {
                    if (!answered.Add(box))
                        continue;
                    lock (Boxes)
                        Boxes.Add(box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    // Setting DialogResult on a modal form closes it and returns that result from
                    // the ShowDialog call that opened it.
                    box.DialogResult = DialogResult.Yes;
                }
            }
            catch (InvalidOperationException)
            {
                // Another thread opened or closed a form meanwhile; the next tick looks again.
            }
        }

        /// <summary>
        /// Port 0 makes StandIn pick a free port; the instance is kept so that Dispose can end its
        /// process.
        /// </summary>
        protected StandIn Start(string name, int port = 0)
        {
            var standIn = new StandIn(name, port);
            standIns.Add(standIn);
            return standIn;
        }

        protected static HomeWindow Open()
        {
            var window = new HomeWindow();
            window.Show();
            Application.DoEvents();
            return window;
        }

        /// <summary>
        /// Polls every 20 ms and pumps events between checks so that timers and posted work run;
        /// after the deadline, 20 s by default, it throws and lists the names of the open forms.
        /// </summary>
        protected static void WaitUntil(Func<bool> condition, string what, int seconds = 20)
        {
            var deadline = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.UtcNow > deadline)
                    throw new TimeoutException($"Waited in vain for {what}; open: {string.Join(", ", Application.OpenForms.Cast<Form>().Select(x => x.Name))}");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// The first box noted whose "caption: text" holds the text.
        /// </summary>
        protected string Box(string text)
        {
            Func<string> find = () => { lock (Boxes) return Boxes.FirstOrDefault(x => x.Contains(text)); };
            // Waits, pumping events, until a matching note exists, then searches again to return
            // it.
            WaitUntil(() => find() != null, "a box with " + text);
            return find();
        }

        protected static T Get<T>(object owner, string field)
        {
            // Reads a private instance field by its name; if the name is wrong, GetField returns
            // null and the next call throws a NullReferenceException.
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        protected static object Call(object owner, string method, params object[] args)
        {
            // Invokes a private instance method by its name, such as an event handler, and returns
            // its result.
            return owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        protected static void Click(object owner, string button)
        {
            Get<Button>(owner, button).PerformClick();
        }

        protected static void Type(object owner, string textBox, string text)
        {
            Get<TextBox>(owner, textBox).Text = text;
        }

        protected static List<T> Opened<T>(int count = 1) where T : Form
        {
            // Waits until at least count forms of type T are open, then returns all of them in
            // OpenForms order, which can be more than count.
            WaitUntil(() => Application.OpenForms.OfType<T>().Count() >= count, typeof(T).Name);
            return Application.OpenForms.OfType<T>().ToList();
        }

        /// <summary>
        /// "eFlowClient Connect" to the stand-in; the instance that the window then selects.
        /// </summary>
        protected static eFlowAddress Connect(HomeWindow window, StandIn standIn)
        {
            Type(window, "eflowhost", "localhost");
            Type(window, "eflowport", standIn.Port.ToString());
            Click(window, "eFlowClientConnectButton");
            // The window is expected to set its private selectedAddress when it connects.
            return Get<eFlowAddress>(window, "selectedAddress");
        }

        /// <summary>
        /// Clicks the instance's row. Under Mono a modal box disables the other windows, and with
        /// them the instance panel, as a user's click on the row enables it again.
        /// </summary>
        protected static void Select(HomeWindow window, eFlowAddress address)
        {
            var list = Get<ListView>(window, "eflowlist");
            // Matches the row whose Tag is this same address object, compared by reference, and
            // Single throws unless exactly one row matches; the click handler is then called
            // directly with a left click at position 0,0.
            list.Items.Cast<ListViewItem>().Single(x => x.Tag == address).Focused = true;
            Call(window, "eflowlist_Click", list, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        }

        /// <summary>
        /// "Register new Client" for the selected instance; the text that the form shows.
        /// </summary>
        protected static string Register(HomeWindow window, string id = "tester")
        {
            Click(window, "register");
            var form = Opened<RegisterClientForm>().Last();
            Type(form, "cliid", id);
            Type(form, "cliname", "Tester");
            Click(form, "button1");
            form.Close();
            return Get<TextBox>(form, "cliguid").Text;
        }

        public void Dispose()
        {
            boxAnswerer.Dispose();
            // Closes only the forms that belong to this thread.
            foreach (var form in Application.OpenForms.Cast<Form>().Where(x => !x.InvokeRequired).ToList())
                form.Close();
            standIns.ForEach(x => x.Dispose());
            // Unsets EFLOW_DISCOVERY so the next test starts without it.
            Environment.SetEnvironmentVariable("EFLOW_DISCOVERY", null);
        }
    }

    /// <summary>
    /// An instance stand-in started on a port (0: a free one), with the lines that it prints.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        private readonly Process process;
        /// <summary>
        /// Standard-output lines are appended from the output event's thread and read under the
        /// same lock.
        /// </summary>
        private readonly List<string> lines = new List<string>();

        public StandIn(string name, int port)
        {
            Port = port;
            // For port 0, binding a loopback listener to port 0 gets a free port from the OS; the
            // listener is then stopped so the server can take that port.
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                Port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "eFlowServer.exe");
            // Runs the executable from the test output folder under mono, passing the port and the
            // quoted name; stdout is redirected so its lines can be collected.
            process = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {Port} \"{name}\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // A null Data marks the end of the stream, so it is not stored.
            process.OutputDataReceived += (s, e) => { lock (lines) if (e.Data != null) lines.Add(e.Data); };
            process.BeginOutputReadLine();
            var deadline = DateTime.UtcNow.AddSeconds(20);
            // Waits up to 20 s for a line containing "eFlow instance" and stops early if the
            // process exits; if that line never came, the constructor throws.
            while (!Printed("eFlow instance") && !process.HasExited && DateTime.UtcNow < deadline)
                Thread.Sleep(20);
            if (!Printed("eFlow instance"))
                throw new InvalidOperationException($"The stand-in did not start on port {Port}");
        }

        public int Port { get; }

        /// <summary>
        /// Counts the lines that contain the text; for example, Printed("closed", 2) is true only
        /// once two such lines exist.
        /// </summary>
        public bool Printed(string text, int times = 1)
        {
            lock (lines)
                return lines.Count(x => x.Contains(text)) >= times;
        }

        public void Dispose()
        {
            // Kills a process that is still running, then waits up to 5 s for it to exit.
            if (!process.HasExited)
                process.Kill();
            process.WaitForExit(5000);
        }
    }
}
