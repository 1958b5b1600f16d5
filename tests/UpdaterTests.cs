/*
 * Runs the updater end to end against a local copy of a stub server. The constructor copies the
 * stub files into a "server" folder under a random temp folder. It then rewrites update.xml so
 * that the server address points at that folder, makes a fresh "app" folder the current directory,
 * and resets UpdateManager's static state. Dispose undoes this. Each test drives the real window
 * through RunUpdater, which calls UpdateManager.Initialize on an STA thread and hands the open
 * form to a callback. Because tests share the process-wide current directory and UpdateManager's
 * statics, parallel test runs are disabled at the assembly level.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Updater.Tests
{
    // server: a copy of stubs/server; app: the current directory that it installs into.
    public class UpdaterTests : IDisposable
    {
        /// <summary>
        /// The current directory is process-wide, so it is saved here for Dispose to restore.
        /// </summary>
        private readonly string previousDirectory = Environment.CurrentDirectory;
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own random folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string server;
        private readonly string address;

        public UpdaterTests()
        {
            server = Directory.CreateDirectory(Path.Combine(folder, "server")).FullName;
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "server")))
            {
                File.Copy(file, Path.Combine(server, Path.GetFileName(file)));
            }
            address = Path.Combine(server, "update.xml");
            // Every occurrence of the address prefix in update.xml becomes the local server path,
            // so downloads read the copied files instead of a network host.
            Rewrite("http://127.0.0.1:8000", server);
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(folder, "app")).FullName;
            // These statics survive from earlier tests; the error test relies on AvailableUpdates
            // starting as null.
            UpdateManager.AvailableUpdates = null;
            UpdateManager.StartupArgument = "";
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = previousDirectory;
            // The recursive delete removes both the server copy and the app folder.
            Directory.Delete(folder, true);
        }

        [Fact]
        public void UpdateInstallsTheNewFilesAndASecondRunOffersNothing()
        {
            // An existing file with old content makes the update prove that it overwrites files.
            Directory.CreateDirectory("docs");
            File.WriteAllText("docs/readme.txt", "old");

            RunUpdater(address, form =>
            {
                Control list = Find(form, "fileListPanel");
                Assert.Equal(2, list.Controls.Count);
                // settings.ini is installed (checked below) but must not appear in the offered
                // list.
                Assert.DoesNotContain(list.Controls.Cast<Control>(), item => item.Text.Contains("settings.ini"));
                Assert.NotNull(((Label)Find(form, "titleLabel")).Image);
                ((Button)Find(form, "updateButton")).PerformClick();
                // An empty ErrorMessage is what marks the click as successful.
                Assert.Equal("", UpdateManager.ErrorMessage);
                Assert.Equal(UpdateManager.StatusMessage, Find(form, "statusLabel").Text);
                Assert.True(Find(form, "closeButton").Visible);
            });

            Assert.Equal(File.ReadAllText(Path.Combine(server, "notes.txt")), File.ReadAllText("notes.txt"));
            Assert.NotEqual("old", File.ReadAllText("docs/readme.txt"));
            Assert.True(File.Exists("docs/guide/start.txt") && File.Exists("settings.ini"));

            // Once everything is installed, a second run offers nothing: the button is disabled
            // and AvailableUpdates is empty rather than null.
            RunUpdater(address, form => Assert.False(Find(form, "updateButton").Enabled));
            Assert.Empty(UpdateManager.AvailableUpdates);

            // A changed version and a missing file are each offered again.
            File.Delete("settings.ini");
            // The version text in update.xml is edited, so the entry carrying "1.1" no longer
            // matches the installed version.
            Rewrite("Version=\"1.1\"", "Version=\"1.2\"");
            RunUpdater(address, form => { });
            Assert.Equal(new[] { "notes.txt", "settings.ini" }, UpdateManager.AvailableUpdates.Select(file => file.Name));
        }

        [Fact]
        public void ErrorsShowInTheWindowAndRecordNothing()
        {
            // The description file is absent, so the error is shown in the status label and
            // nothing is recorded.
            RunUpdater(Path.Combine(server, "missing.xml"), form =>
            {
                Assert.NotEqual("", Find(form, "statusLabel").Text);
                Assert.False(Find(form, "updateButton").Enabled);
            });
            Assert.Null(UpdateManager.AvailableUpdates);

            // Removing a file from the server makes the download fail after the click.
            File.Delete(Path.Combine(server, "notes.txt"));
            RunUpdater(address, form =>
            {
                ((Button)Find(form, "updateButton")).PerformClick();
                Assert.NotEqual("", Find(form, "statusLabel").Text);
                Assert.Equal(UpdateManager.ErrorMessage, Find(form, "statusLabel").Text);
            });
            // update.xml is not written into the app folder when the update fails.
            Assert.False(File.Exists("update.xml"));
        }

        [Fact]
        public void CancelClosesTheWindowAndStartsTheProgramAgain()
        {
            // When run, the script creates a "started" marker file. It needs sh and chmod on the
            // machine.
            File.WriteAllText("program.sh", "#!/bin/sh\ntouch started\n");
            Process.Start("chmod", "+x program.sh").WaitForExit();
            UpdateManager.StartupArgument = Path.GetFullPath("program.sh");
            RunUpdater(address, form =>
            {
                ((Button)Find(form, "cancelButton")).PerformClick();
                Assert.False(form.Visible);
            });
            // The program is started without waiting, so the test polls for up to 10 seconds for
            // the marker.
            Assert.True(SpinWait.SpinUntil(() => File.Exists("started"), 10000));
        }

        [Fact]
        public void LauncherWithOneArgumentEndsAtOnce()
        {
            // Main is non-public and static, so it is reached through reflection in
            // UpdateManager's assembly.
            typeof(UpdateManager).Assembly.GetType("Launcher.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { new[] { "program" } });
            Assert.Equal("", UpdateManager.StartupArgument);
        }

        private void Rewrite(string text, string replacement)
        {
            // Edits update.xml in place as plain text.
            File.WriteAllText(address, File.ReadAllText(address).Replace(text, replacement));
        }

        private static Control Find(Form form, string name)
        {
            // Single throws if the name is missing or matches more than one control.
            return form.Controls.Find(name, true).Single();
        }

        // Initialize on an STA thread; once the window is idle, drive gets it, then it is closed.
        private static void RunUpdater(string address, Action<Form> drive)
        {
            // Assertions fail on the UI thread, so the exception is captured here and checked
            // after Join.
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                EventHandler onIdle = null;
                onIdle = (sender, e) =>
                {
                    // Idle fires again and again; unsubscribing first makes the callback run only
                    // once.
                    Application.Idle -= onIdle;
                    // This assumes the updater window is the first open form.
                    Form form = Application.OpenForms[0];
                    try
                    {
                        drive(form);
                    }
                    catch (Exception ex)
                    {
                        failure = ex;
                    }
                    // Closing the form lets Initialize return and the thread finish; without this,
                    // Join times out.
                    form.Close();
                };
                // The handler is subscribed before the call because Initialize does not return
                // until the window closes.
                Application.Idle += onIdle;
                UpdateManager.Initialize(address);
            });
            // Windows Forms needs a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(1)), "the window was not closed");
            Assert.Null(failure);
        }
    }
}
