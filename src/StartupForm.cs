/*
 * Shows a startup window with an introduction and a box for the maximum flights per data file,
 * then passes that number to a RunForm when Run is clicked. Main sets up Global, builds the form
 * and runs it only if it was not already disposed. The text box handler checks the entry and
 * stores the result in the shared flag bMaxFlights. SetFonts turns that flag into a bold or
 * regular font and the Run button's enabled state. Escape, Exit and closing all dispose the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MyNamespace
{
	public class StartupForm : System.Windows.Forms.Form

	{
        /// <summary>
        /// Stays zero until Main sets it to 1 after the form is built; from then on each timer tick
        /// adds one, and the timer turns off once the count passes 100.
        /// </summary>
        static int startupTicks = 0;

        private System.Windows.Forms.Button buttonRun;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.RichTextBox richTextIntro;
        private System.Windows.Forms.Button buttonDefault;
        private System.Windows.Forms.Timer timerStartup;
        private System.Windows.Forms.Label labelMaxFlights;
        private System.Windows.Forms.TextBox textBoxMaxFlights;

		private System.ComponentModel.IContainer components;

        /// <summary>
        /// True only while the box holds an integer from 1 to maxMaxFlights; it decides whether Run
        /// is enabled.
        /// </summary>
        static bool bMaxFlights;

        static int defaultFlights;
        static int maxMaxFlights;

		public StartupForm()
		{
			
			InitializeComponent();

            maxMaxFlights = 100000;
            defaultFlights = 1000;

            // The limits are assigned first because writing the box's text can raise TextChanged,
            // which checks the value against maxMaxFlights.
            SetDefault();

            this.Text = Global.title + " - Startup";

            Pr("");
            Pr("   " + Global.name1);
            Pr("   " + Global.name2);
            Pr("   " + Global.version);
            Pr("   " + Global.author);
            Pr("   " + Global.address);
            Pr("");
            Pr("FlyAKite is a kite-flying program with the following features:");
            Pr("");
            Pr("     Allows for flight data files input, edit, and update");
            Pr("     Displays flight data");
            Pr("     Can save all displayed data to a log file");
            Pr("     Allows for entering integration parameters");
            Pr("     Computes wind factors for flight data file");
            Pr("     Uses differential equations to solve for position and tension");
            Pr("        vectors as a function of arc length");
            Pr("     Uses Runge-Kutta method for integration of ordinary differential");
            Pr("        equations");
            Pr("     Plots string trajectory/profile on hires screen");
            Pr("     Plots analytical continuation of the string trajectory");
            Pr("     Allows for printer output of help file");
            Pr("     And more...");

        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(StartupForm));
			this.richTextIntro = new System.Windows.Forms.RichTextBox();
			this.buttonRun = new System.Windows.Forms.Button();
			this.buttonExit = new System.Windows.Forms.Button();
			this.labelMaxFlights = new System.Windows.Forms.Label();
			this.textBoxMaxFlights = new System.Windows.Forms.TextBox();
			this.buttonDefault = new System.Windows.Forms.Button();
			this.timerStartup = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// richTextIntro
			// 
			this.richTextIntro.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(244)), ((System.Byte)(255)));
			this.richTextIntro.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.richTextIntro.ForeColor = System.Drawing.Color.Blue;
			this.richTextIntro.Location = new System.Drawing.Point(0, -8);
			this.richTextIntro.Name = "richTextIntro";
			this.richTextIntro.ReadOnly = true;
			this.richTextIntro.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this.richTextIntro.Size = new System.Drawing.Size(464, 480);
			this.richTextIntro.TabIndex = 7;
			this.richTextIntro.Text = "";
			this.richTextIntro.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonRun_KeyDown);
			// 
			// buttonRun
			// 
			this.buttonRun.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.buttonRun.Location = new System.Drawing.Point(480, 432);
			this.buttonRun.Name = "buttonRun";
			this.buttonRun.Size = new System.Drawing.Size(40, 24);
			this.buttonRun.TabIndex = 0;
			this.buttonRun.Text = "Run";
			this.buttonRun.Click += new System.EventHandler(this.buttonRun_Click);
			this.buttonRun.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonRun_KeyDown);
			// 
			// buttonExit
			// 
			this.buttonExit.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.buttonExit.Location = new System.Drawing.Point(536, 432);
			this.buttonExit.Name = "buttonExit";
			this.buttonExit.Size = new System.Drawing.Size(40, 23);
			this.buttonExit.TabIndex = 1;
			this.buttonExit.Text = "Exit";
			this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
			this.buttonExit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonRun_KeyDown);
			// 
			// labelMaxFlights
			// 
			this.labelMaxFlights.Location = new System.Drawing.Point(472, 192);
			this.labelMaxFlights.Name = "labelMaxFlights";
			this.labelMaxFlights.Size = new System.Drawing.Size(120, 16);
			this.labelMaxFlights.TabIndex = 3;
			this.labelMaxFlights.Text = "Max Flights/Data File";
			// 
			// textBoxMaxFlights
			// 
			this.textBoxMaxFlights.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBoxMaxFlights.Location = new System.Drawing.Point(496, 208);
			this.textBoxMaxFlights.Name = "textBoxMaxFlights";
			this.textBoxMaxFlights.Size = new System.Drawing.Size(72, 20);
			this.textBoxMaxFlights.TabIndex = 5;
			this.textBoxMaxFlights.Text = "1000";
			this.textBoxMaxFlights.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonRun_KeyDown);
			this.textBoxMaxFlights.TextChanged += new System.EventHandler(this.textBoxMaxFlights_TextChanged);
			// 
			// buttonDefault
			// 
			this.buttonDefault.Location = new System.Drawing.Point(480, 280);
			this.buttonDefault.Name = "buttonDefault";
			this.buttonDefault.Size = new System.Drawing.Size(104, 24);
			this.buttonDefault.TabIndex = 6;
			this.buttonDefault.Text = "Default Settings";
			this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
			this.buttonDefault.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonRun_KeyDown);
			// 
			// timerStartup
			// 
			this.timerStartup.Enabled = true;

            this.timerStartup.Tick += new System.EventHandler(this.timerStartup_Tick);
            // 
            // StartupForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(600, 470);
			this.Controls.Add(this.buttonDefault);
			this.Controls.Add(this.textBoxMaxFlights);
			this.Controls.Add(this.labelMaxFlights);
			this.Controls.Add(this.buttonExit);
			this.Controls.Add(this.buttonRun);
			this.Controls.Add(this.richTextIntro);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "StartupForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "<App.Title> - Startup";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonRun_KeyDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.StartupForm_Closing);
			this.ResumeLayout(false);

        }


        [STAThread]
        static void Main(string[] args)
        {
            new Global();
            Global.parmsDone = true;
            StartupForm startupForm = new StartupForm();
            startupTicks = 1;
            // If the form was disposed before this point, Application.Run is skipped.
            if (startupForm.IsDisposed == false)
                Application.Run(startupForm);
        }


        void Pr(string st)
        {
            richTextIntro.Text += "   " + st + "\n";
        }


        private void textBoxMaxFlights_TextChanged(object sender, System.EventArgs e)
        {
            string s1 = textBoxMaxFlights.Text;
            string s1r;
            int len;
            // Writing trimmed text back raises TextChanged again when the text changed, so the
            // handler re-enters with the cleaned value. For " 12 ", the inner call checks "12 ",
            // trims it to "12" and checks again, and the last check sets the flag.
            s1r = s1.TrimStart(' ');
            textBoxMaxFlights.Text = s1r;
            if (Global.IsInt32(s1r) == true)
            {
                int i = Convert.ToInt32(s1r);
                // For example, "0" and "100001" are rejected, and "1" and "100000" are accepted.
                bMaxFlights = ((1 <= i) && (i <= maxMaxFlights));
            }
            else
                bMaxFlights = false;
            len = s1r.Length;
            if (len > 0 && s1r[len - 1] == ' ')
            {
                s1r = s1r.TrimEnd(' ');
                textBoxMaxFlights.Text = s1r;
                // Reassigning Text moves the caret, so it is put back at the end to keep typing
                // natural.
                textBoxMaxFlights.SelectionStart = s1r.Length;
            }
            SetFonts();

        }

        private void buttonDefault_Click(object sender, System.EventArgs e)
		{
            SetDefault();
        }

        void SetDefault()
        {
            textBoxMaxFlights.Text = defaultFlights.ToString();
            // The default is known to be in range, so the flag and the button are set directly.
            buttonRun.Enabled = bMaxFlights = true;
        }

		private void buttonRun_Click(object sender, System.EventArgs e)
		{
			buttonRunProg();
		}

        void buttonRunProg()
		{
            // Run is enabled only after the text passed the range check, so this conversion
            // expects valid digits.
            int maxFlights = Convert.ToInt32(textBoxMaxFlights.Text);
            this.Hide();
			RunForm runForm = new RunForm();
			runForm.Show();
			// The startup form is hidden, not disposed, and is handed to RunForm.
			runForm.Run( maxFlights, this);
		}

        void SetFonts()
        {
            // The box keeps its font when the new one is equal, so the old one is released only
            // when it is replaced.
            System.Drawing.Font oldFont = textBoxMaxFlights.Font;
            if (bMaxFlights == true)
                textBoxMaxFlights.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            else
                textBoxMaxFlights.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
            if (textBoxMaxFlights.Font != oldFont) oldFont.Dispose();
            // Run follows the same flag that chose the font, so an invalid entry also disables it.
            buttonRun.Enabled = bMaxFlights;
        }

        public void TotalQuit()
        {
            Dispose(true);
        }

        private void buttonExit_Click(object sender, System.EventArgs e)
		{
			Dispose( true );
		}

		private void buttonRun_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// This handler is attached to the form and to every control, so Escape anywhere
			// disposes the form, which ends Application.Run.
			if ( e.KeyCode == Keys.Escape ) Dispose( true );
		}


        private void timerStartup_Tick(object sender, EventArgs e)
        {
            if (startupTicks > 0)
                startupTicks++;
            if (startupTicks > 100)
                timerStartup.Enabled = false;
        }

        private void StartupForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Dispose(true);
        }
    }
}
