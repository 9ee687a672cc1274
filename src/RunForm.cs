/*
 * A run window that shows program output in a read-only text box, with a row of buttons, menu
 * items and function keys that drive the static state held in Common, Global and FlyAKite. Run
 * sets that shared state up once and gives Common this form's output box and log button, so output
 * written through Common lands here. Every button and the output box send KeyDown to FunctionKeys,
 * which calls the same handlers as the buttons. Load Data parses a text file into FlyAKite.Param
 * and FlyAKite.Data, and Show Data prints them back as a table. Closing ends logging, then either
 * quits through the startup form or shows that form again, depending on tQuitFlag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MyNamespace
{
	public class RunForm : Form
	{
		private RichTextBox richTextOut;
		public static int helpHeight = 490;
		public static int helpWidth = 728;
		/// <summary>
		/// The constructor applies these as the outer Width and Height after InitializeComponent,
		/// so they replace the designer's ClientSize of 666 by 529.
		/// </summary>
		public static int runHeight = 564;
		public static int runWidth = 674;
		private MainMenu mainMenuRun;
		private MenuItem menuItemFile;
		private MenuItem menuItemExit;
		private MenuItem menuItemHelp;
		private MenuItem menuItemHelpForm;
		private MenuItem menuItemAbout;
		private Button buttonClearLogFile;
		private Button buttonLog;
		private Button buttonClearOutput;
		private Timer timerRun;
		private Button buttonConfiguration;
		public Button buttonPlot;
		private Button buttonQuit;
		private Label labelCtrlF9;
		private Label labelF9;
		private Label labelF6;
		private Label labelF11;
		private Label labelF8;
		private Label labelF12;
		private Label labelF2;
		private Button buttonCalculate;
		private Button buttonLoad;
		private Label labelF7;
		private Button buttonAbortCalc;
		private Label labelEsc;
		private Button buttonShowData;
		private Label labelF5;
		//Required by designer - do not delete
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Read in RunForm_Closing. True disposes this form and calls TotalQuit on the startup
		/// form; false shows the startup form again. Run and the Exit menu set it true, while the
		/// Quit button and F2 set it false.
		/// </summary>
		private bool tQuitFlag;
		/// <summary>
		/// Set by Run and used by RunForm_Closing to either quit or return to the caller.
		/// </summary>
		private StartupForm objStartupForm;

		//This is the base constructor - do not delete
		public RunForm()
		{
			InitializeComponent();
			// Global.runTextOut must be set before anything writes output through Global. A second
			// form, made while one is up, leaves them with the first, since Run disposes it.
			if (!Global.runFormUp)
			{
				Global.runTextOut = richTextOut;
				Global.runTextOut.Clear();
				Global.objRunForm = this;
			}
			// This is the outer size, including the border and menu, so the window is centred
			// again after the resize.
			Width = runWidth;
			Height = runHeight;
			CenterToScreen();
		}
		//Clean up any resources being used - do not delete
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//Required by designer - do not delete
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MyNamespace.RunForm));
			this.richTextOut = new System.Windows.Forms.RichTextBox();
			this.mainMenuRun = new System.Windows.Forms.MainMenu();
			this.menuItemFile = new System.Windows.Forms.MenuItem();
			this.menuItemExit = new System.Windows.Forms.MenuItem();
			this.menuItemHelp = new System.Windows.Forms.MenuItem();
			this.menuItemHelpForm = new System.Windows.Forms.MenuItem();
			this.menuItemAbout = new System.Windows.Forms.MenuItem();
			this.buttonClearLogFile = new System.Windows.Forms.Button();
			this.buttonLog = new System.Windows.Forms.Button();
			this.buttonClearOutput = new System.Windows.Forms.Button();
			this.buttonConfiguration = new System.Windows.Forms.Button();
			this.buttonQuit = new System.Windows.Forms.Button();
			this.timerRun = new System.Windows.Forms.Timer(this.components);
			this.labelF9 = new System.Windows.Forms.Label();
			this.labelF6 = new System.Windows.Forms.Label();
			this.labelF11 = new System.Windows.Forms.Label();
			this.labelCtrlF9 = new System.Windows.Forms.Label();
			this.labelF8 = new System.Windows.Forms.Label();
			this.labelF12 = new System.Windows.Forms.Label();
			this.labelF2 = new System.Windows.Forms.Label();
			this.buttonPlot = new System.Windows.Forms.Button();
			this.buttonCalculate = new System.Windows.Forms.Button();
			this.buttonLoad = new System.Windows.Forms.Button();
			this.labelF7 = new System.Windows.Forms.Label();
			this.buttonAbortCalc = new System.Windows.Forms.Button();
			this.labelEsc = new System.Windows.Forms.Label();
			this.buttonShowData = new System.Windows.Forms.Button();
			this.labelF5 = new System.Windows.Forms.Label();
			this.SuspendLayout();

			this.richTextOut.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.richTextOut.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold,
			System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.richTextOut.Location = new System.Drawing.Point(0, 88);
			this.richTextOut.Name = "richTextOut";
			this.richTextOut.ReadOnly = true;
			this.richTextOut.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
			this.richTextOut.Size = new System.Drawing.Size(664, 440);
			this.richTextOut.TabIndex = 13;
			this.richTextOut.Text = "";
			
			this.richTextOut.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTextOut_KeyDown);
			
			
			//
			// mainMenuRun
			//
			mainMenuRun.MenuItems.AddRange(
			new System.Windows.Forms.MenuItem[] { menuItemFile, menuItemHelp });

			//
			// menuItemFile
			//
			menuItemFile.Index = 0;
			menuItemFile.MenuItems.AddRange(
			new System.Windows.Forms.MenuItem[] { menuItemExit });
			menuItemFile.Text = " &File ";
						
			//
			// menuItemExit
			//
			menuItemExit.Index = 0;
			menuItemExit.Text = "E&xit";
			
			menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
			
			//
			// menuItemHelp
			//
			menuItemHelp.Index = 1;
			menuItemHelp.MenuItems.AddRange(
			new System.Windows.Forms.MenuItem[] { menuItemHelpForm, menuItemAbout });
			menuItemHelp.Text = " &Help F1 ";
			
			//
			// menuItemHelpForm
			//
			menuItemHelpForm.Index = 0;
			menuItemHelpForm.Text = "&Help Form        F1";
			
			menuItemHelpForm.Click += new System.EventHandler(this.menuItemHelpForm_Click);
			
			//
			// menuItemAbout
			//
			menuItemAbout.Index = 1;
			menuItemAbout.Text = "&About...";
			
			menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
			
			//
			// buttonClearLogFile
			//
			this.buttonClearLogFile.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Bold);
			this.buttonClearLogFile.Location = new System.Drawing.Point(16, 8);
			this.buttonClearLogFile.Name = "buttonClearLogFile";
			this.buttonClearLogFile.Size = new System.Drawing.Size(88, 23);
			this.buttonClearLogFile.TabIndex = 1;
			this.buttonClearLogFile.Text = "Clear Log File";
			
			this.buttonClearLogFile.Click += new System.EventHandler(this.buttonClearLogFile_Click);
			
			this.buttonClearLogFile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonClearLogFile_KeyDown);
			
			//
			// buttonLog
			//
			this.buttonLog.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.buttonLog.Font = new System.Drawing.Font("Tahoma", 7.75f, System.Drawing.FontStyle.Bold);
			this.buttonLog.Location = new System.Drawing.Point(120, 8);
			this.buttonLog.Name = "buttonLog";
			this.buttonLog.Size = new System.Drawing.Size(88, 23);
			this.buttonLog.TabIndex = 2;
			this.buttonLog.Text = "Logging Is Off";
			
			this.buttonLog.Click += new System.EventHandler(this.buttonLog_Click);
			
			this.buttonLog.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonLog_KeyDown);

			//
			// buttonClearOutput
			//
			this.buttonClearOutput.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold,
			System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonClearOutput.Location = new System.Drawing.Point(432, 8);
			this.buttonClearOutput.Name = "buttonClearOutput";
			this.buttonClearOutput.Size = new System.Drawing.Size(88, 23);
			this.buttonClearOutput.TabIndex = 4;
			this.buttonClearOutput.Text = "Clear Output";
			
			this.buttonClearOutput.Click += new System.EventHandler(this.buttonClearOutput_Click);
			
			this.buttonClearOutput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonClearOutput_KeyDown);

			//
			// buttonConfiguration
			//
			this.buttonConfiguration.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Bold);
			this.buttonConfiguration.Location = new System.Drawing.Point(224, 48);
			this.buttonConfiguration.Name = "buttonConfiguration";
			this.buttonConfiguration.Size = new System.Drawing.Size(88, 23);
			this.buttonConfiguration.TabIndex = 6;
			this.buttonConfiguration.Text = "Config./Edit";
			
			this.buttonConfiguration.Click += new System.EventHandler(this.buttonConfiguration_Click);
			
			
			this.buttonConfiguration.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonConfiguration_KeyDown);

			//
			// buttonQuit
			//
			this.buttonQuit.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold,
			System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonQuit.Location = new System.Drawing.Point(600, 48);
			this.buttonQuit.Name = "buttonQuit";
			this.buttonQuit.Size = new System.Drawing.Size(48, 23);
			this.buttonQuit.TabIndex = 10;
			this.buttonQuit.Text = "Quit";
			
			this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
			
			this.buttonQuit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonQuit_KeyDown);

			//
			// timerRun
			//
			this.timerRun.Enabled = true;
			this.timerRun.Interval = 1000;
			
			this.timerRun.Tick += new System.EventHandler(this.timerRun_Tick);
			
			//
			// labelF9
			//
			this.labelF9.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular,
			System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelF9.Location = new System.Drawing.Point(152, 32);
			this.labelF9.Name = "labelF9";
			this.labelF9.Size = new System.Drawing.Size(24, 16);
			this.labelF9.TabIndex = 17;
			this.labelF9.Text = "F9";
			//
			// labelF6
			//
			this.labelF6.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular,
			System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelF6.Location = new System.Drawing.Point(256, 72);
			this.labelF6.Name = "labelF6";
			this.labelF6.Size = new System.Drawing.Size(24, 16);
			this.labelF6.TabIndex = 20;
			this.labelF6.Text = "F6";
			
			//
			// labelF11
			//
			this.labelF11.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular,
			System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelF11.Location = new System.Drawing.Point(464, 32);
			this.labelF11.Name = "labelF11";
			this.labelF11.Size = new System.Drawing.Size(24, 16);
			this.labelF11.TabIndex = 25;
			this.labelF11.Text = "F11";
			//
			// labelCtrlF9
			//
			this.labelCtrlF9.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular,
			System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCtrlF9.Location = new System.Drawing.Point(40, 32);
			this.labelCtrlF9.Name = "labelCtrlF9";
			this.labelCtrlF9.Size = new System.Drawing.Size(40, 16);
			this.labelCtrlF9.TabIndex = 26;
			this.labelCtrlF9.Text = "Ctrl+F9";
			//
			// labelF8
			//
			this.labelF8.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular,
			System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelF8.Location = new System.Drawing.Point(464, 72);
			this.labelF8.Name = "labelF8";
			this.labelF8.Size = new System.Drawing.Size(24, 16);
			this.labelF8.TabIndex = 27;
			this.labelF8.Text = "F8";
			
			//
			// labelF12
			//
			this.labelF12.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular,
			System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelF12.Location = new System.Drawing.Point(552, 72);
			this.labelF12.Name = "labelF12";
			this.labelF12.Size = new System.Drawing.Size(24, 16);
			this.labelF12.TabIndex = 30;
			this.labelF12.Text = "F12";
			//
			// labelF2
			//
			this.labelF2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular,
			System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelF2.Location = new System.Drawing.Point(616, 72);
			this.labelF2.Name = "labelF2";
			this.labelF2.Size = new System.Drawing.Size(24, 16);
			this.labelF2.TabIndex = 28;
			this.labelF2.Text = "F2";
			
			//
			// buttonPlot
			//
			this.buttonPlot.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold,
			System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonPlot.Location = new System.Drawing.Point(536, 48);
			this.buttonPlot.Name = "buttonPlot";
			this.buttonPlot.Size = new System.Drawing.Size(48, 23);
			this.buttonPlot.TabIndex = 9;
			this.buttonPlot.Text = "Plot";
			
			this.buttonPlot.Click += new System.EventHandler(this.buttonPlot_Click);
			
			this.buttonPlot.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonPlot_KeyDown);

			//
			// buttonCalculate
			//
			this.buttonCalculate.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold,
			System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonCalculate.Location = new System.Drawing.Point(432, 48);
			this.buttonCalculate.Name = "buttonCalculate";
			this.buttonCalculate.Size = new System.Drawing.Size(88, 23);
			this.buttonCalculate.TabIndex = 8;
			this.buttonCalculate.Text = "Calculate";
			
			this.buttonCalculate.Click += new System.EventHandler(this.buttonCalculate_Click);
			
			this.buttonCalculate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonCalculate_KeyDown);

			//
			// buttonLoad
			//
			this.buttonLoad.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.buttonLoad.Location = new System.Drawing.Point(328, 48);
			this.buttonLoad.Name = "buttonLoad";
			this.buttonLoad.Size = new System.Drawing.Size(88, 23);
			this.buttonLoad.TabIndex = 7;
			this.buttonLoad.Text = "Load Data";
			
			this.buttonLoad.Click += new System.EventHandler(buttonLoad_Click);
			
			this.buttonLoad.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonLoad_KeyDown);
			//
			// labelF7
			//
			this.labelF7.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.labelF7.Location = new System.Drawing.Point(360, 72);
			this.labelF7.Name = "labelF7";
			this.labelF7.Size = new System.Drawing.Size(24, 16);
			this.labelF7.TabIndex = 32;
			this.labelF7.Text = "F7";
			
			//
			// buttonAbortCalc
			//
			this.buttonAbortCalc.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Bold);
			this.buttonAbortCalc.Location = new System.Drawing.Point(16, 48);
			this.buttonAbortCalc.Name = "buttonAbortCalc";
			this.buttonAbortCalc.Size = new System.Drawing.Size(88, 23);
			this.buttonAbortCalc.TabIndex = 5;
			this.buttonAbortCalc.Text = "Abort Calc.";
			
			this.buttonAbortCalc.Click += new System.EventHandler(this.buttonAbortCalc_Click);
			
			this.buttonAbortCalc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonAbortCalc_KeyDown);
			//
			// labelEsc
			//
			this.labelEsc.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular,
			System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelEsc.Location = new System.Drawing.Point(48, 72);
			this.labelEsc.Name = "labelEsc";
			this.labelEsc.Size = new System.Drawing.Size(24, 16);
			this.labelEsc.TabIndex = 34;
			this.labelEsc.Text = "Esc";
			//
			// buttonShowData
			//
			this.buttonShowData.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.buttonShowData.Location = new System.Drawing.Point(328, 8);
			this.buttonShowData.Name = "buttonShowData";
			this.buttonShowData.Size = new System.Drawing.Size(88, 23);
			this.buttonShowData.TabIndex = 3;
			this.buttonShowData.Text = "Show Data";
			
			this.buttonShowData.Click += new System.EventHandler(this.buttonShowData_Click);
			
			this.buttonShowData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonShowData_KeyDown);
			//
			// labelF5
			//
			this.labelF5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.labelF5.Location = new System.Drawing.Point(360, 32);
			this.labelF5.Name = "labelF5";
			this.labelF5.Size = new System.Drawing.Size(24, 16);
			this.labelF5.TabIndex = 36;
			this.labelF5.Text = "F5";
			//
			// RunForm
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(666, 529);
			Controls.Add(labelF5);
			Controls.Add(buttonShowData);
			Controls.Add(labelEsc);
			Controls.Add(buttonAbortCalc);
			Controls.Add(labelF7);
			Controls.Add(buttonLoad);
			Controls.Add(labelF12);
			Controls.Add(buttonPlot);
			Controls.Add(labelF2);
			Controls.Add(labelF8);
			Controls.Add(labelCtrlF9);
			Controls.Add(labelF11);
			Controls.Add(labelF6);
			Controls.Add(labelF9);
			Controls.Add(buttonQuit);
			Controls.Add(buttonCalculate);
			Controls.Add(buttonConfiguration);
			Controls.Add(buttonClearOutput);
			Controls.Add(buttonLog);
			Controls.Add(buttonClearLogFile);
			Controls.Add(richTextOut);
			Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			Menu = mainMenuRun;
			Name = "RunForm";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "<App.Title> - Run";
			Resize += new System.EventHandler(this.RunForm_Resize);
			Closing += new System.ComponentModel.CancelEventHandler(this.RunForm_Closing);
			this.ResumeLayout(false);
		}
		/// <summary>
		/// Only the first form shown runs setup. If a run form is already up, this instance is
		/// disposed and not shown.
		/// </summary>
		public void Run(int iMaxFlights, MyNamespace.StartupForm callerForm)
		{
			
			
			if (Global.runFormUp)
			{
				Dispose();
			}
			else
			{
				
				
				// With true as the default, closing from the window frame quits the whole program.
				tQuitFlag = true;
                Global.runFormUp = true;
                Global.programURL = "http://www.kitepages.example/FlyAKite/";
				Show();
				Text = Global.title + " - Run";
				
				objStartupForm = callerForm;
				// These instances are discarded and only their constructors run, with iMaxFlights
				// passed to FlyAKite.
				new Common();
				new FlyAKite(iMaxFlights);
				
				// Only unset values are filled, so any value set before Run is kept. A
				// selectFilter of 0 becomes 1.
				if (Common.homeDir == null) Common.homeDir = System.Environment.CurrentDirectory;
				if (Common.selectPath == null) Common.selectPath = Common.homeDir;
				if (Common.selectFile == null) Common.selectFile = "";
				if (Common.selectFilter == 0) Common.selectFilter = 1;
				// From here on, Common writes to this form's output box and has a reference to the
				// log button.
				Common.outS = Global.runTextOut;
				Common.runCmdLog = buttonLog;
				Global.runTextOut.Clear();
				ClearOutput();
				Common.running = false;
				Common.DoubleSpace();
				
				this.buttonPlot.Focus();
				
			} // end if this is the first time this form is shown
			
		} // end public void Run( )
		
		void buttonCalculate_Click(System.Object sender, System.EventArgs e)
		{
			buttonCalculate_Click();
		}
		/// <summary>
		/// The public form without arguments lets FunctionKeys and other code run the same action
		/// without an event sender.
		/// </summary>
		public void buttonCalculate_Click()
		{
			Calculate();
		}
		public static void Calculate()
		{
			FlyAKite.CompFactor();
			FocusBothUs();
		}
		/// <summary>
		/// The caret goes after the last character, so the box scrolls to the newest output and key
		/// presses reach FunctionKeys through richTextOut_KeyDown.
		/// </summary>
		public static void FocusBothUs()
		{
			Global.runTextOut.Select(Global.runTextOut.Text.Length,0);
			Global.runTextOut.Focus();
		} // end public static void FocusBothUs( )
		public static void ClearOutput()
		{
			// A new DateTimePicker's Value is the current time, which is used here as the time
			// stamp.
			DateTimePicker dateTimeNow = new DateTimePicker();
			string dateString = dateTimeNow.Value.ToString(); // set the time stamp
			
			Common.DoubleSpace();
			Global.runTextOut.Text = "";
			Common.WriteLn2("Output Screen: Cleared " + dateString);

			Common.WriteLn(Global.runTextOut, null, Global.title + ", " + Global.version);
            // The "Run on" line is written only when Global.system is non-empty.
            if (Global.system != "")
				Common.WriteLn("Run on: " + Global.system);
			Common.WriteLn();
		} // end public void ClearOutput( )
		
		public static void HelpForm()
		{
			// A new help form opens only while Global.helpUp is below 3. Otherwise F1 and the menu
			// item do nothing.
			if (Global.helpUp < 3)
			{
				HelpForm help = new HelpForm();
				help.Show();
				help.Help();
			}
			
		} // end public void HelpForm( )
		
		void buttonClearLogFile_Click(System.Object sender, System.EventArgs e)
		{
			
			Common.ClearLog();
			// The button text is matched to Common.logg after the clear.
			SetLogCaption();
			FocusBothUs();

		} // end private void buttonClearLogFile_Click( object sender, System.EventArgs e )
		
		void buttonClearOutput_Click(System.Object sender, System.EventArgs e)
		{
			ClearOutput();
		} // end void buttonClearOutput_Click
		void buttonLog_Click(System.Object sender, System.EventArgs e)
		{
			
			Common.ToggleLogg();
			FocusBothUs();

		} // end private void buttonLog_Click( object sender, System.EventArgs e )
		
		void buttonQuit_Click(System.Object sender, System.EventArgs e)
		{
			// False sends RunForm_Closing down the path that shows the startup form instead of
			// quitting.
			tQuitFlag = false;
			Close();
		} // end void buttonQuit_Click
		void buttonConfiguration_Click(System.Object sender, System.EventArgs e)
		{
			// Nothing opens while Common.configUp is true, so pressing F6 again does not stack
			// configuration forms.
			if (Common.configUp)
				return;
			ConfigForm config = new ConfigForm();
			config.Show();
			config.Config();
		} // end void buttonConfiguration_Click
		private void menuItemAbout_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				AboutForm about = new AboutForm();
				about.ShowDialog();
				// ShowDialog blocks until the dialog closes, and the form is disposed only when
				// its result is Cancel.
				if (about.DialogResult == System.Windows.Forms.DialogResult.Cancel)
					about.Dispose();
			}
			
			catch (System.Exception aboutError)
			{
				// Errors go to the console, not to the output box.
				Console.WriteLine(aboutError.Message);
			}
		} // end private void menuItemAbout_Click( object sender, System.EventArgs e )
		
		void menuItemExit_Click(System.Object sender, System.EventArgs e)
		{
			tQuitFlag = true;
			Close();
		} // end private void menuItemExit_Click( object sender, System.EventArgs e )
		
		private void menuItemHelpForm_Click(System.Object sender, System.EventArgs e)
		{
			Common.DoubleSpace();
			HelpForm();
		} // end private void menuItemHelpForm_Click( object sender, System.EventArgs e )
		
		public void SetLogCaption()
		{
			if (Common.logg)
			{
				// The text is compared first, so the caption is written only when it differs.
				if (buttonLog.Text != "Logging Is On") buttonLog.Text = "Logging Is On";
			}
			else
			{
				if (buttonLog.Text != "Logging Is Off") buttonLog.Text = "Logging Is Off";
			} // end if Common.logg
			
		} // end public void SetLogCaption( )
		
		private void timerRun_Tick(System.Object sender, System.EventArgs e)
		{
			// The timer is enabled in InitializeComponent and pumps pending window messages every
			// 1000 ms.
			System.Windows.Forms.Application.DoEvents();
		} // end private void timerRun_Tick( object sender, System.EventArgs e )
		
		/// <summary>
		/// F1 opens help, F2 returns to the startup form, F5 shows data, F6 opens configuration, F7
		/// loads, F8 calculates, F9 toggles logging (Ctrl+F9 clears the log), F11 clears output,
		/// F12 plots and Esc aborts. Other keys are ignored.
		/// </summary>
		private void FunctionKeys(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{

			if (e.KeyCode == Keys.F1)
			{
				HelpForm();
			}
			else if (e.KeyCode == Keys.F2)
			{
				tQuitFlag = false;
				Close();
			}
			else if (e.KeyCode == Keys.F5)
			{
				buttonShowData_Click(sender, e);
			}
			else if (e.KeyCode == Keys.F6)
			{
				buttonConfiguration_Click(sender, e);
			}
			else if (e.KeyCode == Keys.F7)
			{
				buttonLoad_Click();
			}
			else if (e.KeyCode == Keys.F8)
			{
				buttonCalculate_Click();
			}
			else if (e.KeyCode == Keys.F9)
			{
				// ModifierKeys must equal Control exactly, so Ctrl+Shift+F9 counts as plain F9 and
				// toggles logging.
				if (System.Windows.Forms.Control.ModifierKeys != System.Windows.Forms.Keys.Control)
					buttonLog_Click(sender, e);
				else
					buttonClearLogFile_Click(sender, e);
			}
			else if (e.KeyCode == Keys.F11)
			{
				buttonClearOutput_Click(sender, e);
			}
			else if (e.KeyCode == Keys.F12)
			{
				buttonPlot_Click();
			}
			else if (e.KeyCode == Keys.Escape)
			{
				buttonAbortCalc_Click(sender, e);
			}

		} // end private void FunctionKeys
		
		private void richTextOut_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			FunctionKeys(sender, e);
		} // end private void richTextOut_KeyDown
		
		private void RunForm_Resize(System.Object sender, System.EventArgs e)
		{
			// Quit sits at top 48 with height 23, so textTop is 48+23+18 = 89. The box fills the
			// rest of the client area with a 1-pixel margin.
			int textTop = buttonQuit.Top + buttonQuit.Height + 18;
			richTextOut.SetBounds(1, textTop, ClientRectangle.Width - 2, ClientRectangle.Height - textTop - 1);
		} // end private void RunForm_Resize( object sender, System.EventArgs e )
		
		private void RunForm_Closing(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{

			// While a calculation runs, the first close only sets the abort flags and cancels. The
			// second close, with muAbort now set, goes through.
			if ((!Common.muAbort) && (Common.running))
			{
				Common.muAbort = true;
				Common.abortCalc = true;
				Common.WriteSLn("When **Running**, select Quit twice to quit");
				Global.runTextOut.Focus();
				e.Cancel = true;
				return;
			}
			
			// The log gets a time-stamped closing line before Common.outL is closed and
			// Common.logg is cleared.
			if (Common.logg)
			{
				DateTimePicker dateTimeNow = new DateTimePicker();
				string dateString = dateTimeNow.Value.ToString(); // set the time stamp
				Common.WriteLn("Log file " + Common.logFile + " Closed " + dateString);
				Common.WriteLn(null, Common.outL);
				Common.outL.Close();
				Common.logg = false;
			} // end if there's a log file
			
			Hide();
			// Clearing the flag lets a later Run call set up a new form instead of disposing it.
			Global.runFormUp = false;

			if (tQuitFlag)
			{
				Dispose();
				objStartupForm.TotalQuit();
			}
			else
				objStartupForm.Show();
			
		} // end private void RunForm_Closing( object sender, System.ComponentModel.CancelEventArgs e )
		
		void buttonPlot_Click(System.Object sender, System.EventArgs e)
		{
			buttonPlot_Click();
		} // end void buttonPlot_Click
		private void buttonPlot_Click()
		{

			PlotForm plotter = new PlotForm();
			plotter.Show();
			plotter.Plot();
			
		} // end void buttonPlot_Click( )
		void buttonLoad_Click(System.Object sender, System.EventArgs e)
		{
			buttonLoad_Click();
		}
		public static void buttonLoad_Click()
		{

			string line, filePath, dir;
			System.IO.StreamReader inF;

			filePath = Common.dataFile;
			// An empty Common.dataFile falls back to Data.txt. If OpenRead returns false, nothing
			// is loaded.
			if (filePath == "") filePath = "Data.txt";
			
			if (!Common.OpenRead(out inF, filePath, out dir))
				return;
			
			Common.WriteLn("Reading data file " + filePath);
			line = "";
			// Lines are skipped until one contains FAC after upper-casing. At end of file ReadLine
			// returns null, so ToUpper throws and the catch sets FAC to end the search.
			while ((line != null) && (line.IndexOf("FAC") == -1))
			{
				try
				{
					line = inF.ReadLine().ToUpper();
				}
				catch
				{
					line = "FAC";
				}
			}
			// The first non-blank line after the FAC header holds the four parameters. At end of
			// file the line becomes "0", so fac1 is 0 and the other three are 0 too.
			do
			{
				try
				{
					line = inF.ReadLine().ToUpper();
				}
				catch
				{
					line = "0";
				}
				line = line.Trim();
			}
			while (line == "");
			
			// Order matters: each NextDb consumes one token from line. Missing trailing fields
			// come back as 0.
			FlyAKite.Param.fac1 = NextDb(ref line);
			FlyAKite.Param.fac2 = NextDb(ref line);
			FlyAKite.Param.lOW = NextDb(ref line);
			FlyAKite.Param.h = NextDb(ref line);
			
			// The same skip as for FAC, now looking for the LEN header that starts the flight
			// rows.
			while ((line != null) && (line.IndexOf("LEN") == -1))
			{
				try
				{
					line = inF.ReadLine().ToUpper();
				}
				catch
				{
					line = "LEN";
				}
			}
			
			// Flights are stored from index 1, so i ends as the count of rows read.
			int i = 0;
			do
			{
				try
				{
					line = inF.ReadLine().ToUpper();
				}
				catch
				{
					line = "EOF";
				}
				line = line.Trim();
		    } while (line == "");
			
			// Reading stops at a line containing EOF, at end of file, or after maxFlights rows. A
			// row "300 1.5" sets length 300 and tension 1.5, and the other five fields to 0.
			while ((line != "") && (line != null) && (i < FlyAKite.Param.maxFlights) && (line.IndexOf("EOF") == -1))
			{
				++i;
				FlyAKite.Data[i].length = NextDb(ref line);
				FlyAKite.Data[i].tension = NextDb(ref line);
				FlyAKite.Data[i].zeta = NextDb(ref line);
				FlyAKite.Data[i].sA = NextDb(ref line);
				FlyAKite.Data[i].factor = NextDb(ref line);
				FlyAKite.Data[i].xKite = NextDb(ref line);
				FlyAKite.Data[i].yKite = NextDb(ref line);
				
				// Blank lines between flights are skipped, so line is never empty when the outer
				// test runs.
				do
				{
					try
					{
						line = inF.ReadLine().ToUpper();
					}
					catch
					{
						line = "EOF";
					}
					line = line.Trim();
				}
				while (line == "");
			}
			// lines records the count, and start and stop are reset to the full range from 1 to
			// maxFlights.
			FlyAKite.Param.lines = i;
			FlyAKite.Param.lineN = 1;
			FlyAKite.Param.start = 1;
			FlyAKite.Param.stop = FlyAKite.Param.maxFlights;
			inF.Close();
			
			// Reading no rows, including when there is no LEN header, calls NominalData.
			if (i == 0)
			{
				FlyAKite.NominalData();
				Common.WriteLn("File is empty, nominal data loaded");
			}

		}
		
		private static double NextDb(ref string st)
		{ // **not** world-class performance
			st = st.TrimStart(' ');
			int i = st.IndexOf(' ');
			if (i < 0) i = st.Length;
			string str = st.Substring(0,i);
			st = st.Remove(0,i);
			try
			{
				return(System.Convert.ToDouble(str));
			}
			catch
			{
				return(0);
			}
		}
		
		void buttonShowData_Click(System.Object sender, System.EventArgs e) { buttonShowData_Click(); } // end void buttonShowData_Click
		
		/// <summary>
		/// Writes only to the output box, through Common.outS, with a null stream.
		/// </summary>
		public static void buttonShowData_Click()
		{
			Common.WriteDLn2("Flight data in memory:");
			OutputData(Common.outS, null);
			Common.WriteLn2("End");
		} // end void buttonShowData_Click( )
		
		/// <summary>
		/// Writes the parameter row, then one fixed-width row for each flight from 1 to
		/// Param.lines, numbered in the last column. outB and outF go through to Common's writers,
		/// so the same table can go to the box or to a stream. For example, {0,9:0.00} of 2.5 gives
		/// "2.50" right-aligned in 9 characters.
		/// </summary>
		public static void OutputData(System.Windows.Forms.RichTextBox outB, System.IO.StreamWriter outF)
		{
			Common.WriteLn(outB, outF, "     Fac1     Fac2     L/W       H");
			string buffer = "";
			buffer = buffer + string.Format(" {0,9:0.00}", FlyAKite.Param.fac1);
			buffer = buffer + string.Format(" {0,8:0.00}", FlyAKite.Param.fac2);
			buffer = buffer + string.Format(" {0,8:0.0}", FlyAKite.Param.lOW);
			buffer = buffer + string.Format(" {0,8:0.0}", FlyAKite.Param.h);
			Common.WriteLn2(outB, outF, buffer);
			Common.WriteLn(outB, outF, "    Len       T       Zeta      SA    Factor    XKite    YKite   Flight");
			
			for (int i = 1; i <= FlyAKite.Param.lines; ++i)
			{
				buffer = "";
				buffer = buffer + string.Format(" {0,8:0.0}", FlyAKite.Data[i].length);
				buffer = buffer + string.Format(" {0,7:0.00}", FlyAKite.Data[i].tension);
				buffer = buffer + string.Format(" {0,9:0.000}", FlyAKite.Data[i].zeta);
				buffer = buffer + string.Format(" {0,8:0.000}", FlyAKite.Data[i].sA);
				buffer = buffer + string.Format(" {0,7:0.00}", FlyAKite.Data[i].factor);
				buffer = buffer + string.Format(" {0,8:0.0}", FlyAKite.Data[i].xKite);
				buffer = buffer + string.Format(" {0,8:0.0}", FlyAKite.Data[i].yKite);
				buffer = buffer + string.Format(" {0,6:0}", i);
				Common.WriteLn(outB, outF, buffer);
			}
		}
		
		private void buttonAbortCalc_Click(System.Object sender, System.EventArgs e)
		{

			// While Common.abortCalc is already set, repeated aborts print nothing more.
			if (Common.abortCalc) return;

			Common.abortCalc = true;
			Common.WriteLn("Aborting calculations if any.");
		}
		
		/// <summary>
		/// Every button forwards KeyDown to FunctionKeys, so the shortcuts work whichever button
		/// has focus.
		/// </summary>
		private void buttonClearLogFile_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e) {FunctionKeys(sender, e);}
		private void buttonLog_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e) {FunctionKeys(sender, e);}
		private void buttonShowData_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e) {FunctionKeys(sender, e);}
		private void buttonClearOutput_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			FunctionKeys(sender, e);
		}
		private void buttonAbortCalc_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			FunctionKeys(sender, e);
		}
		private void buttonConfiguration_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			FunctionKeys(sender, e);
		}
		private void buttonLoad_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e) {FunctionKeys(sender, e);}
		private void buttonCalculate_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e) {FunctionKeys(sender, e);}
		private void buttonPlot_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e) {FunctionKeys(sender, e);}
		private void buttonQuit_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e) {FunctionKeys(sender, e);}
    }
}
