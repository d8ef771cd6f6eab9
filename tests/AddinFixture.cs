using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Outlook;
using OutlookMM.Data;
using Xunit;

namespace OutlookMM.Tests
{
    /// <summary>
    /// The add-in loaded as the host loads it: the Outlook stand-in with its seed data and
    /// OutlookMM.AddinModule through the Add-in Express stand-in, from fresh user data.
    /// </summary>
    public class AddinFixture
    {
        public readonly ApplicationClass Outlook = new ApplicationClass();
        public readonly AddinModule Module;

        public AddinFixture()
        {
            new DataManager(true);
            Module = (AddinModule)ADXLoader.Load(Outlook, typeof(AddinModule));
        }

        public T Field<T>(string name)
        {
            return (T)typeof(AddinModule).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Module);
        }

        public void Call(string method, params object[] args)
        {
            typeof(AddinModule).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(Module, args);
        }

        /// <summary>The window control of a ribbon control, by its caption.</summary>
        public static Control RibbonView(Control slot, string caption)
        {
            return All(slot).First(c => c.Text == caption && (c is ButtonBase || c is Label));
        }

        public static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                    yield return grandChild;
            }
        }

        /// <summary>A click on the button, shown or not.</summary>
        public static void Click(Control button)
        {
            try
            {
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { EventArgs.Empty });
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        public static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Runs the action; each modal window it opens is handed to onModal (then closed if still
        /// open) from a timer on this thread. Returns the texts of the windows, labels included.
        /// </summary>
        public static string Modal(Action action, Action<Form> onModal = null)
        {
            var texts = new System.Text.StringBuilder();
            Exception failure = null;
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                // The innermost modal window of this thread, the one whose loop is running.
                foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !f.InvokeRequired).Reverse().Take(1).ToList())
                {
                    timer.Stop();
                    texts.AppendLine(form.Text + ": " + string.Join(" ", All(form).Select(c => c.Text)) + " " + MessageText(form));
                    try
                    {
                        if (onModal != null) onModal(form);
                    }
                    catch (Exception error)
                    {
                        failure = failure ?? error;
                    }
                    Close(form);
                    timer.Start();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            if (failure != null)
                throw new Exception("In a modal window: " + failure.Message, failure);
            return texts.ToString();
        }

        private static void Close(Form form)
        {
            if (form.IsDisposed || !form.Visible) return;
            if (form.InvokeRequired) form.BeginInvoke((Action)form.Close);
            else form.Close();
        }

        /// <summary>Waits for a message box that another thread shows, closes it and returns its text.</summary>
        public static string Box()
        {
            Form box = null;
            WaitFor(() => (box = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && f.InvokeRequired)) != null);
            string text = box.Text + ": " + MessageText(box);
            Close(box);
            WaitFor(() => !box.Visible || box.IsDisposed);
            return text;
        }

        /// <summary>
        /// The service's log line of a send, once it is there. Then the message box of the
        /// add-in's SendComplete handler, which stops at Dispatcher.BeginInvoke (Mono does not
        /// implement it) and so reaches the user through SendingManager.Exceptions.
        /// </summary>
        public static string Sent(string part)
        {
            Func<string> line = () => System.IO.File.Exists(ServiceClientTests.SendLog)
                ? System.IO.File.ReadAllLines(ServiceClientTests.SendLog).LastOrDefault(l => l.Contains(part)) : null;
            WaitFor(() => line() != null);
            Assert.Contains("not implemented", Box());
            return line();
        }

        /// <summary>Logs the add-in in (the account manager works off this thread) and refreshes the ribbon.</summary>
        public Exception LogIn(string user, int customer, string password)
        {
            Exception error = null;
            EventHandler<OutlookMM.Accounts.ExceptionEventArgs> handler = (s, e) => error = e.Exception;
            Module.AccountManager.LoginError += handler;
            Module.AccountManager.LogIn(user, customer, password);
            WaitFor(() => !Module.AccountManager.IsInLoginProcess);
            Module.AccountManager.LoginError -= handler;
            Call("RefreshRibbonControls");
            return error;
        }

        /// <summary>
        /// Logs out. The add-in's Logout handler stops at Dispatcher.Invoke(Action), which Mono
        /// lacks, after the account manager has logged out.
        /// </summary>
        public void LogOut()
        {
            try
            {
                Module.AccountManager.LogOut();
            }
            catch (MissingMethodException)
            {
            }
        }

        private static string MessageText(Form form)
        {
            FieldInfo field = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return field == null ? "" : (string)field.GetValue(form);
        }

        public static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 300 && !condition(); i++)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.True(condition());
        }
    }

    [CollectionDefinition("Addin")]
    public class AddinCollection : ICollectionFixture<AddinFixture>
    {
    }
}
