/*
 * Tests the run window: startup with a maximum flight count, writing and clearing the output pane,
 * logging to Log.txt, showing data, loading data files with their parsing rules, the wind factor
 * calculation over a range of flights, and aborting or quitting while it runs. A calculation runs
 * on the test thread and returns only when it is done. Anything that has to happen during a run
 * comes from a WhenShown timer or a BeginInvoke post, which fire when the calculation pumps
 * messages.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MyNamespace;
using Xunit;

namespace FlyAKiteTests
{
    public class RunTests
    {
        /// <summary>
        /// Four lines that start a data file: a title, a heading, the values Fac1 20, Fac2 35, L/W
        /// 8700 and H 600, and a flight heading. Tests add flight lines and EOF after it, and
        /// ConfigTests uses it too. The headings are not checked, as the one-word headings in the
        /// LoadRules test show.
        /// </summary>
        internal const string Header = "Kite data\n     Fac1     Fac2     L/W       H\n 20 35 8700 600\n    Len       T       Zeta      SA\n";

        [Fact]
        public void RunWindowHoldsMaxFlightsAndTheNominalFlight()
        {
            // App(50) sets the maximum to 50 flights. Data then has 51 entries, because flights
            // are indexed from 1.
            using (App app = new App(50))
            {
                Assert.Equal("FlyAKite - Run", app.Run.Text);
                Assert.StartsWith("Output Screen: Cleared ", app.Pane);
                Assert.Contains("FlyAKite, C# Version 1.0.0.0\n", app.Pane);
                Assert.Equal(50, FlyAKite.Param.maxFlights);
                Assert.Equal(51, FlyAKite.Data.Length);
                Assert.Equal(1, FlyAKite.Param.lines);
                Assert.Equal(9315.0, FlyAKite.Data[1].length);
                Assert.Equal(8700.0, FlyAKite.Param.lOW);

                // A second run window made while this one is up disposes itself and leaves the
                // output with this one.
                RunForm second = new RunForm();
                second.Show();
                second.Run(50, app.Startup);
                Assert.True(second.IsDisposed);
                Assert.Same(app.Run, Global.objRunForm);
                app.Key(Keys.F11);
                Assert.StartsWith("Output Screen: Cleared ", App.Get<RichTextBox>(app.Run, "richTextOut").Text);
            }
        }

        [Fact]
        public void ClearOutputEmptiesAndReheadsThePane()
        {
            using (App app = new App())
            {
                // WriteLn writes to the pane, and F11 wipes the pane and writes the heading and
                // version again.
                Common.WriteLn("something to clear");
                app.Key(Keys.F11);
                Assert.DoesNotContain("something to clear", app.Pane);
                Assert.StartsWith("Output Screen: Cleared ", app.Pane);
                Assert.Contains("FlyAKite, C# Version 1.0.0.0\n", app.Pane);

                // Starting from an empty pane, WriteLn() gives "\n" and WriteDLn puts a further
                // "\n" before its text, which yields "\n\nafter one blank line\n".
                Global.runTextOut.Clear();
                Common.WriteLn();
                Common.WriteDLn("after one blank line");
                Assert.Equal("\n\nafter one blank line\n", app.Pane);
            }
        }

        [Fact]
        public void LoggingCopiesPaneOutputToTheLogUntilTurnedOff()
        {
            using (App app = new App())
            {
                // The old log is deleted, so only text from this test is read.
                File.Delete("Log.txt");
                // F9 turns logging on, and the Log button turns it off again. Text written after
                // that does not reach the file.
                app.Key(Keys.F9);
                Assert.True(Common.logg);
                Assert.Equal("Logging Is On", App.Get<Button>(app.Run, "buttonLog").Text);
                Common.WriteLn("line while logging");
                App.Click(app.Run, "buttonLog");
                Assert.False(Common.logg);
                Assert.Equal("Logging Is Off", App.Get<Button>(app.Run, "buttonLog").Text);
                Common.WriteLn("line after logging");

                string log = File.ReadAllText("Log.txt");
                Assert.Contains("Log file Log.txt Opened for Append", log);
                Assert.Contains("FlyAKite, C# Version 1.0.0.0", log);
                Assert.Contains("line while logging", log);
                Assert.Contains("Log file Log.txt Closed", log);
                Assert.DoesNotContain("line after logging", log);

                // The configuration window's Log button turns logging on too, and the run window's
                // button caption follows it.
                ConfigForm config = app.Open<ConfigForm>(Keys.F6);
                App.Click(config, "buttonLog");
                Assert.True(Common.logg);
                Assert.Equal("Is On", App.Get<Button>(config, "buttonLog").Text);
                Assert.Equal("Logging Is On", App.Get<Button>(app.Run, "buttonLog").Text);
            }
        }

        [Fact]
        public void ClearLogTruncatesTheLogAndKeepsLoggingAsItWas()
        {
            using (App app = new App())
            {
                // Clear Log empties the file, writes a Cleared line and the version, and leaves
                // logging off as it was.
                File.WriteAllText("Log.txt", "old log text\n");
                App.Click(app.Run, "buttonClearLogFile");
                string log = File.ReadAllText("Log.txt");
                Assert.DoesNotContain("old log text", log);
                Assert.Contains("Log file Log.txt Cleared", log);
                Assert.Contains("FlyAKite, C# Version 1.0.0.0", log);
                Assert.False(Common.logg);

                // With logging on, clearing still empties the file but logging carries on, so only
                // the later line remains.
                app.Key(Keys.F9);
                Common.WriteLn("before clearing");
                App.Click(app.Run, "buttonClearLogFile");
                Assert.True(Common.logg);
                Common.WriteLn("after clearing");
                app.Key(Keys.F9);
                log = File.ReadAllText("Log.txt");
                Assert.DoesNotContain("before clearing", log);
                Assert.Contains("after clearing", log);
            }
        }

        [Fact]
        public void ShowDataListsParametersAndEveryFlight()
        {
            using (App app = new App())
            {
                // F5 lists the four parameters and one row per flight. The nominal row shows a
                // zero factor and position, and the list ends with End.
                app.Key(Keys.F5);
                Assert.Contains("Flight data in memory:", app.Pane);
                Assert.Contains("     20.00    35.00   8700.0    600.0\n", app.Pane);
                Assert.Contains("   9315.0    5.00    14.000    3.000    0.00      0.0      0.0      1\nEnd", app.Pane);
            }
        }

        [Fact]
        public void LoadDataReadsTheShippedDataFile()
        {
            using (App app = new App())
            {
                // F7 reads Data.txt from the current directory and prints its full path.
                app.Key(Keys.F7);
                Assert.Contains("Reading data file Data.txt", app.Pane);
                Assert.Contains("Full name = " + Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "Data.txt\n", app.Pane);
                Assert.Equal(3, FlyAKite.Param.lines);
                Assert.Equal(7500.0, FlyAKite.Data[2].length);
                Assert.Equal(6.5, FlyAKite.Data[3].tension);
                Assert.Equal(2.0, FlyAKite.Data[3].sA);
                Assert.Equal(600.0, FlyAKite.Param.h);
            }
        }

        [Fact]
        public void LoadReadsMissingFieldsAsZeroSkipsBlankLinesAndStopsAtEof()
        {
            using (App app = new App())
            {
                // The parameter line has only three values, so H is 0. "100 2" leaves zeta at 0,
                // and the blank line is skipped. All seven fields of the 200 line are read, and
                // "300" gives a length only. EOF stops reading, so the 400 line is ignored and
                // Data[4] stays 0.
                app.Load("LoadRules.txt", "Kite data\nFAC\n 21 36 8000\nLEN\n 100 2\n\n 200 3 4 5 6 7 8 2\n 300\nEOF\n 400 1\n");
                Assert.Equal(new[] { 21.0, 36.0, 8000.0, 0.0 },
                    new[] { FlyAKite.Param.fac1, FlyAKite.Param.fac2, FlyAKite.Param.lOW, FlyAKite.Param.h });
                Assert.Equal(3, FlyAKite.Param.lines);
                Assert.Equal(2.0, FlyAKite.Data[1].tension);
                Assert.Equal(0.0, FlyAKite.Data[1].zeta);
                Assert.Equal(new[] { 200.0, 3, 4, 5, 6, 7, 8 }, new[] { FlyAKite.Data[2].length, FlyAKite.Data[2].tension,
                    FlyAKite.Data[2].zeta, FlyAKite.Data[2].sA, FlyAKite.Data[2].factor, FlyAKite.Data[2].xKite, FlyAKite.Data[2].yKite });
                Assert.Equal(300.0, FlyAKite.Data[3].length);
                Assert.Equal(0.0, FlyAKite.Data[4].length);
            }
        }

        [Fact]
        public void LoadStopsAtMaxFlights()
        {
            // With a maximum of 2, loading stops after two of the file's three flights.
            using (App app = new App(2))
            {
                app.Key(Keys.F7);
                Assert.Equal(2, FlyAKite.Param.lines);
                Assert.Equal(7500.0, FlyAKite.Data[2].length);
            }
        }

        [Fact]
        public void EmptyFileGivesNominalDataAndMissingFileIsReported()
        {
            using (App app = new App())
            {
                // An empty file loads the nominal flight and the nominal parameters.
                app.Key(Keys.F7);
                app.Load("Empty.txt", "");
                Assert.Contains("File is empty, nominal data loaded", app.Pane);
                Assert.Equal(1, FlyAKite.Param.lines);
                Assert.Equal(9315.0, FlyAKite.Data[1].length);
                Assert.Equal(20.0, FlyAKite.Param.fac1);

                // A missing file is reported and the data already in memory stays.
                File.Delete("Missing.txt");
                Common.dataFile = "Missing.txt";
                app.Key(Keys.F7);
                Assert.Contains("Cannot open file Missing.txt for input", app.Pane);
                Assert.Equal(9315.0, FlyAKite.Data[1].length);
            }
        }

        [Fact]
        public void CalculateFindsTheNominalWindFactor()
        {
            using (App app = new App())
            {
                // The nominal flight converges to factor 25.14 with the kite at about 8925.4 and
                // 2225.3, and Common.running is false again afterwards.
                App.Click(app.Run, "buttonCalculate");
                Assert.Contains("Calculating wind factors for flights 1 through 1", app.Pane);
                Assert.Contains("\nConverged\n", app.Pane);
                Assert.Equal(25.14, FlyAKite.Data[1].factor, 2);
                Assert.Equal(8925.4, FlyAKite.Data[1].xKite, 1);
                Assert.Equal(2225.3, FlyAKite.Data[1].yKite, 1);
                Assert.False(Common.running);
            }
        }

        [Fact]
        public void CalculateSkipsZeroTensionZeroesFailuresAndClampsTheRange()
        {
            using (App app = new App())
            {
                // Flight 1 has zero tension and factor 7, flight 2 has a zeta of -30, and flight 3
                // is nominal.
                app.Load("CalcRules.txt", Header + " 9315 0 14 3 7 1 1\n 9315 5 -30 3 9 1 1\n 9315 5 14 3\nEOF\n");
                // A Stop of 99 is cut down to the 3 loaded flights.
                FlyAKite.Param.stop = 99;
                app.Key(Keys.F8);
                Assert.Contains("Calculating wind factors for flights 1 through 3", app.Pane);
                // Only two flights print the Fac1 Fac2 heading: the zero-tension flight is skipped
                // and keeps its factor of 7.
                Assert.Equal(2, Regex.Matches(app.Pane, "Fac1    Fac2").Count);
                Assert.Equal(7.0, FlyAKite.Data[1].factor);
                Assert.Contains("Did not converge in 100 iterations", app.Pane);
                // Flight 2 fails after 100 iterations, and its factor and position are set to
                // zero. Flight 3 still converges.
                Assert.Equal(new[] { 0.0, 0, 0 }, new[] { FlyAKite.Data[2].factor, FlyAKite.Data[2].xKite, FlyAKite.Data[2].yKite });
                Assert.Equal(25.14, FlyAKite.Data[3].factor, 2);

                // A Start of 99 is cut down to 3 and a Stop of 1 is raised to meet it, which gives
                // 3 through 3.
                FlyAKite.Param.start = 99;
                FlyAKite.Param.stop = 1;
                app.Key(Keys.F8);
                Assert.Contains("Calculating wind factors for flights 3 through 3", app.Pane);
            }
        }

        [Fact]
        public void EscapeAbortsARunningCalculation()
        {
            using (App app = new App())
            {
                // Escape with nothing running still prints the abort line and sets
                // Common.abortCalc.
                app.Key(Keys.Escape);
                Assert.Contains("Aborting calculations if any.", app.Pane);
                Assert.True(Common.abortCalc);

                // Two flights that never converge make the calculation pump messages, and the
                // Escape posted now arrives while it runs.
                app.Load("Abort.txt", Header + " 9315 5 -30 3\n 9315 5 -30 3\n 9315 5 14 3 7\nEOF\n");
                // The pane is cleared so that the checks below see only this run.
                Global.runTextOut.Clear();
                // BeginInvoke queues the Escape, which runs when the calculation pumps messages on
                // the flights that do not converge.
                app.Run.BeginInvoke((Action)(() => app.Key(Keys.Escape)));
                app.Key(Keys.F8);
                // After the abort, flight 3 keeps its loaded factor of 7, and abortCalc is reset
                // when the run ends.
                Assert.Contains("Did not converge in 100 iterations", app.Pane);
                Assert.Contains("Aborting calculations if any.\n", app.Pane);
                Assert.Contains("Manually aborted before convergence", app.Pane);
                Assert.Equal(7.0, FlyAKite.Data[3].factor);
                Assert.False(Common.abortCalc);
            }
        }

        [Fact]
        public void FirstQuitWhileRunningAbortsTheCalculationAndASecondQuits()
        {
            using (App app = new App())
            {
                // 100 flights keep the calculation going long enough for the timer to click Quit
                // in the middle of it.
                app.Load("Quit.txt", Header + string.Concat(Enumerable.Repeat(" 9315 5 14 3\n", 100)) + "EOF\n");
                App.WhenShown(f => f == app.Run && Common.running, f => App.Click(f, "buttonQuit"));
                app.Key(Keys.F8);
                // The first Quit only aborts: flight 100 keeps a zero factor and the run window
                // stays up.
                Assert.Contains("When **Running**, select Quit twice to quit", app.Pane);
                Assert.Contains("Manually aborted before convergence", app.Pane);
                Assert.Equal(0.0, FlyAKite.Data[100].factor);
                Assert.True(Global.runFormUp);
                Assert.True(app.Run.Visible);

                // A second Quit closes the run window and shows the startup form again.
                App.Click(app.Run, "buttonQuit");
                Assert.False(Global.runFormUp);
                Assert.True(app.Startup.Visible);
                App.Click(app.Startup, "buttonRun");
                // Run makes a new RunForm. app.Run follows it, so that Dispose exits that window,
                // and calculating there again gives 25.14.
                app.Run = Global.objRunForm;
                app.Key(Keys.F8);
                Assert.Equal(25.14, FlyAKite.Data[1].factor, 2);
            }
        }
    }
}
