/*
 * Tests the plot window that F12 opens. It calculates a flight's factor when that is still zero
 * and draws the shape of the kite line, and it also has sine and cosine test plots. The tests
 * cover flight selection with range checks and wrap-around, and the scaling that Auto Display
 * picks. Results are read from the window's labels and from the PlotControl's axis labels and
 * point count.
 */
using System.Windows.Forms;
using MyNamespace;
using Xunit;

namespace FlyAKiteTests
{
    public class PlotTests
    {
        [Fact]
        public void PlotComputesAZeroFactorAndScalesToTheLine()
        {
            using (App app = new App())
            {
                PlotForm plot = app.Open<PlotForm>(Keys.F12);
                PlotControl graph = App.Get<PlotControl>(plot, "PlotControlXY");
                Assert.Equal("FlyAKite - Plot", plot.Text);
                Assert.Equal("Flight # = 1 of 1", App.Label(plot, "labelFlightNo"));
                // Opening the plot with the nominal flight's factor still zero runs the
                // calculation first, so the pane shows Converged and the factor becomes 25.14.
                Assert.Contains("Converged", app.Pane);
                Assert.Equal(25.14, FlyAKite.Data[1].factor, 2);
                Assert.Equal("Start X = -20000", App.Label(plot, "labelStartX"));
                Assert.Equal("Stop X = 11000", App.Label(plot, "labelStopX"));
                Assert.Equal("Start Y = -1000", App.Label(plot, "labelStartY"));
                Assert.Equal("X - Down Range in feet (1000 Feet per tick) - Flight Number 1", graph.LabelX);
                // The kite line is drawn through more than 300 points.
                Assert.True(graph.NumberOfPoints > 300);

                // SinCos switches the axes to X from 0 to 660 with an amplitude axis. SinVsCos
                // then plots against the cosine with 500 or 501 points.
                App.Click(plot, "buttonSinCos");
                Assert.Equal("Start X = 0", App.Label(plot, "labelStartX"));
                Assert.Equal("Stop X = 660", App.Label(plot, "labelStopX"));
                Assert.Equal("Amplitude", graph.LabelY);
                App.Click(plot, "buttonSinVsCos");
                Assert.Equal("Cosine of Angle", graph.LabelY);
                Assert.InRange(graph.NumberOfPoints, 500, 501);

                // Both Exit and Escape in the plot control close the window, and F12 opens a new
                // one.
                App.Click(plot, "buttonExit");
                Assert.True(plot.IsDisposed);
                plot = app.Open<PlotForm>(Keys.F12);
                App.Call(plot, "PlotControlXY_KeyDown", plot, new KeyEventArgs(Keys.Escape));
                Assert.True(plot.IsDisposed);
            }
        }

        [Fact]
        public void FlightNumberIsCheckedAndPrevNextWrap()
        {
            using (App app = new App())
            {
                PlotForm plot = app.Open<PlotForm>(Keys.F12);
                // The plot window's Load reads Data.txt, and the flight label shows the new count
                // only after the 700 ms of pumping.
                App.Click(plot, "buttonLoad");
                Assert.Equal(3, FlyAKite.Param.lines);
                App.Pump(700);
                Assert.Equal("Flight # = 1 of 3", App.Label(plot, "labelFlightNo"));
                // The flight number must be from 1 to the 3 loaded flights. A Start X that is not
                // a number is refused too.
                Assert.False(App.Accepts(plot, "FlightNo", "0"));
                Assert.False(App.Accepts(plot, "FlightNo", "4"));
                Assert.False(App.Accepts(plot, "StartX", "west"));
                Assert.True(App.Accepts(plot, "FlightNo", "3"));

                // Prev from 1 wraps to 3 and Next from 3 wraps to 1. Two Prev presses from 1 reach
                // 2, and the X axis label names flight 2.
                App.Click(plot, "buttonPrev");
                Assert.Equal("Flight # = 3 of 3", App.Label(plot, "labelFlightNo"));
                App.Click(plot, "buttonNext");
                Assert.Equal("Flight # = 1 of 3", App.Label(plot, "labelFlightNo"));
                App.Click(plot, "buttonPrev");
                App.Click(plot, "buttonPrev");
                Assert.Equal("Flight # = 2 of 3", App.Label(plot, "labelFlightNo"));
                Assert.Contains("Flight Number 2", App.Get<PlotControl>(plot, "PlotControlXY").LabelX);
            }
        }

        [Fact]
        public void PlotKiteKeepsAComputedFactorAndAutoDisplayRoundsToThousands()
        {
            using (App app = new App())
            {
                app.Key(Keys.F7);
                // A factor set on flight 3 before opening must survive. No calculation runs when
                // the window opens, and the value stays 30.
                FlyAKite.Data[3].factor = 30;
                PlotForm plot = app.Open<PlotForm>(Keys.F12);
                Assert.DoesNotContain("Calculating", app.Pane);
                Assert.Equal(30.0, FlyAKite.Data[3].factor);

                // Auto rounds the largest X up and the smallest Y down to thousands. For example,
                // a maxX of 8925.4 gives Stop X = 9000 and a minY of -20 gives Start Y = -1000.
                App.Click(plot, "buttonAuto");
                double maxX = (double)App.Field(plot, "maxX");
                double minY = (double)App.Field(plot, "minY");
                Assert.Equal("Stop X = " + 1000 * System.Math.Ceiling(maxX / 1000), App.Label(plot, "labelStopX"));
                Assert.Equal("Start Y = " + 1000 * System.Math.Floor(minY / 1000), App.Label(plot, "labelStartY"));

                // A Start X past Stop X plots nothing, and Auto Display then falls back to 1000 and -1000.
                App.Get<TextBox>(plot, "textBoxStartX").Text = "20000 ";
                // Plot Kite plots from Start X 20000, beyond the last point, so nothing is drawn
                // and Auto uses its fallback bounds.
                App.Click(plot, "buttonPlotKite");
                App.Click(plot, "buttonAuto");
                Assert.Equal("Stop X = 1000", App.Label(plot, "labelStopX"));
                Assert.Equal("Start Y = -1000", App.Label(plot, "labelStartY"));
            }
        }
    }
}
