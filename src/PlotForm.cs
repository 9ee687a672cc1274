/*
 * Shows a window that plots either sine and cosine test curves or an X-Y path computed by FlyAKite
 * for a chosen flight, with text boxes for the plot window edges and the flight number. Each text
 * box is validated on every change, and its value reaches the startX, stopX, startY or flightNo
 * field through the matching parameterless click helper, which also refreshes the label. The kite
 * plot reads those fields, draws the points FlyAKite yields and records the farthest X and lowest
 * Y reached. AutoDisplay feeds those extremes back into the fields and plots again. A half-second
 * timer keeps the flight controls in step with FlyAKite.Param.lines and closes the form once
 * Global.runFormUp turns false.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MyNamespace
{
	/// <summary>
	/// Plot window state lives in instance fields shared by all handlers. Escape in any text box,
	/// button or the plot control disposes the form, and so does the Exit button.
	/// </summary>
	public class PlotForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Single drawing surface. Each plot starts with Reset and ends with Invalidate, so the
        /// control repaints with the new pens and points.
        /// </summary>
        private PlotControl PlotControlXY;
        private System.Windows.Forms.Label labelStartX;
        private System.Windows.Forms.Button buttonStartX;
        private System.Windows.Forms.TextBox textBoxStartX;
        private System.Windows.Forms.Label labelStopX;
        private System.Windows.Forms.Button buttonStopX;
        private System.Windows.Forms.TextBox textBoxStopX;
        private System.Windows.Forms.Label labelStartY;
        private System.Windows.Forms.Button buttonStartY;
        private System.Windows.Forms.TextBox textBoxStartY;
        private System.Windows.Forms.Button buttonExit;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		public PlotForm()
		{
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
		    //
		    // Perform Initializations
		    //
            Text = Global.title+" - Plot";
            // Each default is put in its text box and then applied by the click helper, which
            // parses it into the field and updates the label, so every field holds a value before
            // the first plot. The flight number defaults to the highest flight,
            // FlyAKite.Param.lines.
            textBoxStartX.Text = "-20000";                      // Default values
            buttonStartX_Click();
            textBoxStopX.Text = "10000";
            buttonStopX_Click();
            textBoxStartY.Text = "-4000";
            buttonStartY_Click();
            textBoxFlightNo.Text = FlyAKite.Param.lines.ToString();
            buttonFlightNo_Click();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if( disposing )
            {
			    // Only the components container is disposed here; child controls are released by
			    // the base Form disposal.
			    if(components != null)
			    {
				    components.Dispose();
			    }
            }
            base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// This Method is required for Windows Form Designer support.
		/// Do not change the Method contents inside the source code editor. The Forms designer might
		/// not be able to load this Method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PlotForm));
			this.buttonSinCos = new System.Windows.Forms.Button();
			this.PlotControlXY = new PlotControl();
			this.buttonSinVsCos = new System.Windows.Forms.Button();
			this.labelStartX = new System.Windows.Forms.Label();
			this.buttonStartX = new System.Windows.Forms.Button();
			this.textBoxStartX = new System.Windows.Forms.TextBox();
			this.labelStopX = new System.Windows.Forms.Label();
			this.buttonStopX = new System.Windows.Forms.Button();
			this.textBoxStopX = new System.Windows.Forms.TextBox();
			this.buttonStartY = new System.Windows.Forms.Button();
			this.textBoxStartY = new System.Windows.Forms.TextBox();
			this.buttonExit = new System.Windows.Forms.Button();
			this.buttonAbout = new System.Windows.Forms.Button();
			this.buttonPlotKite = new System.Windows.Forms.Button();
			this.labelStartY = new System.Windows.Forms.Label();
			this.labelFlightNo = new System.Windows.Forms.Label();
			this.textBoxFlightNo = new System.Windows.Forms.TextBox();
			this.buttonFlightNo = new System.Windows.Forms.Button();
			this.buttonAuto = new System.Windows.Forms.Button();
			this.timerPlot = new System.Windows.Forms.Timer(this.components);
			this.buttonPrev = new System.Windows.Forms.Button();
			this.buttonNext = new System.Windows.Forms.Button();
			this.buttonLoad = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// buttonSinCos
			// 
			this.buttonSinCos.BackColor = System.Drawing.SystemColors.Control;
			this.buttonSinCos.Location = new System.Drawing.Point(24, 632);
			this.buttonSinCos.Name = "buttonSinCos";
			this.buttonSinCos.Size = new System.Drawing.Size(96, 24);
			this.buttonSinCos.TabIndex = 1;
			this.buttonSinCos.Text = "Sine-Cosine";
			this.buttonSinCos.Click += new System.EventHandler(this.buttonSinCos_Click);
			this.buttonSinCos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonSinCos_KeyDown);
			// 
			// PlotControlXY
			// 
			this.PlotControlXY.AbsolutePoint = new System.Drawing.Point(-2147483583, -2147483089);
			this.PlotControlXY.BackColor = System.Drawing.SystemColors.Window;
			this.PlotControlXY.ConnectPointsFlag = false;
			this.PlotControlXY.CurrentIndex = 0;
			this.PlotControlXY.LabelX = "";
			this.PlotControlXY.LabelY = "";
			this.PlotControlXY.LineColor = System.Drawing.Color.Blue;
			this.PlotControlXY.Location = new System.Drawing.Point(-24, 16);
			this.PlotControlXY.Name = "PlotControlXY";
			this.PlotControlXY.NumberOfPoints = 0;
			this.PlotControlXY.Size = new System.Drawing.Size(992, 600);
			this.PlotControlXY.TabIndex = 22;
			this.PlotControlXY.XOrigin = 0F;
			this.PlotControlXY.XTickValue = 1F;
			this.PlotControlXY.XValue = -2.147484E+09F;
			this.PlotControlXY.YOrigin = 0F;
			this.PlotControlXY.YTickValue = 1F;
			this.PlotControlXY.YValue = -2.147484E+09F;
			this.PlotControlXY.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PlotControlXY_KeyDown);
			// 
			// buttonSinVsCos
			// 
			this.buttonSinVsCos.BackColor = System.Drawing.SystemColors.Control;
			this.buttonSinVsCos.Location = new System.Drawing.Point(632, 632);
			this.buttonSinVsCos.Name = "buttonSinVsCos";
			this.buttonSinVsCos.Size = new System.Drawing.Size(96, 24);
			this.buttonSinVsCos.TabIndex = 8;
			this.buttonSinVsCos.Text = "Sine vs. Cosine";
			this.buttonSinVsCos.Click += new System.EventHandler(this.buttonSinVsCos_Click);
			this.buttonSinVsCos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonSinVsCos_KeyDown);
			// 
			// labelStartX
			// 
			this.labelStartX.Location = new System.Drawing.Point(136, 632);
			this.labelStartX.Name = "labelStartX";
			this.labelStartX.Size = new System.Drawing.Size(96, 32);
			this.labelStartX.TabIndex = 2;
			this.labelStartX.Text = "Start X = -999.99";
			// 
			// buttonStartX
			// 
			this.buttonStartX.BackColor = System.Drawing.SystemColors.Control;
			this.buttonStartX.Location = new System.Drawing.Point(288, 632);
			this.buttonStartX.Name = "buttonStartX";
			this.buttonStartX.TabIndex = 4;
			this.buttonStartX.Text = "Change It";
			this.buttonStartX.Click += new System.EventHandler(this.buttonStartX_Click);
			this.buttonStartX.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonStartX_KeyDown);
			// 
			// textBoxStartX
			// 
			this.textBoxStartX.Location = new System.Drawing.Point(232, 632);
			this.textBoxStartX.Name = "textBoxStartX";
			this.textBoxStartX.Size = new System.Drawing.Size(56, 20);
			this.textBoxStartX.TabIndex = 3;
			this.textBoxStartX.Text = "0";
			this.textBoxStartX.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxStartX_KeyDown);
			this.textBoxStartX.TextChanged += new System.EventHandler(this.textBoxStartX_TextChanged);
			// 
			// labelStopX
			// 
			this.labelStopX.Location = new System.Drawing.Point(376, 632);
			this.labelStopX.Name = "labelStopX";
			this.labelStopX.Size = new System.Drawing.Size(96, 32);
			this.labelStopX.TabIndex = 5;
			this.labelStopX.Text = "Stop X = -999.99";
			// 
			// buttonStopX
			// 
			this.buttonStopX.BackColor = System.Drawing.SystemColors.Control;
			this.buttonStopX.Location = new System.Drawing.Point(528, 632);
			this.buttonStopX.Name = "buttonStopX";
			this.buttonStopX.TabIndex = 7;
			this.buttonStopX.Text = "Change It";
			this.buttonStopX.Click += new System.EventHandler(this.buttonStopX_Click);
			this.buttonStopX.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonStopX_KeyDown);
			// 
			// textBoxStopX
			// 
			this.textBoxStopX.Location = new System.Drawing.Point(472, 632);
			this.textBoxStopX.Name = "textBoxStopX";
			this.textBoxStopX.Size = new System.Drawing.Size(56, 20);
			this.textBoxStopX.TabIndex = 6;
			this.textBoxStopX.Text = "0";
			this.textBoxStopX.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxStopX_KeyDown);
			this.textBoxStopX.TextChanged += new System.EventHandler(this.textBoxStopX_TextChanged);
			// 
			// buttonStartY
			// 
			this.buttonStartY.BackColor = System.Drawing.SystemColors.Control;
			this.buttonStartY.Location = new System.Drawing.Point(288, 664);
			this.buttonStartY.Name = "buttonStartY";
			this.buttonStartY.TabIndex = 15;
			this.buttonStartY.Text = "Change It";
			this.buttonStartY.Click += new System.EventHandler(this.buttonStartY_Click);
			this.buttonStartY.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonStartY_KeyDown);
			// 
			// textBoxStartY
			// 
			this.textBoxStartY.Location = new System.Drawing.Point(232, 664);
			this.textBoxStartY.Name = "textBoxStartY";
			this.textBoxStartY.Size = new System.Drawing.Size(56, 20);
			this.textBoxStartY.TabIndex = 14;
			this.textBoxStartY.Text = "0";
			this.textBoxStartY.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxStartY_KeyDown);
			this.textBoxStartY.TextChanged += new System.EventHandler(this.textBoxStartY_TextChanged);
			// 
			// buttonExit
			// 
			this.buttonExit.BackColor = System.Drawing.SystemColors.Control;
			this.buttonExit.Location = new System.Drawing.Point(912, 632);
			this.buttonExit.Name = "buttonExit";
			this.buttonExit.Size = new System.Drawing.Size(48, 24);
			this.buttonExit.TabIndex = 11;
			this.buttonExit.Text = "Exit";
			this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
			this.buttonExit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonExit_KeyDown);
			// 
			// buttonAbout
			// 
			this.buttonAbout.BackColor = System.Drawing.SystemColors.Control;
			this.buttonAbout.Location = new System.Drawing.Point(864, 632);
			this.buttonAbout.Name = "buttonAbout";
			this.buttonAbout.Size = new System.Drawing.Size(48, 24);
			this.buttonAbout.TabIndex = 10;
			this.buttonAbout.Text = "About";
			this.buttonAbout.Click += new System.EventHandler(this.buttonAbout_Click);
			this.buttonAbout.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonAbout_KeyDown);
			// 
			// buttonPlotKite
			// 
			this.buttonPlotKite.BackColor = System.Drawing.SystemColors.Control;
			this.buttonPlotKite.Location = new System.Drawing.Point(24, 664);
			this.buttonPlotKite.Name = "buttonPlotKite";
			this.buttonPlotKite.Size = new System.Drawing.Size(96, 24);
			this.buttonPlotKite.TabIndex = 12;
			this.buttonPlotKite.Text = "Plot Kite";
			this.buttonPlotKite.Click += new System.EventHandler(this.buttonPlotKite_Click);
			this.buttonPlotKite.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonPlotKite_KeyDown);
			// 
			// labelStartY
			// 
			this.labelStartY.Location = new System.Drawing.Point(136, 664);
			this.labelStartY.Name = "labelStartY";
			this.labelStartY.Size = new System.Drawing.Size(96, 32);
			this.labelStartY.TabIndex = 13;
			this.labelStartY.Text = "Start Y = -999.99";
			// 
			// labelFlightNo
			// 
			this.labelFlightNo.Location = new System.Drawing.Point(376, 664);
			this.labelFlightNo.Name = "labelFlightNo";
			this.labelFlightNo.Size = new System.Drawing.Size(96, 32);
			this.labelFlightNo.TabIndex = 16;
			this.labelFlightNo.Text = "Flight # = 10000";
			// 
			// textBoxFlightNo
			// 
			this.textBoxFlightNo.Location = new System.Drawing.Point(472, 664);
			this.textBoxFlightNo.Name = "textBoxFlightNo";
			this.textBoxFlightNo.Size = new System.Drawing.Size(56, 20);
			this.textBoxFlightNo.TabIndex = 17;
			this.textBoxFlightNo.Text = "0";
			this.textBoxFlightNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxFlightNo_KeyDown);
			this.textBoxFlightNo.TextChanged += new System.EventHandler(this.textBoxFlightNo_TextChanged);
			// 
			// buttonFlightNo
			// 
			this.buttonFlightNo.BackColor = System.Drawing.SystemColors.Control;
			this.buttonFlightNo.Location = new System.Drawing.Point(528, 664);
			this.buttonFlightNo.Name = "buttonFlightNo";
			this.buttonFlightNo.TabIndex = 18;
			this.buttonFlightNo.Text = "Change It";
			this.buttonFlightNo.Click += new System.EventHandler(this.buttonFlightNo_Click);
			this.buttonFlightNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonFlightNo_KeyDown);
			// 
			// buttonAuto
			// 
			this.buttonAuto.BackColor = System.Drawing.SystemColors.Control;
			this.buttonAuto.Location = new System.Drawing.Point(864, 664);
			this.buttonAuto.Name = "buttonAuto";
			this.buttonAuto.Size = new System.Drawing.Size(96, 23);
			this.buttonAuto.TabIndex = 21;
			this.buttonAuto.Text = "Auto Display";
			this.buttonAuto.Click += new System.EventHandler(this.buttonAuto_Click);
			this.buttonAuto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonAuto_KeyDown);
			// 
			// timerPlot
			// 
			this.timerPlot.Enabled = true;
			this.timerPlot.Interval = 500;
			this.timerPlot.Tick += new System.EventHandler(this.timerPlot_Tick);
			// 
			// buttonPrev
			// 
			this.buttonPrev.BackColor = System.Drawing.SystemColors.Control;
			this.buttonPrev.Location = new System.Drawing.Point(632, 664);
			this.buttonPrev.Name = "buttonPrev";
			this.buttonPrev.Size = new System.Drawing.Size(96, 23);
			this.buttonPrev.TabIndex = 19;
			this.buttonPrev.Text = "Prev. Flight";
			this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
			this.buttonPrev.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonPrev_KeyDown);
			// 
			// buttonNext
			// 
			this.buttonNext.BackColor = System.Drawing.SystemColors.Control;
			this.buttonNext.Location = new System.Drawing.Point(744, 664);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.Size = new System.Drawing.Size(96, 23);
			this.buttonNext.TabIndex = 20;
			this.buttonNext.Text = "Next Flight";
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			this.buttonNext.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonNext_KeyDown);
			// 
			// buttonLoad
			// 
			this.buttonLoad.BackColor = System.Drawing.SystemColors.Control;
			this.buttonLoad.Location = new System.Drawing.Point(744, 632);
			this.buttonLoad.Name = "buttonLoad";
			this.buttonLoad.Size = new System.Drawing.Size(96, 23);
			this.buttonLoad.TabIndex = 9;
			this.buttonLoad.Text = "Load Data";
			this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
			this.buttonLoad.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonLoad_KeyDown);
			// 
			// PlotForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(992, 694);
			this.Controls.Add(this.buttonLoad);
			this.Controls.Add(this.buttonNext);
			this.Controls.Add(this.buttonPrev);
			this.Controls.Add(this.buttonAuto);
			this.Controls.Add(this.buttonFlightNo);
			this.Controls.Add(this.textBoxFlightNo);
			this.Controls.Add(this.textBoxStartY);
			this.Controls.Add(this.textBoxStopX);
			this.Controls.Add(this.textBoxStartX);
			this.Controls.Add(this.labelFlightNo);
			this.Controls.Add(this.labelStartY);
			this.Controls.Add(this.buttonStartY);
			this.Controls.Add(this.buttonPlotKite);
			this.Controls.Add(this.buttonAbout);
			this.Controls.Add(this.buttonExit);
			this.Controls.Add(this.labelStopX);
			this.Controls.Add(this.buttonStopX);
			this.Controls.Add(this.labelStartX);
			this.Controls.Add(this.buttonStartX);
			this.Controls.Add(this.buttonSinVsCos);
			this.Controls.Add(this.PlotControlXY);
			this.Controls.Add(this.buttonSinCos);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "PlotForm";
			this.Text = "<App.Title> - Run";
			this.ResumeLayout(false);

		}
		#endregion
		//
		//  Global Variables
		//
		static float pi = 4F * (float)Math.Atan(1);
		static float pi2 = 2F * pi;				// 2*PI
		static float dPR = 180F/pi;				// Convert angle from radians to degrees
		static float large = float.MaxValue;	// Largest +single
		/// <summary>
		/// Plot window edges in plot units, set only through the click helpers and ScaleAndPlot.
		/// </summary>
		float startX, stopX, startY;
		/// <summary>
		/// Farthest X and lowest Y reached by the last kite plot. They are reset to the opposite
		/// extremes at the start of each kite plot and read by ScaleAndPlot.
		/// </summary>
		double maxX, minY;
		/// <summary>
		/// One-based flight index. The timer clamps it to at most Param.lines, and Prev and Next
		/// wrap it within 1..lines.
		/// </summary>
		int flightNo;
		System.Windows.Forms.Button buttonAbout;
        private System.Windows.Forms.Button buttonSinCos;
        private System.Windows.Forms.Button buttonSinVsCos;
        private System.Windows.Forms.Button buttonPlotKite;
        private System.Windows.Forms.Label labelFlightNo;
        private System.Windows.Forms.TextBox textBoxFlightNo;
        private System.Windows.Forms.Button buttonFlightNo;
        private System.Windows.Forms.Button buttonAuto;
        private System.Windows.Forms.Timer timerPlot;
        private System.Windows.Forms.Button buttonPrev;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonLoad;
        public static Screen screen;
        //
		//  Method for plotting
		//
		[STAThreadAttribute]
		public void Plot()
		{
            // Shows the first plot with the two-pass auto display, then gives Exit the focus so a
            // keypress reaches its Escape handler.
            screen = Screen.PrimaryScreen;
            buttonAuto_Click();
            buttonExit.Focus();
		}

		private void buttonSinCos_Click(object sender, System.EventArgs e)
		{
            // Does nothing when the window is empty or inverted. A span over 10000 degrees is
            // replaced by 0..660, and the labels are updated to match.
            if (startX >= stopX) return;
            if (stopX-startX > 10000)
            {
                startX = 0;
                stopX = 660;
                DisplayStartX();
                DisplayStopX();
            }
            PlotControlXY.Reset();
            PlotControlXY.NumberOfPens = 3;
            // Tick size is the span scaled by the control's screen scale per X pixel, rounded up
            // to a whole number of degrees.
            PlotControlXY.XTickValue = (float)Math.Ceiling((stopX-startX)*PlotControl.kScreenScale/PlotControl.kPixelsForX);
            PlotControlXY.YTickValue = .1F;
            PlotControlXY.XOrigin = startX;
            PlotControlXY.YOrigin = -1;
            PlotControlXY.LabelX = "Angle in Degrees (" + PlotControlXY.XTickValue + " Degrees per tick)";
            PlotControlXY.LabelY = "Amplitude";
            PlotControlXY.AddPen(0,Color.Red,2);
            PlotControlXY.m_bConnectPoints = true;
            // The sampling step is three quarters of a tick divided by the screen scale. The
            // explicit point at stopX after each loop closes the curve exactly at the right edge
            // even when the step does not divide the span.
            float d = .75F*PlotControlXY.XTickValue/PlotControl.kScreenScale;
            for (float x = startX; x < stopX; x += d)
                PlotControlXY.AddPoint(x,(float)Math.Sin(x/dPR));
            PlotControlXY.AddPoint(stopX,(float)Math.Sin(stopX/dPR));
            PlotControlXY.AddPen(1,Color.Green,2);
            for (float x = startX; x < stopX; x += d)
                PlotControlXY.AddPoint(x,(float)Math.Cos(x/dPR));
            PlotControlXY.AddPoint(stopX,(float)Math.Cos(stopX/dPR));
            // Pen 2 holds just two points, a blue zero line across the whole window.
            PlotControlXY.AddPen(2,Color.Blue,1);
            PlotControlXY.AddPoint(startX,0);
            PlotControlXY.AddPoint(stopX,0);
            PlotControlXY.Invalidate();
		}

        /// <summary>
        /// Draws 500 unconnected points of (sin a, cos a) for a from 0 to just under 2π, which
        /// trace the unit circle. This plot ignores the start and stop fields.
        /// </summary>
        private void buttonSinVsCos_Click(object sender, System.EventArgs e)
        {
            PlotControlXY.Reset();
            PlotControlXY.XTickValue = .1F;
            PlotControlXY.YTickValue = .1F;
            PlotControlXY.XOrigin = -1.5F;
            PlotControlXY.YOrigin = -1;
            PlotControlXY.LabelX = "Sine of Angle";
            PlotControlXY.LabelY = "Cosine of Angle";
            PlotControlXY.NumberOfPens = 1;
            PlotControlXY.AddPen(0,Color.Green,2);
            PlotControlXY.m_bConnectPoints = false;
            for (float angle = 0; angle < pi2; angle += pi2/500)
                PlotControlXY.AddPoint((float)Math.Sin(angle),(float)Math.Cos(angle));
            PlotControlXY.Invalidate();
        }

        /// <summary>
        /// Validates on every edit. Empty text leaves the button enabled, because the click helper
        /// then keeps the current value; otherwise the button is enabled only if the text parses
        /// within float range. A trailing space acts as a commit: typing "150 " trims to "150" and
        /// applies it at once when it parsed.
        /// </summary>
        private void textBoxStartX_TextChanged(object sender, System.EventArgs e)
        {
            // When leading spaces are removed, writing Text back raises TextChanged again on the
            // trimmed text.
            textBoxStartX.Text = textBoxStartX.Text.TrimStart(' ');
            if (textBoxStartX.Text == "")
                {buttonStartX.Enabled = true;return;}
            string t = textBoxStartX.Text;
            buttonStartX.Enabled = IsFloat(t);
            int i = t.Length;
            if (i > 0 && t[i-1] == ' ')
            {
                textBoxStartX.Text = textBoxStartX.Text.Trim(' ');
                textBoxStartX.SelectionStart = textBoxStartX.Text.Length;
                if (buttonStartX.Enabled) buttonStartX_Click();
            }
        }

        private void textBoxStartX_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter applies the value only when validation has enabled the button.
            if (e.KeyCode == Keys.Enter && buttonStartX.Enabled) buttonStartX_Click();
            if (e.KeyCode == Keys.Escape) Dispose();
        }

        private void buttonStartX_Click(object sender, System.EventArgs e)
		{
			buttonStartX_Click();
		}

        private void buttonStartX_Click()
        {
            // Empty text keeps the previous startX. The box is then rewritten from the stored
            // float, so "1e3" comes back as "1000".
            if (textBoxStartX.Text != "") startX = (float)Convert.ToDouble(textBoxStartX.Text);
            textBoxStartX.Text = startX.ToString();
            DisplayStartX();
            textBoxStartX.Focus();
            textBoxStartX.SelectionStart = textBoxStartX.Text.Length;
       }

        private void DisplayStartX()        { labelStartX.Text = "Start X = "+startX;}

        /// <summary>
        /// Same validation and trailing-space commit as the Start X box, applied to startY.
        /// </summary>
        private void textBoxStartY_TextChanged(object sender, System.EventArgs e)
        {
            textBoxStartY.Text = textBoxStartY.Text.TrimStart(' ');
            if (textBoxStartY.Text == "")
                {buttonStartY.Enabled = true;return;}
            string t = textBoxStartY.Text;
            buttonStartY.Enabled = IsFloat(t);
            int i = t.Length;
            if (i > 0 && t[i-1] == ' ')
            {
                textBoxStartY.Text = textBoxStartY.Text.Trim(' ');
                textBoxStartY.SelectionStart = textBoxStartY.Text.Length;
                if (buttonStartY.Enabled) buttonStartY_Click();
            }
        }

        private void textBoxStartY_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
                if (e.KeyCode == Keys.Enter && buttonStartY.Enabled) buttonStartY_Click();
                if (e.KeyCode == Keys.Escape) Dispose();
        }

        private void buttonStartY_Click(object sender, System.EventArgs e)
        {
			buttonStartY_Click();
		}

        private void buttonStartY_Click()
        {
            if (textBoxStartY.Text != "") startY = (float)Convert.ToDouble(textBoxStartY.Text);
            textBoxStartY.Text = startY.ToString();
            DisplayStartY();
            textBoxStartY.Focus();
            textBoxStartY.SelectionStart = textBoxStartY.Text.Length;
        }

        private void DisplayStartY()        { labelStartY.Text = "Start Y = "+startY;}

        /// <summary>
        /// Same validation and trailing-space commit as the Start X box, applied to stopX.
        /// </summary>
        private void textBoxStopX_TextChanged(object sender, System.EventArgs e)
        {
            textBoxStopX.Text = textBoxStopX.Text.TrimStart(' ');
            if (textBoxStopX.Text == "")
                {buttonStopX.Enabled = true;return;}
            string t = textBoxStopX.Text;
            buttonStopX.Enabled = IsFloat(t);
            int i = t.Length;
            if (i > 0 && t[i-1] == ' ')
            {
                textBoxStopX.Text = textBoxStopX.Text.Trim(' ');
                textBoxStopX.SelectionStart = textBoxStopX.Text.Length;
                if (buttonStopX.Enabled) buttonStopX_Click();
            }
        }

        private void textBoxStopX_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
                if (e.KeyCode == Keys.Enter && buttonStopX.Enabled) buttonStopX_Click();
                if (e.KeyCode == Keys.Escape) Dispose();
        }

        private void buttonStopX_Click(object sender, System.EventArgs e)
        {
			buttonStopX_Click();
		}

        private void buttonStopX_Click()
        {
            if (textBoxStopX.Text != "") stopX = (float)Convert.ToDouble(textBoxStopX.Text);
            textBoxStopX.Text = stopX.ToString();
            DisplayStopX();
            textBoxStopX.Focus();
            textBoxStopX.SelectionStart = textBoxStopX.Text.Length;
        }

        private void DisplayStopX()         { labelStopX.Text = "Stop X = "+stopX;}

        public static bool IsFloat(string st)
        {
            // Parses as double, then narrows to float before the range check, so a value beyond
            // float range becomes infinity and is rejected: "1e39" gives false, "3e38" gives true.
            // A NaN result fails both comparisons, and unparsable text is caught, so both give
            // false.
            try {double x = (float)double.Parse(st);
                if (-large <= x && x <= large) return true; else return false;}
            catch {return false;}
        }

        private void buttonExit_Click(object sender, System.EventArgs e)
        {
            // The shared abort flag is set first, so any plot loop still checking Common.abortCalc
            // stops, and then the form closes.
            Common.abortCalc = true;
            Dispose();
        }

        private void buttonAbout_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Shows the about box modally; any exception is written to the console and
                // otherwise ignored.
                AboutForm aboutForm = new AboutForm();
                aboutForm.ShowDialog();
                if (aboutForm.DialogResult == DialogResult.Cancel) aboutForm.Dispose();
           }
            catch (Exception ex) {Console.WriteLine(ex.Message); return;}
        }

        private void buttonPlotKite_Click(object sender, System.EventArgs e)
        {
			buttonPlotKite_Click();
		}

        /// <summary>
        /// Plots three pieces: a green path from the origin, then a red piece beyond each end, each
        /// red piece starting with a tension mark. Tick size is rounded up to a multiple of 100, so
        /// a raw 237 becomes 300. Y uses the same tick, so both axes share one scale.
        /// </summary>
        private void buttonPlotKite_Click()
        {
            Common.abortCalc = false;
            // Extremes are reset before the early return. An empty or inverted window therefore
            // leaves them at the opposite extremes, which ScaleAndPlot replaces with defaults.
            maxX = double.MinValue;
            minY = double.MaxValue;
            if (startX >= stopX) return;
            PlotControlXY.Reset();
            PlotControlXY.NumberOfPens = 3;
            PlotControlXY.XTickValue = (float)Math.Ceiling((stopX-startX)*PlotControl.kScreenScale/PlotControl.kPixelsForX);
            PlotControlXY.XTickValue = 100*(float)Math.Ceiling(PlotControlXY.XTickValue/100.0);
            PlotControlXY.YTickValue = PlotControlXY.XTickValue;
            PlotControlXY.XOrigin = startX;
            PlotControlXY.YOrigin = startY;
            PlotControlXY.LabelX = "X - Down Range in feet (" + PlotControlXY.XTickValue + " Feet per tick)"+
                                   " - Flight Number "+flightNo;
            PlotControlXY.LabelY = "Y - Altitude in feet";
            PlotControlXY.AddPen(0,Color.Green,2);
            PlotControlXY.m_bConnectPoints = true;
            FlyAKite.GetParam();
            FlyAKite.GetCase(flightNo);
            // When factorC is zero, the factor is computed for this one flight by setting start
            // and stop to it, and the case is read again.
            if (FlyAKite.factorC == 0)
            {
                FlyAKite.Param.start = flightNo;
                FlyAKite.Param.stop = flightNo;
                FlyAKite.CompFactor();
                FlyAKite.GetCase(flightNo);
            }
            FlyAKite.ResetToFlyer();
            double X = 0;
            // The integration step is the tick divided by the control's screen scale.
            double dX = PlotControlXY.XTickValue/PlotControl.kScreenScale;
            PlotControlXY.AddPoint(0,0);
            // First piece: X runs from 0 toward lengthD, and the last target is clamped so the
            // piece ends exactly at lengthD. After each step the Vector position is plotted and
            // folded into maxX and minY.
            while (X < FlyAKite.lengthD && !Common.abortCalc)
            {
                double xMax = X+dX;
                if (xMax > FlyAKite.lengthD) xMax = FlyAKite.lengthD;
                FlyAKite.AIRK(ref X, xMax, dX);
                FlyAKite.RHSF();
                PlotControlXY.AddPoint((float)FlyAKite.Vector.x,(float)FlyAKite.Vector.y);
                if (FlyAKite.Vector.x > maxX) maxX = FlyAKite.Vector.x;
                if (FlyAKite.Vector.y < minY) minY = FlyAKite.Vector.y;                
            }
            PlotControlXY.AddPen(1,Color.Red,2);
            // The second piece starts with a mark at the end point and continues past lengthD
            // while x stays right of startX. It takes at most CNT steps, so the loop ends even if
            // x never falls below startX.
            DrawMark((float)FlyAKite.Vector.x,(float)FlyAKite.Vector.y,(float)FlyAKite.Vector.tX,(float)FlyAKite.Vector.tY);
            int count = 0;
            const int CNT = 2000;
            while (FlyAKite.Vector.x > startX && count < CNT && !Common.abortCalc)
            {
                count++;
                double xMax = X+dX;
                FlyAKite.AIRK(ref X, xMax, dX);
                FlyAKite.RHSF();
                PlotControlXY.AddPoint((float)FlyAKite.Vector.x,(float)FlyAKite.Vector.y);
                if (FlyAKite.Vector.x > maxX) maxX = FlyAKite.Vector.x;
                if (FlyAKite.Vector.y < minY) minY = FlyAKite.Vector.y;                
            }
            PlotControlXY.AddPen(2,Color.Red,2);
            // The third piece restarts from the origin and steps X downward with a lower target,
            // under the same x and count limits.
            FlyAKite.ResetToFlyer();
            X = 0;
            DrawMark(0,0,(float)FlyAKite.Vector.tX,(float)FlyAKite.Vector.tY);
            count = 0;
            while (FlyAKite.Vector.x > startX && count < CNT && !Common.abortCalc)
            {
                count++;
                double xMax = X-dX;
                FlyAKite.AIRK(ref X, xMax, dX);
                FlyAKite.RHSF();
                PlotControlXY.AddPoint((float)FlyAKite.Vector.x,(float)FlyAKite.Vector.y);
                if (FlyAKite.Vector.x > maxX) maxX = FlyAKite.Vector.x;
                if (FlyAKite.Vector.y < minY) minY = FlyAKite.Vector.y;                
            }               
            // The flag is cleared here and at the start, so an abort only cuts short the plot that
            // was running when it was set.
            Common.abortCalc = false;
            PlotControlXY.Invalidate();
		}

        private void DrawMark(float x, float y, float tX, float tY)
        {
       		// Draws a bar through (x, y) perpendicular to (tX, tY), since the offset (-B, C) is
       		// proportional to (-tY, tX). Its half-length is 0.3 tick times the vector's length
       		// over tensionC. The path goes out to one end, back, out to the other end and back to
       		// (x, y), so the connected curve that follows in the same pen resumes from the mark's
       		// centre. Example: tX 0, tY equal to tensionC and a 100 tick give B 30 and C 0, a bar
       		// from x-30 to x+30.
       		float Q1 = .75F;
       		float B = .3F*PlotControlXY.XTickValue*tY/(float)FlyAKite.tensionC;
       		float C = .3F*PlotControlXY.XTickValue*tX/(float)FlyAKite.tensionC;
            PlotControlXY.AddPoint(x,y);
            PlotControlXY.AddPoint(x-Q1*B,y+Q1*C);
            PlotControlXY.AddPoint(x-B,y+C);
            PlotControlXY.AddPoint(x-Q1*B,y+Q1*C);            
            PlotControlXY.AddPoint(x+Q1*B,y-Q1*C);            
            PlotControlXY.AddPoint(x+B,y-C);            
            PlotControlXY.AddPoint(x+Q1*B,y-Q1*C);            
            PlotControlXY.AddPoint(x,y);            
        }
        
        private void textBoxFlightNo_TextChanged(object sender, System.EventArgs e)
        {
            // Enables the button only for a whole number from 1 to FlyAKite.Param.lines. Empty
            // text stays enabled, and a trailing space commits as in the other boxes.
            textBoxFlightNo.Text = textBoxFlightNo.Text.TrimStart(' ');
            if (textBoxFlightNo.Text == "")
                {buttonFlightNo.Enabled = true;return;}
            string t = textBoxFlightNo.Text;
            if (Global.IsInt32(t))
            {
                int n = Convert.ToInt32(t);
                buttonFlightNo.Enabled = (1 <= n & n <= FlyAKite.Param.lines);
            }
            else buttonFlightNo.Enabled = false;
            int i = t.Length;
            if (i > 0 && t[i-1] == ' ')
            {
                textBoxFlightNo.Text = textBoxFlightNo.Text.Trim(' ');
                textBoxFlightNo.SelectionStart = textBoxFlightNo.Text.Length;
                if (buttonFlightNo.Enabled) buttonFlightNo_Click();
            }
        }

        private void textBoxFlightNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
                if (e.KeyCode == Keys.Enter && buttonFlightNo.Enabled) buttonFlightNo_Click();
                if (e.KeyCode == Keys.Escape) Dispose();
        }

        private void buttonFlightNo_Click(object sender, System.EventArgs e)
        {
            // A number above Param.lines is clamped down to it before applying, so 12 with 10
            // lines becomes 10.
            if (textBoxFlightNo.Text != "" && Convert.ToInt32(textBoxFlightNo.Text) > FlyAKite.Param.lines)
                textBoxFlightNo.Text = FlyAKite.Param.lines.ToString();
			buttonFlightNo_Click();
		}

        private void buttonFlightNo_Click()
        {
            if (textBoxFlightNo.Text != "") flightNo = Convert.ToInt32(textBoxFlightNo.Text);
            textBoxFlightNo.Text = flightNo.ToString();
            DisplayFlightNo();
            textBoxFlightNo.Focus();
            textBoxFlightNo.SelectionStart = textBoxFlightNo.Text.Length;
        }

        private void DisplayFlightNo()      { labelFlightNo.Text = "Flight # = "+flightNo+
                                                                   " of "+FlyAKite.Param.lines;}

        private void buttonAuto_Click(object sender, System.EventArgs e)
        {
			// Focus is moved back to this button because the helpers called during the plot move
			// it to the text boxes.
			buttonAuto_Click();
			buttonAuto.Focus();
		}

        private void buttonAuto_Click()
        {
            AutoDisplay();
        }

        /// <summary>
        /// Two passes are needed because ScaleAndPlot sizes the axes from the maxX and minY
        /// left by the previous plot, and only then plots. The first pass records this flight's
        /// extents. The second rounds them out to whole thousands and redraws. Example: maxX 12345
        /// and minY -2345 give Stop X 13000 and Start Y -3000.
        /// </summary>
        private void AutoDisplay()
        {
            // compute
            ScaleAndPlot();
            ScaleAndPlot();
        }

        private void ScaleAndPlot()
        {
            // Start X is left unchanged. Only the right and bottom edges follow the last extremes,
            // and they go through the text boxes and helpers so boxes and labels show the new
            // values.
            stopX = 1000*(float)Math.Ceiling(maxX/1000);
            startY = 1000*(float)Math.Floor(minY/1000);
            // If maxX still holds double.MinValue, as after a plot that returned early, the float
            // result is negative infinity, which is below float.MinValue, so Stop X falls back to
            // 1000. The Start Y check does the same in the other direction with -1000.
            if (stopX < float.MinValue) stopX = 1000;
            if (startY > float.MaxValue) startY = -1000;
            // simulate
            textBoxStartY.Text = startY.ToString();
            buttonStartY_Click();
            textBoxStopX.Text = stopX.ToString();
            buttonStopX_Click();
            // plot
            buttonPlotKite_Click();
        }

        private void timerPlot_Tick(object sender, System.EventArgs e)
        {
            // Runs every 500 ms. Rerunning the flight box validation keeps the button state
            // correct when Param.lines changes, and flightNo is clamped to the current count
            // before the label is refreshed.
            if (!Global.runFormUp) {Dispose(); return;}
            textBoxFlightNo_TextChanged(sender,e);
            if (flightNo > FlyAKite.Param.lines)
            {
                flightNo = FlyAKite.Param.lines;
            }
            DisplayFlightNo();
        }

        private void buttonExit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            TestExit(e);
        }

        private void TestExit(System.Windows.Forms.KeyEventArgs e)
        {
            // Shared Escape handler for every button and the plot control; the KeyDown handlers
            // below delegate here.
            if (e.KeyCode == Keys.Escape) Dispose();
        }

        private void buttonPrev_Click(object sender, System.EventArgs e)
        {
            flightNo--;
            // Wraps from flight 1 to the last flight. Setting the text box reruns its validation,
            // and the auto display then plots the new flight.
            if (flightNo < 1) flightNo = FlyAKite.Param.lines;
            textBoxFlightNo.Text = flightNo.ToString();
            DisplayFlightNo();
            AutoDisplay();
            buttonPrev.Focus();
        }

        private void buttonNext_Click(object sender, System.EventArgs e)
        {
            flightNo++;
            // Wraps from the last flight back to flight 1, then replots as Prev does.
            if (flightNo > FlyAKite.Param.lines) flightNo = 1;
            textBoxFlightNo.Text = flightNo.ToString();
            DisplayFlightNo();
            AutoDisplay();
            buttonNext.Focus();
        }

        private void buttonLoad_Click(object sender, System.EventArgs e)
        {
            // Reloads data through RunForm. The next timer tick then brings the flight controls in
            // line with the current Param.lines.
            RunForm.buttonLoad_Click();
            buttonLoad.Focus();
        }

        private void buttonSinCos_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            TestExit(e);
        }

        private void buttonStartX_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            TestExit(e);
        }

        private void buttonStopX_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            TestExit(e);
        }

        private void buttonSinVsCos_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            TestExit(e);
        }

        private void buttonLoad_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            TestExit(e);
        }

        private void buttonAbout_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            TestExit(e);
        }

        private void buttonPlotKite_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            TestExit(e);
        }

        private void buttonStartY_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            TestExit(e);
        }

        private void buttonFlightNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            TestExit(e);
        }

        private void buttonPrev_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            TestExit(e);
        }

        private void buttonNext_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            TestExit(e);
        }

        private void buttonAuto_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            TestExit(e);
        }

        private void PlotControlXY_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            TestExit(e);
        }
    }
}
