/*
 * Tests the startup window and how the run window leads back to it or ends the program. The
 * startup tests check the intro text and the flight-count check that enables Run. The App tests
 * press Quit, F2, Exit and the close box. Tests reach controls and handlers by name through App's
 * helpers, and check shared state through static Global and Common fields.
 */
using System;
using System.IO;
using System.Windows.Forms;
using MyNamespace;
using Xunit;

namespace FlyAKiteTests
{
    public class StartTests
    {
        [Fact]
        public void StartupWindowShowsAssemblyAttributesAndFeatures()
        {
            // A Global is built before any form, and the assertions read its static members such
            // as pName.
            new Global();
            using (StartupForm startup = new StartupForm())
            {
                // The intro box is looked up by its control name, so renaming the control in the
                // form breaks this test.
                string intro = App.Get<RichTextBox>(startup, "richTextIntro").Text;
                Assert.Equal("FlyAKite - Startup", startup.Text);
                Assert.Equal("FlyAKite", Global.pName);
                Assert.Contains("   FlyAKite - kite line shape and wind factor calculator\n", intro);
                Assert.Contains("   Wind factors of kite flights from line length, tension and angles\n", intro);
                Assert.Contains("   C# Version 1.0.0.0\n", intro);
                Assert.Contains("   Copyright (C) 2026 FlyAKite developers\n", intro);
                Assert.Contains("   Runge-Kutta integration of the kite line, secant root search\n", intro);
                Assert.Contains("Computes wind factors for flight data file", intro);
            }
        }

        [Fact]
        public void MaxFlightsBoxEnablesRunOnlyForOneToHundredThousand()
        {
            new Global();
            using (StartupForm startup = new StartupForm())
            {
                startup.Show();
                TextBox box = App.Get<TextBox>(startup, "textBoxMaxFlights");
                Button run = App.Get<Button>(startup, "buttonRun");
                // The default is 1000; the cases below probe the bounds: 0 and 100001 disable Run,
                // 100000 enables it, and non-numeric text disables it.
                Assert.Equal("1000", box.Text);
                Assert.True(run.Enabled);
                box.Text = "0";
                Assert.False(run.Enabled);
                box.Text = "100000";
                Assert.True(run.Enabled);
                box.Text = "100001";
                Assert.False(run.Enabled);
                box.Text = "many";
                Assert.False(run.Enabled);
                // Padded input is trimmed when set, so "  500 " reads back as "500" and counts as
                // valid.
                box.Text = "  500 ";
                Assert.Equal("500", box.Text);
                Assert.True(run.Enabled);
                // The Default button restores 1000 and re-enables Run.
                App.Click(startup, "buttonDefault");
                Assert.Equal("1000", box.Text);
                Assert.True(run.Enabled);
            }
        }

        [Fact]
        public void ExitAndEscapeEndTheStartupWindow()
        {
            new Global();
            StartupForm startup = new StartupForm();
            startup.Show();
            App.Click(startup, "buttonExit");
            Assert.True(startup.IsDisposed);

            startup = new StartupForm();
            startup.Show();
            // Escape reaching the Run button's KeyDown handler closes the window like Exit does.
            App.Call(startup, "buttonRun_KeyDown", startup, new KeyEventArgs(Keys.Escape));
            Assert.True(startup.IsDisposed);
        }

        [Fact]
        public void QuitReturnsToStartupAndExitEndsTheProgramClosingTheLog()
        {
            using (App app = new App())
            {
                App.Click(app.Run, "buttonQuit");
                Assert.False(Global.runFormUp);
                Assert.True(app.Startup.Visible);

                App.Click(app.Startup, "buttonRun");
                // Each Run click yields a new RunForm published in Global.objRunForm, so app.Run
                // is repointed before keys are sent.
                RunForm second = Global.objRunForm;
                Assert.NotSame(app.Run, second);
                Assert.True(second.Visible);
                app.Run = second;
                // F2 acts like Quit, clearing runFormUp and showing the startup window again.
                app.Key(Keys.F2);
                Assert.False(Global.runFormUp);
                Assert.True(app.Startup.Visible);

                App.Click(app.Startup, "buttonRun");
                app.Run = Global.objRunForm;
                // The log is deleted first so the text read afterwards comes only from this run.
                File.Delete("Log.txt");
                app.Key(Keys.F9);
                App.Call(app.Run, "menuItemExit_Click", app.Run, EventArgs.Empty);
                Assert.False(Common.logg);
                Assert.Contains("Log file Log.txt Closed", File.ReadAllText("Log.txt"));
                Assert.True(app.Run.IsDisposed);
                Assert.True(app.Startup.IsDisposed);
            }
        }

        [Fact]
        public void CloseBoxEndsTheProgram()
        {
            using (App app = new App())
            {
                // The close box ends the whole program, so the startup form is disposed too.
                app.Run.Close();
                Assert.False(Global.runFormUp);
                Assert.True(app.Startup.IsDisposed);
            }
        }
    }
}
