/*
 * Gives all tests one STA thread running a message loop, created once by the static constructor,
 * onto which Run marshals each test body after reloading the seed database with the mariadb
 * client. A 50 ms timer on that thread answers modal message boxes by reflection, recording their
 * text in Messages and taking answers from a queue. The same timer hands other modal forms to
 * queued actions. Test parallelization is off because every test shares these static queues, the
 * loop thread and one database.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TRIAL.WELLATRA.OrderPurchase;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs the tests on one UI thread with a message loop, answers the modal message boxes (and
    /// acts on other modal dialogs) from a timer, and reaches the form's controls and handlers.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// Field initializers run before the static constructor body, so Root is already set when
        /// the working directory is changed to Root/bin.
        /// </summary>
        public static readonly string Root = FindRoot();
        /// <summary>
        /// A control whose handle belongs to the loop thread; Invoke on it runs a delegate on that
        /// thread.
        /// </summary>
        private static readonly Control marshal;
        private static readonly Queue<DialogResult> answers = new Queue<DialogResult>();
        private static readonly Queue<Action<Form>> dialogActions = new Queue<Action<Form>>();
        public static readonly List<string> Messages = new List<string>();

        static Ui()
        {
            Directory.SetCurrentDirectory(Path.Combine(Root, "bin"));
            // The constructor waits on this event until the control and timer exist on the new
            // thread, so marshal is never read as null.
            ManualResetEvent ready = new ManualResetEvent(false);
            Control created = null;
            Thread thread = new Thread(() =>
            {
                created = new Control();
                created.CreateControl();
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => Answer();
                timer.Start();
                ready.Set();
                // Application.Run returns when its context ends; the loop restarts it so the
                // thread keeps pumping messages, and as a background thread it does not keep the
                // process alive.
                while (true)
                    Application.Run(new ApplicationContext());
            });
            thread.IsBackground = true;
            // WinForms controls and modal dialogs need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            marshal = created;
        }

        private static string FindRoot()
        {
            string dir = Path.GetDirectoryName(typeof(Ui).Assembly.Location);
            // Walks up from the test assembly's folder to the first ancestor holding a Script
            // folder; if none exists, GetDirectoryName ends at null and Path.Combine throws.
            while (!Directory.Exists(Path.Combine(dir, "Script")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        /// <summary>Runs SQL on the database with the mariadb client; returns its rows, tab-separated.</summary>
        public static string Sql(string sql)
        {
            // -N drops the column-name header, so the output holds only data rows; dbo is the
            // database used.
            ProcessStartInfo start = new ProcessStartInfo("mariadb", "--default-character-set=utf8mb4 -N dbo")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            using (Process client = Process.Start(start))
            {
                client.StandardInput.Write(sql);
                // Closing standard input ends the client's input so it runs the statements and
                // exits; output is read fully before WaitForExit so a large result cannot stall
                // the client.
                client.StandardInput.Close();
                string output = client.StandardOutput.ReadToEnd();
                client.WaitForExit();
                // A failing statement fails the test through the nonzero exit code.
                Assert.Equal(0, client.ExitCode);
                return output.Trim();
            }
        }

        /// <summary>Puts the database back to the seed, then runs the body on the UI thread.</summary>
        public static void Run(Action body)
        {
            // Reseeding runs on the calling thread before any UI work, so every test starts from
            // the same data.
            Sql(File.ReadAllText(Path.Combine(Root, "db", "seed.sql")));
            Exception failure = null;
            marshal.Invoke((Action)(() =>
            {
                answers.Clear();
                dialogActions.Clear();
                Messages.Clear();
                // Exceptions, failed assertions included, are caught on the UI thread so the loop
                // keeps running, and are rethrown on the test thread only after the forms are
                // disposed.
                try { body(); }
                catch (Exception e) { failure = e; }
                // Copied to a list first, because disposing a form changes OpenForms during the
                // enumeration.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    form.Dispose();
            }));
            if (failure != null)
                throw new Exception(failure.Message, failure);
        }

        /// <summary>The answers, in order, to the next message boxes; any other gets its first button.</summary>
        public static void Answers(params DialogResult[] results)
        {
            foreach (DialogResult result in results)
                answers.Enqueue(result);
        }

        /// <summary>What to do with the next modal dialog that is not a message box.</summary>
        public static void OnDialog(Action<Form> action)
        {
            dialogActions.Enqueue(action);
        }

        private static void Answer()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                // Only visible modal forms not yet handled; the "seen" tag stops a form from being
                // handled again on a later tick while it closes.
                if (!form.Visible || !form.Modal || form.Tag as string == "seen")
                    continue;
                form.Tag = "seen";
                if (form.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                    string buttons = form.GetType().GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form).ToString();
                    // Without a queued answer, a box whose buttons begin with "Yes" gets Yes and
                    // any other gets OK.
                    DialogResult answer = answers.Count > 0 ? answers.Dequeue() : buttons.StartsWith("Yes") ? DialogResult.Yes : DialogResult.OK;
                    // An answer the box has no button for is still clicked, but is noted in
                    // Messages so assertions on Messages fail.
                    if (!buttons.Contains(answer.ToString()))
                        Messages.Add("(no " + answer + " button)");
                    // The handler is named from the answer, so OK calls "OkClick" and No calls
                    // "NoClick".
                    string handler = (answer == DialogResult.OK ? "Ok" : answer.ToString()) + "Click";
                    form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                }
                else if (dialogActions.Count > 0)
                {
                    Action<Form> action = dialogActions.Dequeue();
                    // BeginInvoke runs the action after this tick returns, so an action that opens
                    // another modal loop does not block the timer handler.
                    form.BeginInvoke((Action)(() => action(form)));
                }
            }
        }

        /// <summary>The screen as Main makes it, shown.</summary>
        public static frmDepositOrderSchedule Open()
        {
            frmDepositOrderSchedule form = new frmDepositOrderSchedule("admin");
            form.Show();
            // Processes the messages queued by Show before the test starts touching controls.
            Application.DoEvents();
            return form;
        }

        public static T Get<T>(object owner, string name)
        {
            // Reads a private instance field by name; a wrong name makes GetField return null and
            // the call throws.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(owner, args);
        }

        /// <summary>Raises a control's event the way the control itself does (OnLeave, OnValidated, ...).</summary>
        public static void Raise(Control control, string onEvent, EventArgs args = null)
        {
            // The On method must take exactly the runtime type of the arguments, such as
            // KeyPressEventArgs for OnKeyPress; with no arguments the EventArgs overload runs with
            // EventArgs.Empty.
            MethodInfo method = typeof(Control).GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { args == null ? typeof(EventArgs) : args.GetType() }, null);
            method.Invoke(control, new object[] { args ?? EventArgs.Empty });
        }

        /// <summary>A mouse click (down, then up) at a point of a control.</summary>
        public static void Click(Control control, int x, int y)
        {
            // One left-button click; the same arguments serve for both the down and the up event.
            MouseEventArgs args = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
            Raise(control, "OnMouseDown", args);
            Raise(control, "OnMouseUp", args);
        }
    }
}
