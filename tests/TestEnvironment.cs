using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MiveDor.Converter.App;
using MiveDor.Converter.Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MiveDor.Tests
{
    /// <summary>
    /// The code keeps its settings and logs under relative folders such as "C:\Skyline", so the tests
    /// run in the working folder test.sh gives them ($TEST_FOLDER: run/test, where the Neevia install step ran).
    /// </summary>
    public static class TestEnvironment
    {
        public static readonly string Folder = Environment.GetEnvironmentVariable("TEST_FOLDER") ?? Directory.GetCurrentDirectory();
        public static readonly string SqlInstance = "127.0.0.1," + (Environment.GetEnvironmentVariable("SQLSTUB_PORT") ?? "14330");
        public static readonly string SqlPassword = Environment.GetEnvironmentVariable("SQLSTUB_PASSWORD") ?? "Admin123";

        public static void Enter()
        {
            Directory.SetCurrentDirectory(Folder);
        }

        /// <summary>Enters the folder and drops a SkylineConverter left by a test that failed before its clean-up.</summary>
        public static void EnterWithoutSkylineConverter()
        {
            Enter();
            string master = "Data Source=" + SqlInstance + ";Initial Catalog=master;User ID=sa;Password=" + SqlPassword;
            SqlConnection.ClearAllPools();
            if (DatabaseHelper.CheckDatabaseExists(new SqlConnection(master), "SkylineConverter") == DbOperation.Success)
                DatabaseHelper.DeleteSkylineConverterDatabase(master, out _);
        }
    }

    /// <summary>
    /// Drives the program's form as a user would: on a thread of its own, answering each message box
    /// as it opens and keeping its text.
    /// </summary>
    public class FormDriver
    {
        public readonly List<string> Messages = new List<string>();
        public readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
        public FormConverter Form;
        /// <summary>Called with each modal dialog before it is answered, e.g. to press a dialog's own button.</summary>
        public Action<Form> OnDialog;

        public static FormDriver Run(Action<FormDriver> test)
        {
            TestEnvironment.Enter();
            var driver = new FormDriver();
            Exception failure = null;
            var thread = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => driver.CloseDialogs();
                timer.Start();
                try
                {
                    driver.Form = new FormConverter();
                    driver.Form.Show();
                    // Mono's own WinForms context posts to the first thread that made a control in the
                    // process; this one brings a BackgroundWorker's completion back to this thread.
                    SynchronizationContext.SetSynchronizationContext(new FormContext(driver.Form));
                    Application.DoEvents();
                    test(driver);
                }
                catch (Exception ex) { failure = ex; }
                finally
                {
                    timer.Dispose();
                    // The connect starts timers that would go on polling after the test.
                    if (driver.Form != null)
                    {
                        driver.Get<System.Timers.Timer>("_timer")?.Stop();
                        driver.Get<System.Timers.Timer>("_timerWatchdog")?.Stop();
                        driver.Form.Dispose();
                    }
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null) throw new Exception(failure.Message, failure);
            return driver;
        }

        sealed class FormContext : SynchronizationContext
        {
            readonly Control control;
            public FormContext(Control control) { this.control = control; }
            public override void Post(SendOrPostCallback d, object state) => control.BeginInvoke(d, state);
        }

        private void CloseDialogs()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                OnDialog?.Invoke(f);
                Messages.Add(f.Text + ": " + string.Join(" ", f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                    .Where(field => field.FieldType == typeof(string)).Select(field => field.GetValue(f))));
                f.DialogResult = Answers.Count > 0 ? Answers.Dequeue() : DialogResult.OK;
            }
        }

        /// <summary>Waits, with the form's messages running, until the condition holds.</summary>
        public void WaitFor(Func<bool> condition, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(condition(), "timed out");
        }

        public T Get<T>(string name) => (T)Member(name).GetValue(Form);

        public void Set(string name, object value) => Member(name).SetValue(Form, value);

        /// <summary>Runs an event handler of the form as its control would.</summary>
        public void Click(string handler)
        {
            MethodInfo method = typeof(FormConverter).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
            Type argsType = method.GetParameters()[1].ParameterType;
            method.Invoke(Form, new[] { null, argsType.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(argsType) : null });
            Application.DoEvents();
        }

        private static FieldInfo Member(string name) =>
            typeof(FormConverter).GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
    }
}
