/*
 * Drives the configuration window that F6 opens from the run window: text boxes that edit
 * parameters and flight values, range checks that switch each box's Change It button on or off,
 * the line Prev, Next, Insert, Delete and Clear buttons, the data and log file names, and the
 * folder and file dialogs. Every test builds an App, which starts the program through its startup
 * form and closes every form on Dispose. The tests share static state in FlyAKite.Param,
 * FlyAKite.Data and Common, which is why App turns off parallel test runs. Enter stands for typing
 * a value and pressing Enter in one box.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MyNamespace;
using Xunit;

namespace FlyAKiteTests
{
    public class ConfigTests
    {
        /// <summary>
        /// Sets the box text and then calls the private handler named box plus "_KeyDown" with an
        /// Enter key, so the form commits the value as a real key press would. App.Call throws if
        /// there is no handler of that name with two parameters.
        /// </summary>
        static void Enter(ConfigForm config, string box, string text)
        {
            TextBox t = App.Get<TextBox>(config, box);
            t.Text = text;
            App.Call(config, box + "_KeyDown", t, new KeyEventArgs(Keys.Enter));
        }

        [Fact]
        public void ConfigWindowEditsParametersAndRefreshesItsLabels()
        {
            using (App app = new App())
            {
                // Open presses F6 and returns the last ConfigForm in Application.OpenForms, which
                // is the window just shown.
                ConfigForm config = app.Open<ConfigForm>(Keys.F6);
                Assert.Equal("FlyAKite - Configuration/Edit", config.Text);
                // A fresh App holds only the nominal flight, so H starts at 600 and there is one
                // line.
                Assert.Equal("H = 600", App.Label(config, "labelH"));
                Assert.Equal("Line # = 1 of 1", App.Label(config, "labelLineN"));

                Enter(config, "textBoxH", "700");
                Assert.Equal(700.0, FlyAKite.Param.h);
                Assert.Equal("H = 700", App.Label(config, "labelH"));
                // Typing alone already sets fac2, without Enter, and the trailing blank in "40 "
                // still gives 40.
                App.Get<TextBox>(config, "textBoxFac2").Text = "40 ";
                Assert.Equal(40.0, FlyAKite.Param.fac2);

                // Param.fac1 is set straight in code. The label picks up the new value only after
                // messages are pumped for 700 ms, so the form refreshes its labels on a timer and
                // not when the value is assigned.
                FlyAKite.Param.fac1 = 22;
                App.Pump(700);
                Assert.Equal("Factor1 = 22", App.Label(config, "labelFac1"));

                // A second F6 press while the window is up opens no second window, and only one
                // undisposed ConfigForm remains.
                app.Key(Keys.F6);
                Assert.Single(Application.OpenForms.OfType<ConfigForm>(), f => !f.IsDisposed);

                // Escape handled by a box's KeyDown closes the window and clears Common.configUp.
                App.Call(config, "textBoxH_KeyDown", config, new KeyEventArgs(Keys.Escape));
                Assert.True(config.IsDisposed);
                Assert.False(Common.configUp);
            }
        }

        [Fact]
        public void ConfigRangeChecksDisableChangeIt()
        {
            using (App app = new App())
            {
                ConfigForm config = app.Open<ConfigForm>(Keys.F6);
                // Accepts types into textBox+field and reports whether button+field is enabled.
                // Text that is not a number is refused.
                Assert.False(App.Accepts(config, "H", "high"));
                // LineN must lie from 1 to Param.lines, which is 1 here, so 1 passes and both 0
                // and 2 fail.
                Assert.True(App.Accepts(config, "LineN", "1"));
                Assert.False(App.Accepts(config, "LineN", "2"));
                Assert.False(App.Accepts(config, "LineN", "0"));
                // These values pin the ends for the two angles: -360 and 360 pass, and 360.5 and
                // -361 fail.
                Assert.True(App.Accepts(config, "Zeta", "-360"));
                Assert.False(App.Accepts(config, "Zeta", "360.5"));
                Assert.True(App.Accepts(config, "Sa", "360"));
                Assert.False(App.Accepts(config, "Sa", "-361"));
                Assert.False(App.Accepts(config, "Sa", "flat"));
                // With the default of 1000 maximum flights, Start accepts 1000 and refuses 0, and
                // Stop refuses 1001 and accepts 1.
                Assert.True(App.Accepts(config, "Start", "1000"));
                Assert.False(App.Accepts(config, "Start", "0"));
                Assert.False(App.Accepts(config, "Stop", "1001"));
                Assert.True(App.Accepts(config, "Stop", "1"));

                // 400 is out of range, so pressing Enter leaves zeta at the nominal 14.
                Enter(config, "textBoxZeta", "400");
                Assert.Equal(14.0, FlyAKite.Data[1].zeta);
                // An empty Stop entry refills the box with the current Param.stop.
                Enter(config, "textBoxStop", "");
                Assert.Equal(FlyAKite.Param.stop.ToString(), App.Get<TextBox>(config, "textBoxStop").Text);

                // While a calculation runs, text typed into a box is not checked, so its Change It
                // button is off.
                app.Load("Running.txt", RunTests.Header + string.Concat(Enumerable.Repeat(" 9315 5 14 3\n", 100)) + "EOF\n");
                // Starts true so that the later assertion passes only if the callback really ran
                // and read the button as off.
                bool enabled = true;
                // The timer fires while the calculation pumps messages and waits for
                // Common.running, so the edit lands in the middle of the run. It types "wide" into
                // LOW, records whether Change It is enabled and clicks it anyway.
                App.WhenShown(f => f == config && Common.running, f =>
                {
                    App.Get<TextBox>(config, "textBoxLOW").Text = "wide";
                    enabled = App.Get<Button>(config, "buttonLOW").Enabled;
                    App.Click(config, "buttonLOW");
                });
                // Calc returns only when the calculation over the 100 loaded flights ends, which
                // is why the edit has to come from the timer inside it.
                App.Click(config, "buttonCalc");
                Assert.False(enabled);
                // The click during the run does not change lOW, which keeps the 8700 that the data
                // file header gave.
                Assert.Equal(8700.0, FlyAKite.Param.lOW);
            }
        }

        [Fact]
        public void ChangedFlightValueClearsItsFactorAndTheSameValueKeepsIt()
        {
            using (App app = new App())
            {
                ConfigForm config = app.Open<ConfigForm>(Keys.F6);
                // The nominal flight has no factor yet, so Calc computes it and writes Converged
                // to the run pane.
                App.Click(config, "buttonCalc");
                Assert.Contains("Converged", app.Pane);
                // Entering the same length and SA as the nominal flight, 9315 and 3, keeps the
                // computed factor of 25.14.
                Enter(config, "textBoxLength", "9315");
                Enter(config, "textBoxSa", "3");
                Assert.Equal(25.14, FlyAKite.Data[1].factor, 2);

                // A different tension, 6 in place of 5, is stored and resets factor, xKite and
                // yKite to zero.
                Enter(config, "textBoxTension", "6");
                Assert.Equal(6.0, FlyAKite.Data[1].tension);
                Assert.Equal(new[] { 0.0, 0, 0 }, new[] { FlyAKite.Data[1].factor, FlyAKite.Data[1].xKite, FlyAKite.Data[1].yKite });
                Assert.Equal("Tension = 6", App.Label(config, "labelTension"));
            }
        }

        [Fact]
        public void LineButtonsInsertDeleteClearAndWrap()
        {
            using (App app = new App())
            {
                // F7 loads the shipped Data.txt, which holds three flights.
                app.Key(Keys.F7);
                ConfigForm config = app.Open<ConfigForm>(Keys.F6);
                App.Click(config, "buttonPrev");
                Assert.Equal(3, FlyAKite.Param.lineN);
                App.Click(config, "buttonNext");
                Assert.Equal(1, FlyAKite.Param.lineN);
                App.Click(config, "buttonNext");

                App.Click(config, "buttonInsert");
                Assert.Equal(4, FlyAKite.Param.lines);
                Assert.Equal(3, FlyAKite.Param.lineN);
                Assert.Equal(new[] { 9315.0, 7500, 7500, 11000 }, FlyAKite.Data.Skip(1).Take(4).Select(d => d.length));

                App.Click(config, "buttonPrev");
                App.Click(config, "buttonDelete");
                Assert.Equal(3, FlyAKite.Param.lines);
                Assert.Equal(1, FlyAKite.Param.lineN);
                Assert.Equal(new[] { 9315.0, 7500, 11000 }, FlyAKite.Data.Skip(1).Take(3).Select(d => d.length));

                // Clear leaves one line, and Delete on that last line keeps it, so at least one
                // line always remains.
                App.Click(config, "buttonClear");
                Assert.Equal(1, FlyAKite.Param.lines);
                App.Click(config, "buttonDelete");
                Assert.Equal(1, FlyAKite.Param.lines);
                // Exit disposes the window and clears Common.configUp, as Escape does.
                App.Click(config, "buttonExit");
                Assert.True(config.IsDisposed);
                Assert.False(Common.configUp);
            }
        }

        [Fact]
        public void FileNamesAreFixedAndSaveDataIsReadBackByLoadData()
        {
            using (App app = new App())
            {
                // F7 loads three flights and F8 computes all of them.
                app.Key(Keys.F7);
                app.Key(Keys.F8);
                // These are compared exactly with the values read back later, so the saved file
                // holds the factor to two decimals and the height to one.
                double[] factors = FlyAKite.Data.Skip(1).Take(3).Select(d => Math.Round(d.factor, 2)).ToArray();
                double[] heights = FlyAKite.Data.Skip(1).Take(3).Select(d => Math.Round(d.yKite, 1)).ToArray();
                Assert.DoesNotContain(0.0, factors);

                ConfigForm config = app.Open<ConfigForm>(Keys.F6);
                // "  Saved flights" turns into Saved.txt, both in Common.dataFile and in the
                // label.
                Enter(config, "textBoxDataFile", "  Saved flights");
                Assert.Equal("Saved.txt", Common.dataFile);
                Assert.Equal("Data File: Saved.txt", App.Label(config, "labelDataFile"));
                // The log name is kept as typed, extension included.
                Enter(config, "textBoxLogFile", "run.out");
                Assert.Equal("run.out", Common.logFile);

                // Save writes Saved.txt and Clear drops to one line. Load then reads Saved.txt
                // back with all three flights, their factors and heights, and the L/W parameter.
                App.Click(config, "buttonSave");
                App.Click(config, "buttonClear");
                App.Click(config, "buttonLoad");
                Assert.Equal(3, FlyAKite.Param.lines);
                Assert.Equal(factors, FlyAKite.Data.Skip(1).Take(3).Select(d => d.factor));
                Assert.Equal(heights, FlyAKite.Data.Skip(1).Take(3).Select(d => d.yKite));
                Assert.Equal(11000.0, FlyAKite.Data[3].length);
                Assert.Equal(8700.0, FlyAKite.Param.lOW);
            }
        }

        [Fact]
        public void FolderAndFileDialogsSetTheCurrentFolderAndTheList()
        {
            // The dialogs change the process-wide current directory, and other tests find Data.txt
            // and Log.txt relative to it, so the finally block restores it.
            string home = Environment.CurrentDirectory;
            string dir = Path.Combine(Path.GetTempPath(), "FlyAKiteFiles");
            // The folder holds one .txt and one .dat file, so the list shows which files it takes
            // in.
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "Flights.txt"), "");
            File.WriteAllText(Path.Combine(dir, "Notes.dat"), "");
            try
            {
                using (App app = new App())
                {
                    ConfigForm config = app.Open<ConfigForm>(Keys.F6);
                    ListBox list = App.Get<ListBox>(config, "listBoxFile");

                    // The dialogs and their inner buttons and combo box are private members, read
                    // through App.Field.
                    FolderBrowserDialog folders = (FolderBrowserDialog)App.Field(config, "folderBrowserDialogConfig");
                    // The dialog's window is recognised by holding the dialog's private OK button.
                    // The callback picks the folder and confirms it while ChangeDir waits in the
                    // modal loop.
                    App.WhenShown(f => f.Controls.Contains((Control)App.Field(folders, "okButton")), f =>
                    {
                        folders.SelectedPath = dir;
                        ((Button)App.Field(folders, "okButton")).PerformClick();
                    });
                    // After ChangeDir both the current directory and Common.selectPath are the
                    // chosen folder, and the list holds only the .txt file.
                    App.Click(config, "buttonChangeDir");
                    Assert.Equal(dir, Environment.CurrentDirectory);
                    Assert.Equal(dir, Common.selectPath);
                    Assert.Equal(new[] { "Flights.txt" }, list.Items.Cast<string>());

                    // Back in the starting folder, so the test can see that choosing a file moves
                    // the current directory again.
                    Directory.SetCurrentDirectory(home);
                    OpenFileDialog files = (OpenFileDialog)App.Field(config, "openFileDialogConfig");
                    App.WhenShown(f => f.Controls.Contains((Control)App.Field(files, "openSaveButton")), f =>
                    {
                        ((ComboBox)App.Field(files, "fileNameComboBox")).Text = Path.Combine(dir, "Notes.dat");
                        ((Button)App.Field(files, "openSaveButton")).PerformClick();
                    });
                    // Choosing a file in another folder sets selectPath and the current directory
                    // to that folder, and sets selectFile to the bare file name.
                    App.Click(config, "buttonSelectFile");
                    Assert.Equal(dir, Common.selectPath);
                    Assert.Equal("Notes.dat", Common.selectFile);
                    Assert.Equal(dir, Environment.CurrentDirectory);
                    Assert.Equal("Selected file: Notes.dat", App.Label(config, "labelSelectedFile"));

                    // Selecting an item in the list sets Common.selectFile at once.
                    list.SelectedIndex = 0;
                    Assert.Equal("Flights.txt", Common.selectFile);
                }
            }
            finally
            {
                Directory.SetCurrentDirectory(home);
            }
        }
    }
}
