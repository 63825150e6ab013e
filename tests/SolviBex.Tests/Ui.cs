using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SolviBex.Tests
{
    /// <summary>
    /// Starts the print-service stand-in for the tests, unless one already listens, and stops it
    /// after them.
    /// </summary>
    public sealed class PrintService : IDisposable
    {
        readonly Process process;

        public PrintService()
        {
            try
            {
                using (new TcpClient("127.0.0.1", 443)) { return; }
            }
            catch (SocketException) { }
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "print_service.py")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            process = Process.Start(new ProcessStartInfo("python3", Path.Combine(dir, "stubs", "print_service.py")) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            process.StandardOutput.ReadLine();
            // Its log of requests is read and dropped, so that it never waits on a full pipe.
            process.BeginErrorReadLine();
        }

        public void Dispose()
        {
            process?.Kill();
        }
    }

    [CollectionDefinition("Dialogs")]
    public class Dialogs : ICollectionFixture<PrintService>
    {
    }

    /// <summary>
    /// Runs the dialogs as the program does: on an STA thread whose messages are pumped, in a
    /// fresh working directory, where the program's settings.cfg and log lie under Mono.
    /// </summary>
    static class Ui
    {
        // Mono posts every WindowsFormsSynchronizationContext's work to the thread that made the
        // first one, so all the tests run on one thread.
        static readonly BlockingCollection<Action> work = StartUiThread();

        static BlockingCollection<Action> StartUiThread()
        {
            BlockingCollection<Action> queue = new BlockingCollection<Action>();
            Thread thread = new Thread(() =>
            {
                foreach (Action action in queue.GetConsumingEnumerable())
                {
                    action();
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return queue;
        }

        public static void Run(string settings, Func<Task> body)
        {
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            File.WriteAllText(@"C:\SolviBex\PrintDriver\settings.cfg", settings);
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            work.Add(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                Task task = body();
                // A test that ends, or hangs, inside a dialog's modal loop closes the dialogs to
                // get out.
                bool timedOut = false;
                Stopwatch clock = Stopwatch.StartNew();
                System.Windows.Forms.Timer watchdog = new System.Windows.Forms.Timer { Interval = 200 };
                watchdog.Tick += (sender, e) =>
                {
                    timedOut = !task.IsCompleted && clock.Elapsed.TotalSeconds > 60;
                    if (task.IsCompleted || timedOut)
                    {
                        Application.OpenForms.Cast<Form>().ToList().ForEach(f => f.Close());
                    }
                };
                watchdog.Start();
                while (!task.IsCompleted && !timedOut)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                watchdog.Dispose();
                error = timedOut ? new TimeoutException("The dialogs did not finish.") : task.Exception?.InnerException;
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    form.Dispose();
                }
                done.Set();
            });
            done.Wait();
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        public static void Run(string settings, Action body)
        {
            Run(settings, () =>
            {
                body();
                return Task.CompletedTask;
            });
        }

        public static string Settings(string deviceID, string integration = "WINLOGIN")
        {
            return "address=region1.printservice.example\nport=\nusehttps=true\ndeviceID=" + deviceID + "\nintegration=" + integration + "\n";
        }

        /// <summary>The first form shown that matches, once it is on screen.</summary>
        public static Task<Form> WhenShown(Func<Form, bool> match)
        {
            TaskCompletionSource<Form> shown = new TaskCompletionSource<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form != null)
                {
                    timer.Dispose();
                    shown.SetResult(form);
                }
            };
            timer.Start();
            return shown.Task;
        }

        /// <summary>Closes the next message box with this caption and gives its text.</summary>
        public static async Task<string> Dismiss(string caption)
        {
            Form box = await WhenShown(f => f.Text == caption);
            string text = box.Controls.OfType<Label>().Single().Text;
            box.Close();
            return text;
        }

        public static async Task Until(Func<bool> condition)
        {
            for (int i = 0; !condition(); i++)
            {
                Assert.True(i < 400, "timed out");
                await Task.Delay(50);
            }
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Raises a control's event as a click or a key would (OnClick, OnKeyUp, ...).</summary>
        public static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }
    }
}
