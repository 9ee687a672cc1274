/*
 * Lets the user view and edit numbers held in shared static state: the FlyAKite.Param settings,
 * the FlyAKite.Data entry selected by Param.lineN, and file and log settings kept in Common. Each
 * editable value has a label, a text box and a Change It button. TextChanged checks the typed text
 * and enables or disables the button. Enter, a trailing space or a click then commits it through a
 * parameterless method that parses, stores, echoes and relabels. A 500 ms timer redraws every
 * label from shared state and disposes the form once Global.runFormUp is false. Common.configUp
 * marks an open form; Config must run after construction, and every closing path clears the flag.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace MyNamespace
{
    public class ConfigForm : System.Windows.Forms.Form
    {
        // Required designer variable.
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created inside components with Enabled set, so it ticks every 500 ms from construction
        /// until components is disposed. Each tick either refreshes every label or disposes the
        /// form.
        /// </summary>
        private System.Windows.Forms.Timer timerConfig;
        private System.Windows.Forms.Label labelH;
        private System.Windows.Forms.Label labelLOW;
        private System.Windows.Forms.Label labelFac1;
        private System.Windows.Forms.Label labelFac2;
        private System.Windows.Forms.Label labelLineN;
        private System.Windows.Forms.Label labelLog;
        private System.Windows.Forms.Label labelHomeDir;
        private System.Windows.Forms.Label labelDataFile;
        private System.Windows.Forms.Label labelLogFile;
        private System.Windows.Forms.Label labelLogName;
        private System.Windows.Forms.TextBox textBoxLOW;
        private System.Windows.Forms.TextBox textBoxFac1;
        private System.Windows.Forms.TextBox textBoxFac2;
        private System.Windows.Forms.TextBox textBoxLineN;
        private System.Windows.Forms.Button buttonH;
        private System.Windows.Forms.Button buttonLOW;
        private System.Windows.Forms.Button buttonFac1;
        private System.Windows.Forms.Button buttonFac2;
        private System.Windows.Forms.Button buttonLineN;
        private System.Windows.Forms.Button buttonDataFile;
        private System.Windows.Forms.Button buttonLogFile;
        private System.Windows.Forms.Button buttonChangeDir;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.TextBox textBoxDataFile;
        private System.Windows.Forms.TextBox textBoxLogFile;
        private System.Windows.Forms.Button buttonLog;
        private System.Windows.Forms.TextBox textBoxH;
        /// <summary>
        /// Shows the file names found in the process current directory by GetFileNames. Choosing an
        /// entry copies its name into Common.selectFile.
        /// </summary>
        private System.Windows.Forms.ListBox listBoxFile;
        /// <summary>
        /// Used by buttonChangeDir_Click to change the process current directory. That change
        /// affects the file list and the path label.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogConfig;
        /// <summary>
        /// Reset and reconfigured on every use in buttonSelectFile_Click, so settings from one use
        /// do not carry over to the next.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialogConfig;
        private System.Windows.Forms.Label labelSelectedFile;
        private System.Windows.Forms.Label labelFilePath;
        private System.Windows.Forms.Label labelLength;
        private System.Windows.Forms.TextBox textBoxLength;
        private System.Windows.Forms.Button buttonLength;
        private System.Windows.Forms.Label labelTension;
        private System.Windows.Forms.Button buttonTension;
        private System.Windows.Forms.Label labelZeta;
        private System.Windows.Forms.TextBox textBoxTension;
        private System.Windows.Forms.TextBox textBoxZeta;
        private System.Windows.Forms.Button buttonZeta;
        private System.Windows.Forms.Button buttonLoad;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonInsert;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonShow;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonPrev;
        private System.Windows.Forms.Label labelStart;
        private System.Windows.Forms.TextBox textBoxStart;
        private System.Windows.Forms.Label labelStop;
        private System.Windows.Forms.TextBox textBoxStop;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.Button buttonCalc;
        private System.Windows.Forms.Label labelSa;
        private System.Windows.Forms.TextBox textBoxSa;
        private System.Windows.Forms.Button buttonSa;
        private System.Windows.Forms.Button buttonSelectFile;

        //*****************************************************************************************
        public ConfigForm()
        {
            //{ Required for Windows Form Designer support }
            InitializeComponent();
        }

        //*****************************************************************************************
        protected override void Dispose(bool disposing)
        {
        	// The timer was created inside components, so disposing the container here also stops
        	// its ticks on a disposed form.
        	if(disposing && components != null)
        	{
				components.Dispose();
			}
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        //*****************************************************************************************
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConfigForm));
            this.timerConfig = new System.Windows.Forms.Timer(this.components);
            this.labelH = new System.Windows.Forms.Label();
            this.labelLOW = new System.Windows.Forms.Label();
            this.labelFac1 = new System.Windows.Forms.Label();
            this.labelFac2 = new System.Windows.Forms.Label();
            this.labelLineN = new System.Windows.Forms.Label();
            this.labelLog = new System.Windows.Forms.Label();
            this.labelHomeDir = new System.Windows.Forms.Label();
            this.labelDataFile = new System.Windows.Forms.Label();
            this.labelLogFile = new System.Windows.Forms.Label();
            this.labelLogName = new System.Windows.Forms.Label();
            this.textBoxH = new System.Windows.Forms.TextBox();
            this.textBoxLOW = new System.Windows.Forms.TextBox();
            this.textBoxFac1 = new System.Windows.Forms.TextBox();
            this.textBoxFac2 = new System.Windows.Forms.TextBox();
            this.textBoxLineN = new System.Windows.Forms.TextBox();
            this.buttonH = new System.Windows.Forms.Button();
            this.buttonLOW = new System.Windows.Forms.Button();
            this.buttonFac1 = new System.Windows.Forms.Button();
            this.buttonFac2 = new System.Windows.Forms.Button();
            this.buttonLineN = new System.Windows.Forms.Button();
            this.buttonLog = new System.Windows.Forms.Button();
            this.buttonDataFile = new System.Windows.Forms.Button();
            this.buttonLogFile = new System.Windows.Forms.Button();
            this.buttonChangeDir = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.textBoxDataFile = new System.Windows.Forms.TextBox();
            this.textBoxLogFile = new System.Windows.Forms.TextBox();
            this.listBoxFile = new System.Windows.Forms.ListBox();
            this.folderBrowserDialogConfig = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialogConfig = new System.Windows.Forms.OpenFileDialog();
            this.buttonSelectFile = new System.Windows.Forms.Button();
            this.labelSelectedFile = new System.Windows.Forms.Label();
            this.labelFilePath = new System.Windows.Forms.Label();
            this.labelLength = new System.Windows.Forms.Label();
            this.textBoxLength = new System.Windows.Forms.TextBox();
            this.buttonLength = new System.Windows.Forms.Button();
            this.labelTension = new System.Windows.Forms.Label();
            this.buttonTension = new System.Windows.Forms.Button();
            this.labelZeta = new System.Windows.Forms.Label();
            this.textBoxTension = new System.Windows.Forms.TextBox();
            this.textBoxZeta = new System.Windows.Forms.TextBox();
            this.buttonZeta = new System.Windows.Forms.Button();
            this.labelSa = new System.Windows.Forms.Label();
            this.textBoxSa = new System.Windows.Forms.TextBox();
            this.buttonSa = new System.Windows.Forms.Button();
            this.buttonLoad = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonInsert = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonShow = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonPrev = new System.Windows.Forms.Button();
            this.labelStart = new System.Windows.Forms.Label();
            this.textBoxStart = new System.Windows.Forms.TextBox();
            this.buttonStart = new System.Windows.Forms.Button();
            this.labelStop = new System.Windows.Forms.Label();
            this.textBoxStop = new System.Windows.Forms.TextBox();
            this.buttonStop = new System.Windows.Forms.Button();
            this.buttonCalc = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // timerConfig
            // 
            this.timerConfig.Enabled = true;
            this.timerConfig.Interval = 500;
            this.timerConfig.Tick += new System.EventHandler(this.timerConfig_Tick);
            // 
            // labelH
            // 
            this.labelH.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelH.Location = new System.Drawing.Point(96, 8);
            this.labelH.Name = "labelH";
            this.labelH.Size = new System.Drawing.Size(216, 16);
            this.labelH.TabIndex = 0;
            this.labelH.Text = "H = -9.99999999999999E+123";
            // 
            // labelLOW
            // 
            this.labelLOW.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelLOW.Location = new System.Drawing.Point(80, 32);
            this.labelLOW.Name = "labelLOW";
            this.labelLOW.Size = new System.Drawing.Size(232, 16);
            this.labelLOW.TabIndex = 1;
            this.labelLOW.Text = "L/W = -9.99999999999999E+123";
            // 
            // labelFac1
            // 
            this.labelFac1.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelFac1.Location = new System.Drawing.Point(48, 56);
            this.labelFac1.Name = "labelFac1";
            this.labelFac1.Size = new System.Drawing.Size(264, 16);
            this.labelFac1.TabIndex = 2;
            this.labelFac1.Text = "Factor1 = -9.99999999999999E+123";
            // 
            // labelFac2
            // 
            this.labelFac2.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelFac2.Location = new System.Drawing.Point(48, 80);
            this.labelFac2.Name = "labelFac2";
            this.labelFac2.Size = new System.Drawing.Size(264, 16);
            this.labelFac2.TabIndex = 3;
            this.labelFac2.Text = "Factor2 = -9.99999999999999E+123";
            // 
            // labelLineN
            // 
            this.labelLineN.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelLineN.Location = new System.Drawing.Point(56, 104);
            this.labelLineN.Name = "labelLineN";
            this.labelLineN.Size = new System.Drawing.Size(256, 16);
            this.labelLineN.TabIndex = 4;
            this.labelLineN.Text = "Line # = -9.99999999999999E+123";
            // 
            // labelLog
            // 
            this.labelLog.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelLog.Location = new System.Drawing.Point(120, 256);
            this.labelLog.Name = "labelLog";
            this.labelLog.Size = new System.Drawing.Size(144, 16);
            this.labelLog.TabIndex = 9;
            this.labelLog.Text = "Log to file mode:";
            // 
            // labelHomeDir
            // 
            this.labelHomeDir.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelHomeDir.Location = new System.Drawing.Point(32, 280);
            this.labelHomeDir.Name = "labelHomeDir";
            this.labelHomeDir.Size = new System.Drawing.Size(640, 16);
            this.labelHomeDir.TabIndex = 101;
            this.labelHomeDir.Text = "Home Dir: C:\\MMMMMMMMMMMM\\MMMMMMMMMM\\MMMMMMMMMMM\\MMMMMMMMM\\MMMMMM\\MMMMM";
            // 
            // labelDataFile
            // 
            this.labelDataFile.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelDataFile.Location = new System.Drawing.Point(16, 352);
            this.labelDataFile.Name = "labelDataFile";
            this.labelDataFile.Size = new System.Drawing.Size(456, 16);
            this.labelDataFile.TabIndex = 12;
            this.labelDataFile.Text = "Data File: <Not set>";
            // 
            // labelLogFile
            // 
            this.labelLogFile.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelLogFile.Location = new System.Drawing.Point(48, 392);
            this.labelLogFile.Name = "labelLogFile";
            this.labelLogFile.Size = new System.Drawing.Size(424, 16);
            this.labelLogFile.TabIndex = 13;
            this.labelLogFile.Text = "Log File: <Not set>";
            // 
            // labelLogName
            // 
            this.labelLogName.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelLogName.Location = new System.Drawing.Point(360, 256);
            this.labelLogName.Name = "labelLogName";
            this.labelLogName.Size = new System.Drawing.Size(312, 16);
            this.labelLogName.TabIndex = 17;
            this.labelLogName.Text = "Log File: NoName.txt";
            // 
            // textBoxH
            // 
            this.textBoxH.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.textBoxH.Location = new System.Drawing.Point(312, 8);
            this.textBoxH.Name = "textBoxH";
            this.textBoxH.Size = new System.Drawing.Size(184, 22);
            this.textBoxH.TabIndex = 1;
            this.textBoxH.Text = "";
            this.textBoxH.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxH_KeyDown);
            this.textBoxH.TextChanged += new System.EventHandler(this.textBoxH_TextChanged);
            // 
            // textBoxLOW
            // 
            this.textBoxLOW.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.textBoxLOW.Location = new System.Drawing.Point(312, 32);
            this.textBoxLOW.Name = "textBoxLOW";
            this.textBoxLOW.Size = new System.Drawing.Size(184, 22);
            this.textBoxLOW.TabIndex = 2;
            this.textBoxLOW.Text = "";
            this.textBoxLOW.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxLOW_KeyDown);
            this.textBoxLOW.TextChanged += new System.EventHandler(this.textBoxLOW_TextChanged);
            // 
            // textBoxFac1
            // 
            this.textBoxFac1.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.textBoxFac1.Location = new System.Drawing.Point(312, 56);
            this.textBoxFac1.Name = "textBoxFac1";
            this.textBoxFac1.Size = new System.Drawing.Size(184, 22);
            this.textBoxFac1.TabIndex = 3;
            this.textBoxFac1.Text = "";
            this.textBoxFac1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxFac1_KeyDown);
            this.textBoxFac1.TextChanged += new System.EventHandler(this.textBoxFac1_TextChanged);
            // 
            // textBoxFac2
            // 
            this.textBoxFac2.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.textBoxFac2.Location = new System.Drawing.Point(312, 80);
            this.textBoxFac2.Name = "textBoxFac2";
            this.textBoxFac2.Size = new System.Drawing.Size(184, 22);
            this.textBoxFac2.TabIndex = 4;
            this.textBoxFac2.Text = "";
            this.textBoxFac2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxFac2_KeyDown);
            this.textBoxFac2.TextChanged += new System.EventHandler(this.textBoxFac2_TextChanged);
            // 
            // textBoxLineN
            // 
            this.textBoxLineN.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.textBoxLineN.Location = new System.Drawing.Point(312, 104);
            this.textBoxLineN.Name = "textBoxLineN";
            this.textBoxLineN.Size = new System.Drawing.Size(184, 22);
            this.textBoxLineN.TabIndex = 5;
            this.textBoxLineN.Text = "";
            this.textBoxLineN.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxLineN_KeyDown);
            this.textBoxLineN.TextChanged += new System.EventHandler(this.textBoxLineN_TextChanged);
            // 
            // buttonH
            // 
            this.buttonH.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonH.Location = new System.Drawing.Point(496, 8);
            this.buttonH.Name = "buttonH";
            this.buttonH.Size = new System.Drawing.Size(96, 21);
            this.buttonH.TabIndex = 10;
            this.buttonH.Text = "Change It";
            this.buttonH.Click += new System.EventHandler(this.buttonH_Click);
            // 
            // buttonLOW
            // 
            this.buttonLOW.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonLOW.Location = new System.Drawing.Point(496, 32);
            this.buttonLOW.Name = "buttonLOW";
            this.buttonLOW.Size = new System.Drawing.Size(96, 21);
            this.buttonLOW.TabIndex = 11;
            this.buttonLOW.Text = "Change It";
            this.buttonLOW.Click += new System.EventHandler(this.buttonLOW_Click);
            // 
            // buttonFac1
            // 
            this.buttonFac1.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonFac1.Location = new System.Drawing.Point(496, 56);
            this.buttonFac1.Name = "buttonFac1";
            this.buttonFac1.Size = new System.Drawing.Size(96, 21);
            this.buttonFac1.TabIndex = 12;
            this.buttonFac1.Text = "Change It";
            this.buttonFac1.Click += new System.EventHandler(this.buttonFac1_Click);
            // 
            // buttonFac2
            // 
            this.buttonFac2.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonFac2.Location = new System.Drawing.Point(496, 80);
            this.buttonFac2.Name = "buttonFac2";
            this.buttonFac2.Size = new System.Drawing.Size(96, 21);
            this.buttonFac2.TabIndex = 13;
            this.buttonFac2.Text = "Change It";
            this.buttonFac2.Click += new System.EventHandler(this.buttonFac2_Click);
            // 
            // buttonLineN
            // 
            this.buttonLineN.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonLineN.Location = new System.Drawing.Point(496, 104);
            this.buttonLineN.Name = "buttonLineN";
            this.buttonLineN.Size = new System.Drawing.Size(96, 21);
            this.buttonLineN.TabIndex = 14;
            this.buttonLineN.Text = "Change It";
            this.buttonLineN.Click += new System.EventHandler(this.buttonLineN_Click);
            // 
            // buttonLog
            // 
            this.buttonLog.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonLog.Location = new System.Drawing.Point(264, 256);
            this.buttonLog.Name = "buttonLog";
            this.buttonLog.Size = new System.Drawing.Size(88, 21);
            this.buttonLog.TabIndex = 23;
            this.buttonLog.Text = "Is Off";
            this.buttonLog.Click += new System.EventHandler(this.buttonLog_Click);
            // 
            // buttonDataFile
            // 
            this.buttonDataFile.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonDataFile.Location = new System.Drawing.Point(120, 368);
            this.buttonDataFile.Name = "buttonDataFile";
            this.buttonDataFile.Size = new System.Drawing.Size(112, 21);
            this.buttonDataFile.TabIndex = 24;
            this.buttonDataFile.Text = "Change It";
            this.buttonDataFile.Click += new System.EventHandler(this.buttonDataFile_Click);
            // 
            // buttonLogFile
            // 
            this.buttonLogFile.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonLogFile.Location = new System.Drawing.Point(128, 408);
            this.buttonLogFile.Name = "buttonLogFile";
            this.buttonLogFile.Size = new System.Drawing.Size(104, 21);
            this.buttonLogFile.TabIndex = 25;
            this.buttonLogFile.Text = "Change It";
            this.buttonLogFile.Click += new System.EventHandler(this.buttonLogFile_Click);
            // 
            // buttonChangeDir
            // 
            this.buttonChangeDir.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonChangeDir.Location = new System.Drawing.Point(608, 32);
            this.buttonChangeDir.Name = "buttonChangeDir";
            this.buttonChangeDir.Size = new System.Drawing.Size(64, 48);
            this.buttonChangeDir.TabIndex = 38;
            this.buttonChangeDir.Text = "Change File Path";
            this.buttonChangeDir.Click += new System.EventHandler(this.buttonChangeDir_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonExit.Location = new System.Drawing.Point(608, 176);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(64, 24);
            this.buttonExit.TabIndex = 40;
            this.buttonExit.Text = "Exit";
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // textBoxDataFile
            // 
            this.textBoxDataFile.Location = new System.Drawing.Point(240, 368);
            this.textBoxDataFile.Name = "textBoxDataFile";
            this.textBoxDataFile.Size = new System.Drawing.Size(232, 22);
            this.textBoxDataFile.TabIndex = 26;
            this.textBoxDataFile.Text = "";
            this.textBoxDataFile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxDataFile_KeyDown);
            this.textBoxDataFile.TextChanged += new System.EventHandler(this.textBoxDataFile_TextChanged);
            // 
            // textBoxLogFile
            // 
            this.textBoxLogFile.Location = new System.Drawing.Point(240, 408);
            this.textBoxLogFile.Name = "textBoxLogFile";
            this.textBoxLogFile.Size = new System.Drawing.Size(232, 22);
            this.textBoxLogFile.TabIndex = 27;
            this.textBoxLogFile.Text = "";
            this.textBoxLogFile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxLogFile_KeyDown);
            this.textBoxLogFile.TextChanged += new System.EventHandler(this.textBoxLogFile_TextChanged);
            // 
            // listBoxFile
            // 
            this.listBoxFile.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.listBoxFile.ItemHeight = 16;
            this.listBoxFile.Location = new System.Drawing.Point(480, 328);
            this.listBoxFile.Name = "listBoxFile";
            this.listBoxFile.ScrollAlwaysVisible = true;
            this.listBoxFile.Size = new System.Drawing.Size(200, 212);
            this.listBoxFile.TabIndex = 37;
            this.listBoxFile.SelectedIndexChanged += new System.EventHandler(this.listBoxFile_SelectedIndexChanged);
            // 
            // openFileDialogConfig
            // 
            this.openFileDialogConfig.Title = "<Title ?>";
            // 
            // buttonSelectFile
            // 
            this.buttonSelectFile.Location = new System.Drawing.Point(608, 104);
            this.buttonSelectFile.Name = "buttonSelectFile";
            this.buttonSelectFile.Size = new System.Drawing.Size(64, 48);
            this.buttonSelectFile.TabIndex = 39;
            this.buttonSelectFile.Text = "Select a File";
            this.buttonSelectFile.Click += new System.EventHandler(this.buttonSelectFile_Click);
            // 
            // labelSelectedFile
            // 
            this.labelSelectedFile.Location = new System.Drawing.Point(120, 328);
            this.labelSelectedFile.Name = "labelSelectedFile";
            this.labelSelectedFile.Size = new System.Drawing.Size(352, 16);
            this.labelSelectedFile.TabIndex = 148;
            this.labelSelectedFile.Text = "Selected file: NoName.txt";
            // 
            // labelFilePath
            // 
            this.labelFilePath.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelFilePath.Location = new System.Drawing.Point(24, 304);
            this.labelFilePath.Name = "labelFilePath";
            this.labelFilePath.Size = new System.Drawing.Size(648, 16);
            this.labelFilePath.TabIndex = 110;
            this.labelFilePath.Text = "File path: C:\\MMMMMMMMMMMM\\MMMMMMMMMM\\MMMMMMMMMMM\\MMMMMMMMM\\MMMMMM\\MMMMM";
            // 
            // labelLength
            // 
            this.labelLength.Location = new System.Drawing.Point(56, 128);
            this.labelLength.Name = "labelLength";
            this.labelLength.Size = new System.Drawing.Size(256, 16);
            this.labelLength.TabIndex = 132;
            this.labelLength.Text = "Length = -9.99999999999999E+123";
            // 
            // textBoxLength
            // 
            this.textBoxLength.Location = new System.Drawing.Point(312, 128);
            this.textBoxLength.Name = "textBoxLength";
            this.textBoxLength.Size = new System.Drawing.Size(184, 22);
            this.textBoxLength.TabIndex = 6;
            this.textBoxLength.Text = "";
            this.textBoxLength.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxLength_KeyDown);
            this.textBoxLength.TextChanged += new System.EventHandler(this.textBoxLength_TextChanged);
            // 
            // buttonLength
            // 
            this.buttonLength.Location = new System.Drawing.Point(496, 128);
            this.buttonLength.Name = "buttonLength";
            this.buttonLength.Size = new System.Drawing.Size(96, 21);
            this.buttonLength.TabIndex = 15;
            this.buttonLength.Text = "Change It";
            this.buttonLength.Click += new System.EventHandler(this.buttonLength_Click);
            // 
            // labelTension
            // 
            this.labelTension.Location = new System.Drawing.Point(48, 152);
            this.labelTension.Name = "labelTension";
            this.labelTension.Size = new System.Drawing.Size(264, 16);
            this.labelTension.TabIndex = 135;
            this.labelTension.Text = "Tension = -9.99999999999999E+123";
            // 
            // buttonTension
            // 
            this.buttonTension.Location = new System.Drawing.Point(496, 152);
            this.buttonTension.Name = "buttonTension";
            this.buttonTension.Size = new System.Drawing.Size(96, 21);
            this.buttonTension.TabIndex = 16;
            this.buttonTension.Text = "Change It";
            this.buttonTension.Click += new System.EventHandler(this.buttonTension_Click);
            // 
            // labelZeta
            // 
            this.labelZeta.Location = new System.Drawing.Point(0, 176);
            this.labelZeta.Name = "labelZeta";
            this.labelZeta.Size = new System.Drawing.Size(312, 16);
            this.labelZeta.TabIndex = 138;
            this.labelZeta.Text = "Angle to Kite = -9.99999999999999E+123";
            // 
            // textBoxTension
            // 
            this.textBoxTension.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.textBoxTension.Location = new System.Drawing.Point(312, 152);
            this.textBoxTension.Name = "textBoxTension";
            this.textBoxTension.Size = new System.Drawing.Size(184, 22);
            this.textBoxTension.TabIndex = 7;
            this.textBoxTension.Text = "";
            this.textBoxTension.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxTension_KeyDown);
            this.textBoxTension.TextChanged += new System.EventHandler(this.textBoxTension_TextChanged);
            // 
            // textBoxZeta
            // 
            this.textBoxZeta.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.textBoxZeta.Location = new System.Drawing.Point(312, 176);
            this.textBoxZeta.Name = "textBoxZeta";
            this.textBoxZeta.Size = new System.Drawing.Size(184, 22);
            this.textBoxZeta.TabIndex = 8;
            this.textBoxZeta.Text = "";
            this.textBoxZeta.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxZeta_KeyDown);
            this.textBoxZeta.TextChanged += new System.EventHandler(this.textBoxZeta_TextChanged);
            // 
            // buttonZeta
            // 
            this.buttonZeta.Location = new System.Drawing.Point(496, 176);
            this.buttonZeta.Name = "buttonZeta";
            this.buttonZeta.Size = new System.Drawing.Size(96, 21);
            this.buttonZeta.TabIndex = 17;
            this.buttonZeta.Text = "Change It";
            this.buttonZeta.Click += new System.EventHandler(this.buttonZeta_Click);
            // 
            // labelSa
            // 
            this.labelSa.Location = new System.Drawing.Point(8, 200);
            this.labelSa.Name = "labelSa";
            this.labelSa.Size = new System.Drawing.Size(304, 16);
            this.labelSa.TabIndex = 141;
            this.labelSa.Text = "String angle = -9.99999999999999E+123";
            // 
            // textBoxSa
            // 
            this.textBoxSa.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.textBoxSa.Location = new System.Drawing.Point(312, 200);
            this.textBoxSa.Name = "textBoxSa";
            this.textBoxSa.Size = new System.Drawing.Size(184, 22);
            this.textBoxSa.TabIndex = 9;
            this.textBoxSa.Text = "";
            this.textBoxSa.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSa_KeyDown);
            this.textBoxSa.TextChanged += new System.EventHandler(this.textBoxSa_TextChanged);
            // 
            // buttonSa
            // 
            this.buttonSa.Location = new System.Drawing.Point(496, 200);
            this.buttonSa.Name = "buttonSa";
            this.buttonSa.Size = new System.Drawing.Size(96, 21);
            this.buttonSa.TabIndex = 18;
            this.buttonSa.Text = "Change It";
            this.buttonSa.Click += new System.EventHandler(this.buttonSa_Click);
            // 
            // buttonLoad
            // 
            this.buttonLoad.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonLoad.Location = new System.Drawing.Point(32, 448);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(104, 21);
            this.buttonLoad.TabIndex = 28;
            this.buttonLoad.Text = "Load Data";
            this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonSave.Location = new System.Drawing.Point(152, 448);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(104, 21);
            this.buttonSave.TabIndex = 29;
            this.buttonSave.Text = "Save Data";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonClear.Location = new System.Drawing.Point(272, 448);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(104, 21);
            this.buttonClear.TabIndex = 30;
            this.buttonClear.Text = "Clear Data";
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // buttonInsert
            // 
            this.buttonInsert.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonInsert.Location = new System.Drawing.Point(32, 512);
            this.buttonInsert.Name = "buttonInsert";
            this.buttonInsert.Size = new System.Drawing.Size(104, 21);
            this.buttonInsert.TabIndex = 34;
            this.buttonInsert.Text = "Insert Line";
            this.buttonInsert.Click += new System.EventHandler(this.buttonInsert_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonDelete.Location = new System.Drawing.Point(152, 512);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(104, 21);
            this.buttonDelete.TabIndex = 35;
            this.buttonDelete.Text = "Delete Line";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonShow
            // 
            this.buttonShow.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonShow.Location = new System.Drawing.Point(272, 480);
            this.buttonShow.Name = "buttonShow";
            this.buttonShow.Size = new System.Drawing.Size(104, 21);
            this.buttonShow.TabIndex = 33;
            this.buttonShow.Text = "Show Data";
            this.buttonShow.Click += new System.EventHandler(this.buttonShow_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonNext.Location = new System.Drawing.Point(152, 480);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(104, 21);
            this.buttonNext.TabIndex = 32;
            this.buttonNext.Text = "Next Line";
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonPrev
            // 
            this.buttonPrev.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonPrev.Location = new System.Drawing.Point(32, 480);
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.Size = new System.Drawing.Size(104, 21);
            this.buttonPrev.TabIndex = 31;
            this.buttonPrev.Text = "Prev. Line";
            this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
            // 
            // labelStart
            // 
            this.labelStart.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelStart.Location = new System.Drawing.Point(8, 232);
            this.labelStart.Name = "labelStart";
            this.labelStart.Size = new System.Drawing.Size(160, 16);
            this.labelStart.TabIndex = 152;
            this.labelStart.Text = "Start line = 100000";
            // 
            // textBoxStart
            // 
            this.textBoxStart.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.textBoxStart.Location = new System.Drawing.Point(168, 232);
            this.textBoxStart.Name = "textBoxStart";
            this.textBoxStart.Size = new System.Drawing.Size(72, 22);
            this.textBoxStart.TabIndex = 19;
            this.textBoxStart.Text = "";
            this.textBoxStart.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxStart_KeyDown);
            this.textBoxStart.TextChanged += new System.EventHandler(this.textBoxStart_TextChanged);
            // 
            // buttonStart
            // 
            this.buttonStart.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonStart.Location = new System.Drawing.Point(240, 232);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(96, 21);
            this.buttonStart.TabIndex = 20;
            this.buttonStart.Text = "Change It";
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // labelStop
            // 
            this.labelStop.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelStop.Location = new System.Drawing.Point(352, 232);
            this.labelStop.Name = "labelStop";
            this.labelStop.Size = new System.Drawing.Size(152, 16);
            this.labelStop.TabIndex = 155;
            this.labelStop.Text = "Stop line = 100000";
            // 
            // textBoxStop
            // 
            this.textBoxStop.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.textBoxStop.Location = new System.Drawing.Point(504, 232);
            this.textBoxStop.Name = "textBoxStop";
            this.textBoxStop.Size = new System.Drawing.Size(72, 22);
            this.textBoxStop.TabIndex = 21;
            this.textBoxStop.Text = "";
            this.textBoxStop.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxStop_KeyDown);
            this.textBoxStop.TextChanged += new System.EventHandler(this.textBoxStop_TextChanged);
            // 
            // buttonStop
            // 
            this.buttonStop.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonStop.Location = new System.Drawing.Point(576, 232);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(96, 21);
            this.buttonStop.TabIndex = 22;
            this.buttonStop.Text = "Change It";
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonCalc
            // 
            this.buttonCalc.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonCalc.Location = new System.Drawing.Point(272, 512);
            this.buttonCalc.Name = "buttonCalc";
            this.buttonCalc.Size = new System.Drawing.Size(104, 21);
            this.buttonCalc.TabIndex = 36;
            this.buttonCalc.Text = "Calculate";
            this.buttonCalc.Click += new System.EventHandler(this.buttonCalc_Click);
            // 
            // ConfigForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 15);
            this.ClientSize = new System.Drawing.Size(680, 550);
            this.Controls.Add(this.buttonCalc);
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.textBoxStop);
            this.Controls.Add(this.textBoxStart);
            this.Controls.Add(this.textBoxSa);
            this.Controls.Add(this.textBoxZeta);
            this.Controls.Add(this.textBoxTension);
            this.Controls.Add(this.textBoxLength);
            this.Controls.Add(this.textBoxLogFile);
            this.Controls.Add(this.textBoxDataFile);
            this.Controls.Add(this.textBoxLineN);
            this.Controls.Add(this.textBoxFac2);
            this.Controls.Add(this.textBoxFac1);
            this.Controls.Add(this.textBoxLOW);
            this.Controls.Add(this.textBoxH);
            this.Controls.Add(this.labelStop);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.labelStart);
            this.Controls.Add(this.buttonPrev);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonShow);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonInsert);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonLoad);
            this.Controls.Add(this.buttonSa);
            this.Controls.Add(this.labelSa);
            this.Controls.Add(this.buttonZeta);
            this.Controls.Add(this.labelZeta);
            this.Controls.Add(this.buttonTension);
            this.Controls.Add(this.labelTension);
            this.Controls.Add(this.buttonLength);
            this.Controls.Add(this.labelLength);
            this.Controls.Add(this.labelSelectedFile);
            this.Controls.Add(this.buttonSelectFile);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.buttonChangeDir);
            this.Controls.Add(this.buttonLogFile);
            this.Controls.Add(this.buttonDataFile);
            this.Controls.Add(this.buttonLog);
            this.Controls.Add(this.buttonLineN);
            this.Controls.Add(this.buttonFac2);
            this.Controls.Add(this.buttonFac1);
            this.Controls.Add(this.buttonLOW);
            this.Controls.Add(this.buttonH);
            this.Controls.Add(this.listBoxFile);
            this.Controls.Add(this.labelLogName);
            this.Controls.Add(this.labelLogFile);
            this.Controls.Add(this.labelDataFile);
            this.Controls.Add(this.labelFilePath);
            this.Controls.Add(this.labelHomeDir);
            this.Controls.Add(this.labelLog);
            this.Controls.Add(this.labelLineN);
            this.Controls.Add(this.labelFac2);
            this.Controls.Add(this.labelFac1);
            this.Controls.Add(this.labelLOW);
            this.Controls.Add(this.labelH);
            this.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ConfigForm";
            this.Text = "ConfigForm";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ConfigForm_Closing);
            this.ResumeLayout(false);

        }
        #endregion

        //***********************************************************************
        public void Config()
        {
            // Guards against a second configuration form. When the shared flag is already set,
            // this new instance disposes itself before showing anything.
            if(Common.configUp)
            {
                this.Dispose(true);
            }
            else
            {
                // Set before any refresh so that the timer and the other forms see the
                // configuration form as open.
                Common.configUp = true;
                this.Text = Global.title + " - Configuration/Edit";
                // Shows Common.homeDir, the folder buttonSave_Click writes into. It can differ
                // from the current directory that the file list shows.
                labelHomeDir.Text = "Home Dir: " + Common.homeDir;

                // Fills every label at once instead of waiting up to 500 ms for the first tick.
                // Without it the labels would keep their layout text until then.
                timerConfig_Tick();

                textBoxH.Focus();

                // Builds the file list from the current directory as the form opens.
                GetFileNames();
            }
        }

        //***********************************************************************
        private void GetFileNames()
        {
            // Lists the process current directory, not Common.homeDir. Any exception, for example
            // an unreadable folder, is passed to Common.ReportError, and the list keeps whatever
            // was added before the failure.
            try
            {
                System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(Environment.CurrentDirectory);

                // Clearing first lets repeated calls after a folder or filter change replace the
                // list instead of appending duplicates.
                listBoxFile.Items.Clear();
                string fType = "*.txt";
                // Common.selectFilter mirrors the open-file dialog's 1-based FilterIndex. For
                // example, 1 keeps "*.txt", while 2 lists every file; 0 or negative values also
                // keep "*.txt".
                if(Common.selectFilter > 1) fType = "*.*";

                foreach(FileInfo fi in di.GetFiles(fType))
                {
                    listBoxFile.Items.Add(fi.Name);
                }
            }

            catch(Exception ex)
            {
                Common.ReportError("GetFileNames:", ex.Message);
            }
        }

        //*****************************************************************************************
        private void buttonH_Click(object sender, System.EventArgs e)
        {
            // The event signature only forwards here. The parameterless overload is also called
            // from the Enter key and trailing-space paths, so all three share one commit routine.
            buttonH_Click();
        }

        //*****************************************************************************************
        private void buttonH_Click()
        {
            if(textBoxH.Text != "") FlyAKite.Param.h = Convert.ToDouble(textBoxH.Text);
            // Writing the stored value back normalises the box. For example, typing "2.50" shows
            // "2.5", and an empty box is refilled with the current value. This assignment raises
            // TextChanged again, but the new text has no trailing space, so the commit does not
            // repeat.
            textBoxH.Text = FlyAKite.Param.h.ToString();
            // The label is updated at once, so the user need not wait for the next timer tick.
            DisplayH();
            textBoxH.Focus();
            // Putting the caret after the last character lets the user keep typing or press Enter
            // again without clicking into the box.
            textBoxH.SelectionStart = textBoxH.Text.Length;
        }

        //*****************************************************************************************
        private void buttonLOW_Click(object sender, System.EventArgs e)
        {
            buttonLOW_Click();
        }

        //*****************************************************************************************
        private void buttonLOW_Click()
        {
            // Same commit pattern as H, for Param.lOW. Empty text keeps the value, and non-empty
            // text is parsed as a double.
            if(textBoxLOW.Text != "") FlyAKite.Param.lOW = Convert.ToDouble(textBoxLOW.Text);
            textBoxLOW.Text = FlyAKite.Param.lOW.ToString();
            DisplayLOW();
            textBoxLOW.Focus();
            textBoxLOW.SelectionStart = textBoxLOW.Text.Length;
        }

        //*****************************************************************************************
        private void buttonFac1_Click(object sender, System.EventArgs e)
        {
            buttonFac1_Click();
        }

        //*****************************************************************************************
        private void buttonFac1_Click()
        {
            // Same commit pattern for Param.fac1.
            if(textBoxFac1.Text != "") FlyAKite.Param.fac1 = Convert.ToDouble(textBoxFac1.Text);
            textBoxFac1.Text = FlyAKite.Param.fac1.ToString();
            DisplayFac1();
            textBoxFac1.Focus();
            textBoxFac1.SelectionStart = textBoxFac1.Text.Length;
        }

        //*****************************************************************************************
        private void buttonFac2_Click(object sender, System.EventArgs e)
        {
            buttonFac2_Click();
        }

        //*****************************************************************************************
        private void buttonFac2_Click()
        {
            // Same commit pattern for Param.fac2.
            if(textBoxFac2.Text != "") FlyAKite.Param.fac2 = Convert.ToDouble(textBoxFac2.Text);
            textBoxFac2.Text = FlyAKite.Param.fac2.ToString();
            DisplayFac2();
            textBoxFac2.Focus();
            textBoxFac2.SelectionStart = textBoxFac2.Text.Length;
        }

        //*****************************************************************************************
        private void buttonLineN_Click(object sender, System.EventArgs e)
        {
            buttonLineN_Click();
        }

        //*****************************************************************************************
        private void buttonLineN_Click()
        {
            // Parsed as an Int32. Only textBoxLineN_TextChanged's range check keeps the value
            // within 1 to Param.lines, and that range matters because every Data display indexes
            // with lineN.
            if(textBoxLineN.Text != "") FlyAKite.Param.lineN = Convert.ToInt32(textBoxLineN.Text);
            textBoxLineN.Text = FlyAKite.Param.lineN.ToString();
            // Only the line label is refreshed here. The Length, Tension, Angle and String angle
            // labels for the newly selected line update on the next timer tick.
            DisplayLineN();
            textBoxLineN.Focus();
            textBoxLineN.SelectionStart = textBoxLineN.Text.Length;
        }

        //*****************************************************************************************
        private void buttonLength_Click(object sender, System.EventArgs e)
        {
            buttonLength_Click();
        }

        //*****************************************************************************************
        private void buttonLength_Click()
        {
            // Keeps the old length so that a commit which leaves the number the same does not
            // clear the derived values.
            double was = FlyAKite.Data[FlyAKite.Param.lineN].length;
            if(textBoxLength.Text != "") FlyAKite.Data[FlyAKite.Param.lineN].length = Convert.ToDouble(textBoxLength.Text);
            textBoxLength.Text = FlyAKite.Data[FlyAKite.Param.lineN].length.ToString();
            // For example, if length was 100 and 120 is committed, factor, xKite and yKite of the
            // current line become 0. Committing 100 again, or an empty box, leaves them alone.
            if(FlyAKite.Data[FlyAKite.Param.lineN].length != was) ZeroFactors();
            DisplayLength();
            textBoxLength.Focus();
            textBoxLength.SelectionStart = textBoxLength.Text.Length;
        }

        //*****************************************************************************************
        private void buttonTension_Click(object sender, System.EventArgs e)
        {
            buttonTension_Click();
        }

        //*****************************************************************************************
        private void buttonTension_Click()
        {
            // Same keep, compare and clear pattern as Length, for the current line's tension.
            double was = FlyAKite.Data[FlyAKite.Param.lineN].tension;
            if(textBoxTension.Text != "") FlyAKite.Data[FlyAKite.Param.lineN].tension = Convert.ToDouble(textBoxTension.Text);
            textBoxTension.Text = FlyAKite.Data[FlyAKite.Param.lineN].tension.ToString();
            if(FlyAKite.Data[FlyAKite.Param.lineN].tension != was) ZeroFactors();
            DisplayTension();
            textBoxTension.Focus();
            textBoxTension.SelectionStart = textBoxTension.Text.Length;
        }

        //*****************************************************************************************
        private void buttonZeta_Click(object sender, System.EventArgs e)
        {
            buttonZeta_Click();
        }

        //*****************************************************************************************
        private void buttonZeta_Click()
        {
            // Same pattern for zeta. Its TextChanged limits committed values to -360 through 360.
            double was = FlyAKite.Data[FlyAKite.Param.lineN].zeta;
            if(textBoxZeta.Text != "") FlyAKite.Data[FlyAKite.Param.lineN].zeta = Convert.ToDouble(textBoxZeta.Text);
            textBoxZeta.Text = FlyAKite.Data[FlyAKite.Param.lineN].zeta.ToString();
            if(FlyAKite.Data[FlyAKite.Param.lineN].zeta != was) ZeroFactors();
            DisplayZeta();
            textBoxZeta.Focus();
            textBoxZeta.SelectionStart = textBoxZeta.Text.Length;
        }

        //*****************************************************************************************
        private void buttonSa_Click(object sender, System.EventArgs e)
        {
            buttonSa_Click();
        }

        //*****************************************************************************************
        private void buttonSa_Click()
        {
            // Same pattern for sA, which is also limited to -360 through 360 by its TextChanged
            // handler.
            double was = FlyAKite.Data[FlyAKite.Param.lineN].sA;
            if(textBoxSa.Text != "") FlyAKite.Data[FlyAKite.Param.lineN].sA = Convert.ToDouble(textBoxSa.Text);
            textBoxSa.Text = FlyAKite.Data[FlyAKite.Param.lineN].sA.ToString();
            if(FlyAKite.Data[FlyAKite.Param.lineN].sA != was) ZeroFactors();
            DisplaySa();
            textBoxSa.Focus();
            textBoxSa.SelectionStart = textBoxSa.Text.Length;
        }

        //*****************************************************************************************
        private void buttonStart_Click(object sender, System.EventArgs e)
        {
            buttonStart_Click();
        }

        //*****************************************************************************************
        private void buttonStart_Click()
        {
            // Param.start is parsed as an Int32. TextChanged only enables the button for values
            // from 1 to Param.maxFlights.
            if(textBoxStart.Text != "") FlyAKite.Param.start = Convert.ToInt32(textBoxStart.Text);
            textBoxStart.Text = FlyAKite.Param.start.ToString();
            DisplayStart();
            textBoxStart.Focus();
            textBoxStart.SelectionStart = textBoxStart.Text.Length;
        }

        //*****************************************************************************************
        private void buttonStop_Click(object sender, System.EventArgs e)
        {
            buttonStop_Click();
        }

        //*****************************************************************************************
        private void buttonStop_Click()
        {
            // Param.stop follows the same rule as start: an Int32 from 1 to Param.maxFlights.
            if(textBoxStop.Text != "") FlyAKite.Param.stop = Convert.ToInt32(textBoxStop.Text);
            textBoxStop.Text = FlyAKite.Param.stop.ToString();
            DisplayStop();
            textBoxStop.Focus();
            textBoxStop.SelectionStart = textBoxStop.Text.Length;
        }

        //*****************************************************************************************
        private void buttonLoad_Click(object sender, System.EventArgs e)
        {
            // Loading is done entirely by a static method on RunForm. Focus returns to this button
            // so that keyboard use continues here.
            RunForm.buttonLoad_Click();
            buttonLoad.Focus();
        }

        //*****************************************************************************************
        private void buttonSave_Click(object sender, System.EventArgs e)
        {
            System.IO.StreamWriter sw;
            // Keeps the current directory so it can be restored at the end. The file list and
            // later relative paths then keep working from the folder the user chose.
            string curDir = Environment.CurrentDirectory;
            // Switching to Common.homeDir makes a relative data file name land in the home folder,
            // not in the browsed folder.
            Directory.SetCurrentDirectory(Common.homeDir);

            string FName = Common.dataFile;
            // When no data file name has been set, the file is written as "Data.txt".
            if(FName == "") FName = "Data.txt";

            // Common.ChkWrite reports success and hands back the writer through its out parameter.
            // When it returns false, nothing is written, but the directory is still restored
            // below.
            if(Common.ChkWrite(out sw, FName, ""))
            {
                buttonSave.Focus();

                // The first write is tried on its own. If it throws, the flag stops all later
                // writes, so the program does not keep writing to a failed stream.
                bool headerWritten = true;
                try
                {
                    sw.WriteLine(Global.title + ", " + Global.version);
                }
                catch
                {
                    headerWritten = false;
                }

                if(headerWritten)
                {
                    // The "Run on:" line is written only when Global.system is non-empty.
                    if(Global.system != "") sw.WriteLine("Run on: " + Global.system);

                    // A new DateTimePicker starts with Value set to the current local date and
                    // time. Its string form becomes the timestamp in the file header.
                    DateTimePicker dateTimeNow = new System.Windows.Forms.DateTimePicker();
                    string dateString = dateTimeNow.Value.ToString();

                    // The Common helpers are given null and the writer, so these calls write only
                    // to the file. The order is a blank line, then the file name with the
                    // timestamp on one line, then the data lines from RunForm.OutputData, then
                    // EOF.
                    Common.WriteLn(null, sw);
                    Common.Write(null, sw, "Flight data file " + Common.dataFile);
                    Common.WriteLn2(null, sw, ", " + dateString);

                    RunForm.OutputData(null, sw);

                    Common.WriteLn2(null, sw, "EOF");
                    sw.Close();
                }
            }
            // Restores the directory saved at the start of the method. This line is reached
            // whether or not ChkWrite succeeded.
            Directory.SetCurrentDirectory(curDir);
        }

        //*****************************************************************************************
        private void buttonClear_Click(object sender, System.EventArgs e)
        {
            FlyAKite.Param.lines = 1;
            FlyAKite.Param.lineN = 1;
        }

        //*****************************************************************************************
        private void buttonNext_Click(object sender, System.EventArgs e)
        {
            if(FlyAKite.Param.lineN < FlyAKite.Param.lines) FlyAKite.Param.lineN++;
            else FlyAKite.Param.lineN = 1;
        }

        //*****************************************************************************************
        private void buttonPrev_Click(object sender, System.EventArgs e)
        {
            if(FlyAKite.Param.lineN > 1) FlyAKite.Param.lineN--;
            else FlyAKite.Param.lineN = FlyAKite.Param.lines;
        }

        //*****************************************************************************************
        private void buttonShow_Click(object sender, System.EventArgs e)
        {
            RunForm.buttonShowData_Click();
        }

        //*****************************************************************************************
        private void buttonInsert_Click(object sender, System.EventArgs e)
        {
            FlyAKite.Param.lines++;
            FlyAKite.Param.lineN++;
            for(int i1 = FlyAKite.Param.lines; i1 >= FlyAKite.Param.lineN; i1--)
            {
                FlyAKite.Data[i1].length = FlyAKite.Data[i1 - 1].length;
                FlyAKite.Data[i1].tension = FlyAKite.Data[i1 - 1].tension;
                FlyAKite.Data[i1].zeta = FlyAKite.Data[i1 - 1].zeta;
                FlyAKite.Data[i1].sA = FlyAKite.Data[i1 - 1].sA;
                FlyAKite.Data[i1].factor = FlyAKite.Data[i1 - 1].factor;
                FlyAKite.Data[i1].xKite = FlyAKite.Data[i1 - 1].xKite;
                FlyAKite.Data[i1].yKite = FlyAKite.Data[i1 - 1].yKite;
            }
        }

        //*****************************************************************************************
        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            // At least one line always remains: with a single line, Delete does nothing.
            if(FlyAKite.Param.lines < 2) return;
            for(int i1 = FlyAKite.Param.lineN; i1 < FlyAKite.Param.lines; i1++)
            {
                FlyAKite.Data[i1].length = FlyAKite.Data[i1 + 1].length;
                FlyAKite.Data[i1].tension = FlyAKite.Data[i1 + 1].tension;
                FlyAKite.Data[i1].zeta = FlyAKite.Data[i1 + 1].zeta;
                FlyAKite.Data[i1].sA = FlyAKite.Data[i1 + 1].sA;
                FlyAKite.Data[i1].factor = FlyAKite.Data[i1 + 1].factor;
                FlyAKite.Data[i1].xKite = FlyAKite.Data[i1 + 1].xKite;
                FlyAKite.Data[i1].yKite = FlyAKite.Data[i1 + 1].yKite;
            }
            // When the current line was the last one, the loop does not run, so only the counters
            // change. For example, lineN 3 of 3 becomes lineN 2 of 2.
            FlyAKite.Param.lines--;
            if(FlyAKite.Param.lineN > 1) FlyAKite.Param.lineN--;
        }

        //*****************************************************************************************
        private void buttonChangeDir_Click(object sender, System.EventArgs e)
        {
            // Starting at the current directory also covers Cancel. The dialog result is not
            // checked, and on Cancel SelectedPath keeps this value, so the next line changes
            // nothing.
            folderBrowserDialogConfig.SelectedPath = Environment.CurrentDirectory;
            folderBrowserDialogConfig.Description = Global.title + " - Select a file path";
            folderBrowserDialogConfig.ShowDialog();
            // The process current directory changes. GetFileNames, the File path label and later
            // relative file names all follow it.
            System.IO.Directory.SetCurrentDirectory(folderBrowserDialogConfig.SelectedPath);
            Common.selectPath = Environment.CurrentDirectory;

            // Lists the files of the new folder, using the filter that was last chosen.
            GetFileNames();
        }

        //*****************************************************************************************
        private void buttonExit_Click(object sender, System.EventArgs e)
        {
            // Clears the flag before disposing, so a later Config call opens a form instead of
            // closing itself at once.
            Common.configUp = false;
            this.Dispose(true);
        }

        //*****************************************************************************************
        private void buttonLog_Click(object sender, System.EventArgs e)
        {
            // The log mode is toggled inside Common. The button text is updated here, and the log
            // name label follows on the next timer tick.
            Common.ToggleLogg();
            DisplayLog();
            buttonLog.Focus();
        }

        //*****************************************************************************************
        private void buttonSelectFile_Click(object sender, System.EventArgs e)
        {
            string path = Environment.CurrentDirectory;

            // Reset clears every setting from the last use. Each property needed is then set again
            // below.
            openFileDialogConfig.Reset();
            openFileDialogConfig.InitialDirectory = path;

            // Splitting on '|' gives two entries: index 1 matches "*.txt" and index 2 matches all
            // files. This numbering is what GetFileNames checks through Common.selectFilter.
            openFileDialogConfig.Filter = "XICalc files (txt files (*.txt)|*.txt|All files(*.*)|*.*";

            // FilterIndex is 1-based, so the first entry is chosen by 1.
            openFileDialogConfig.FilterIndex = Common.selectFilter;
            openFileDialogConfig.RestoreDirectory = false;
            openFileDialogConfig.Title = Global.title + " - Select a file";

            // Only OK changes the selected file and the directory. Cancel leaves both as they
            // were.
            if(openFileDialogConfig.ShowDialog() == DialogResult.OK)
            {
                path = openFileDialogConfig.FileName;
                // The chosen path is split at its last directory separator into folder and name.
                int i1 = path.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
                // For example, "D:\\runs\\a.txt" gives selectPath "D:\\runs" and selectFile
                // "a.txt".
                Common.selectPath = path.Substring(0, i1);
                Common.selectFile = path.Substring(i1 + 1);

                // The current directory follows the folder of the chosen file, so the list and the
                // File path label show that folder.
                System.IO.Directory.SetCurrentDirectory(Common.selectPath);
                labelSelectedFile.Text = "Selected file: " + Common.selectFile;
            }

            // Stored even after Cancel, so the file type the user last picked still controls the
            // list below and the next dialog.
            Common.selectFilter = openFileDialogConfig.FilterIndex;

            GetFileNames();
        }

        //*****************************************************************************************
        private void buttonDataFile_Click(object sender, System.EventArgs e)
        {
            buttonDataFile_Click();
        }

        //*****************************************************************************************
        private void buttonDataFile_Click()
        {
            Common.DoubleSpace();

            // Non-empty text goes through Common.FixFName with the extension "txt" and becomes
            // Common.dataFile. Empty text only fills the box: with the selected file name when
            // there is one, otherwise with the current data file. A name filled in this way is not
            // stored until it is committed again.
            string tmp = textBoxDataFile.Text;
            if(tmp != "")
            {
                Common.FixFName(ref tmp, "txt");
                // This assignment raises TextChanged, but the fixed name has no trailing space, so
                // the commit does not run again.
                textBoxDataFile.Text = tmp;
                Common.dataFile = tmp;
            }
            else
            {
                if(Common.selectFile == "")
                {
                    if(Common.dataFile != "") textBoxDataFile.Text = Common.dataFile;
                }
                else textBoxDataFile.Text = Common.selectFile;
            }

            // The label shows the stored name, which is "<Not set>" while Common.dataFile is
            // empty.
            DisplayDataFile();
            RunForm.FocusBothUs();
            textBoxDataFile.Focus();
            textBoxDataFile.SelectionStart = textBoxDataFile.Text.Length;
        }

        //*****************************************************************************************
        private void buttonLogFile_Click(object sender, System.EventArgs e)
        {
            buttonLogFile_Click();
        }

        //*****************************************************************************************
        private void buttonLogFile_Click()
        {
            Common.DoubleSpace();

            // Same three cases as the data file box, applied to Common.logFile.
            string tmp = textBoxLogFile.Text;
            if(tmp != "")
            {
                Common.FixFName(ref tmp, "txt");
                textBoxLogFile.Text = tmp;
                Common.logFile = tmp;
            }
            else
            {
                if(Common.selectFile == "")
                {
                    if(Common.logFile != "") textBoxLogFile.Text = Common.logFile;
                }
                else textBoxLogFile.Text = Common.selectFile;
            }

            // Shows the stored log file name, or "<Not set>" when it is empty.
            DisplayLogFile();
            RunForm.FocusBothUs();
            textBoxLogFile.Focus();
            textBoxLogFile.SelectionStart = textBoxLogFile.Text.Length;
        }

        #region DISPLAYS
        //*****************************************************************************************
        private void DisplayH()
        {
            // Each Display method formats the shared value with its default ToString. The timer
            // calls them all, so a value changed elsewhere shows up within one interval.
            labelH.Text = "H = " + FlyAKite.Param.h;
        }

        //*****************************************************************************************
        private void DisplayLOW()
        {
            labelLOW.Text = "L/W = " + FlyAKite.Param.lOW;
        }

        //*****************************************************************************************
        private void DisplayFac1()
        {
            labelFac1.Text = "Factor1 = " + FlyAKite.Param.fac1;
        }

        //*****************************************************************************************
        private void DisplayFac2()
        {
            labelFac2.Text = "Factor2 = " + FlyAKite.Param.fac2;
        }

        //*****************************************************************************************
        private void DisplayLineN()
        {
            // Shows the position and the count, for example "Line # = 2 of 5".
            labelLineN.Text = "Line # = " + FlyAKite.Param.lineN + " of " + FlyAKite.Param.lines;
        }

        //*****************************************************************************************
        private void DisplayLength()
        {
            // Data is indexed by Param.lineN, so this and the next three labels always show the
            // current line's entry.
            labelLength.Text = "Length = " + FlyAKite.Data[FlyAKite.Param.lineN].length;
        }

        //*****************************************************************************************
        private void DisplayTension()
        {
            labelTension.Text = "Tension = " + FlyAKite.Data[FlyAKite.Param.lineN].tension;
        }

        //*****************************************************************************************
        private void DisplayZeta()
        {
            labelZeta.Text = "Angle to Kite = " + FlyAKite.Data[FlyAKite.Param.lineN].zeta;
        }

        //*****************************************************************************************
        private void DisplaySa()
        {
            labelSa.Text = "String angle = " + FlyAKite.Data[FlyAKite.Param.lineN].sA;
        }

        //*****************************************************************************************
        private void DisplayStart()
        {
            labelStart.Text = "Start line = " + FlyAKite.Param.start;
        }

        //*****************************************************************************************
        private void DisplayStop()
        {
            labelStop.Text = "Stop line = " + FlyAKite.Param.stop;
        }

        //*****************************************************************************************
        private void DisplayLog()
        {
            // The log button's text is the only place that shows whether logging is on.
            if(Common.logg) buttonLog.Text = "Is On";
            else buttonLog.Text = "Is Off";
        }

        //*****************************************************************************************
        private void DisplayLogName()
        {
            // When logging is off, the label is blanked instead of showing a file name.
            if(Common.logg) labelLogName.Text = "Log File: " + Common.logFile;
            else labelLogName.Text = "";
        }

        //*****************************************************************************************
        private void DisplayDataFile()
        {
            string tmp = Common.dataFile;
            // An empty name is shown as "<Not set>", so the label never ends right after the
            // colon.
            if(tmp == "") tmp = "<Not set>";
            labelDataFile.Text = "Data File: " + tmp;
        }

        //*****************************************************************************************
        private void DisplayLogFile()
        {
            string tmp = Common.logFile;
            if(tmp == "") tmp = "<Not set>";
            labelLogFile.Text = "Log File: " + tmp;
        }
        #endregion

        //*****************************************************************************************
        private void listBoxFile_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, for example after GetFileNames clears
            // the list. Returning early keeps the last chosen Common.selectFile.
            int i1 = listBoxFile.SelectedIndex;
            if(i1 < 0) return;
            Common.selectFile = listBoxFile.Items[i1].ToString();
        }

        //*****************************************************************************************
        // All the KeyDown functions
        //*****************************************************************************************
        private void textBoxH_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter commits only while the button is enabled. Text that failed validation never
            // reaches the parser this way.
            if(e.KeyCode == Keys.Enter && buttonH.Enabled == true)
            {
                buttonH_Click();
            }

            // Escape is handled only in the H box. It closes the form the same way the Exit button
            // does.
            if(e.KeyCode == Keys.Escape)
            {
                Common.configUp = false;
                this.Dispose(true);
            }
        }

        //*****************************************************************************************
        private void textBoxLOW_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // The KeyDown handlers that follow differ only in their box and button. Each one maps
            // Enter to that field's commit, gated by the button's Enabled state.
            if(e.KeyCode == Keys.Enter && buttonLOW.Enabled == true)
            {
                buttonLOW_Click();
            }
        }

        //*****************************************************************************************
        private void textBoxFac1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Enter && buttonFac1.Enabled == true)
            {
                buttonFac1_Click();
            }
        }

        //*****************************************************************************************
        private void textBoxFac2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Enter && buttonFac2.Enabled == true)
            {
                buttonFac2_Click();
            }
        }

        //*****************************************************************************************
        private void textBoxLineN_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Enter && buttonLineN.Enabled == true)
            {
                buttonLineN_Click();
            }
        }

        //*****************************************************************************************
        private void textBoxLength_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Enter && buttonLength.Enabled == true)
            {
                buttonLength_Click();
            }
        }

        //*****************************************************************************************
        private void textBoxTension_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Enter && buttonTension.Enabled == true)
            {
                buttonTension_Click();
            }
        }

        //*****************************************************************************************
        private void textBoxZeta_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Enter && buttonZeta.Enabled == true)
            {
                buttonZeta_Click();
            }
        }

        //*****************************************************************************************
        private void textBoxSa_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Enter && buttonSa.Enabled == true)
            {
                buttonSa_Click();
            }
        }

        //*****************************************************************************************
        private void textBoxStart_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Enter && buttonStart.Enabled == true)
            {
                buttonStart_Click();
            }
        }

        //*****************************************************************************************
        private void textBoxStop_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Enter && buttonStop.Enabled == true)
            {
                buttonStop_Click();
            }
        }

        //*****************************************************************************************
        private void textBoxDataFile_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Enter && buttonDataFile.Enabled == true)
            {
                buttonDataFile_Click();
            }
        }

        //*****************************************************************************************
        private void textBoxLogFile_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Enter && buttonLogFile.Enabled == true)
            {
                buttonLogFile_Click();
            }
        }

        //*****************************************************************************************
        // All the TextChanged functions
        //*****************************************************************************************
        private void textBoxH_TextChanged(object sender, System.EventArgs e)
        {
            // While a calculation runs, edits are not validated or committed, so Change It stays
            // off until the box is edited again.
            if(Common.running) { buttonH.Enabled = false; return; }
            
            // Leading spaces are dropped before any check, so " 5" is treated as "5".
            textBoxH.Text = textBoxH.Text.TrimStart(' ');
            // An empty box is valid, because committing it keeps the stored value and refills the
            // box.
            if(textBoxH.Text == "") buttonH.Enabled = true;
            else
            {
                string s1 = textBoxH.Text;
                // The button is enabled only when Global.IsDouble accepts the text. Enter and the
                // trailing-space commit depend on this state too.
                buttonH.Enabled = Global.IsDouble(s1);
                int j1 = s1.Length;
                // A trailing space acts as a commit key. Typing "2.5 " trims the text to "2.5",
                // moves the caret to the end and commits if the number is valid. An invalid number
                // just loses its space.
                if(j1 > 0 && s1[j1 - 1] == ' ')
                {
                    textBoxH.Text = textBoxH.Text.Trim(' ');
                    textBoxH.SelectionStart = textBoxH.Text.Length;
                    if(buttonH.Enabled == true) buttonH_Click();
                }
            }
        }

        //*****************************************************************************************
        private void textBoxLOW_TextChanged(object sender, System.EventArgs e)
        {
            // Same checks as for H: a double, committed by a trailing space.
            if(Common.running) { buttonLOW.Enabled = false; return; }
            
            textBoxLOW.Text = textBoxLOW.Text.TrimStart(' ');
            if(textBoxLOW.Text == "") buttonLOW.Enabled = true;
            else
            {
                string s1 = textBoxLOW.Text;
                buttonLOW.Enabled = Global.IsDouble(s1);
                int j1 = s1.Length;
                if(j1 > 0 && s1[j1 - 1] == ' ')
                {
                    textBoxLOW.Text = textBoxLOW.Text.Trim(' ');
                    textBoxLOW.SelectionStart = textBoxLOW.Text.Length;
                    if(buttonLOW.Enabled == true) buttonLOW_Click();
                }
            }
        }

        //*****************************************************************************************
        private void textBoxFac1_TextChanged(object sender, System.EventArgs e)
        {
            // Same double check for factor 1.
            if(Common.running) { buttonFac1.Enabled = false; return; }
            
            textBoxFac1.Text = textBoxFac1.Text.TrimStart(' ');
            if(textBoxFac1.Text == "") buttonFac1.Enabled = true;
            else
            {
                string s1 = textBoxFac1.Text;
                buttonFac1.Enabled = Global.IsDouble(s1);
                int j1 = s1.Length;
                if(j1 > 0 && s1[j1 - 1] == ' ')
                {
                    textBoxFac1.Text = textBoxFac1.Text.Trim(' ');
                    textBoxFac1.SelectionStart = textBoxFac1.Text.Length;
                    if(buttonFac1.Enabled == true) buttonFac1_Click();
                }
            }
        }

        //*****************************************************************************************
        private void textBoxFac2_TextChanged(object sender, System.EventArgs e)
        {
            // Same double check for factor 2.
            if(Common.running) { buttonFac2.Enabled = false; return; }
            
            textBoxFac2.Text = textBoxFac2.Text.TrimStart(' ');
            if(textBoxFac2.Text == "") buttonFac2.Enabled = true;
            else
            {
                string s1 = textBoxFac2.Text;
                buttonFac2.Enabled = Global.IsDouble(s1);
                int j1 = s1.Length;
                if(j1 > 0 && s1[j1 - 1] == ' ')
                {
                    textBoxFac2.Text = textBoxFac2.Text.Trim(' ');
                    textBoxFac2.SelectionStart = textBoxFac2.Text.Length;
                    if(buttonFac2.Enabled == true) buttonFac2_Click();
                }
            }
        }

        //*****************************************************************************************
        private void textBoxLineN_TextChanged(object sender, System.EventArgs e)
        {
            if(Common.running) { buttonLineN.Enabled = false; return; }
            
            textBoxLineN.Text = textBoxLineN.Text.TrimStart(' ');
            if(textBoxLineN.Text == "") buttonLineN.Enabled = true;
            else
            {
                string s1 = textBoxLineN.Text;
                // A line number must be an integer from 1 to Param.lines. For example, with 4
                // lines, "5" or "0" disables the button, as does non-integer text.
                if(Global.IsInt32(s1))
                {
                    int k1 = Convert.ToInt32(s1);
                    buttonLineN.Enabled = (k1 >= 1 && k1 <= FlyAKite.Param.lines);
                }
                else buttonLineN.Enabled = false;
                int j1 = s1.Length;
                if(j1 > 0 && s1[j1 - 1] == ' ')
                {
                    textBoxLineN.Text = textBoxLineN.Text.Trim(' ');
                    textBoxLineN.SelectionStart = textBoxLineN.Text.Length;
                    if(buttonLineN.Enabled == true) buttonLineN_Click();
                }
            }
        }

        //*****************************************************************************************
        private void textBoxLength_TextChanged(object sender, System.EventArgs e)
        {
            if(Common.running) { buttonLength.Enabled = false; return; }
            
            // Length needs only a valid double. The value is not limited to a range.
            textBoxLength.Text = textBoxLength.Text.TrimStart(' ');
            if(textBoxLength.Text == "") buttonLength.Enabled = true;
            else
            {
                string s1 = textBoxLength.Text;
                buttonLength.Enabled = Global.IsDouble(s1);
                int j1 = s1.Length;
                if(j1 > 0 && s1[j1 - 1] == ' ')
                {
                    textBoxLength.Text = textBoxLength.Text.Trim(' ');
                    textBoxLength.SelectionStart = textBoxLength.Text.Length;
                    if(buttonLength.Enabled == true) buttonLength_Click();
                }
            }
        }

        //*****************************************************************************************
        private void textBoxTension_TextChanged(object sender, System.EventArgs e)
        {
            if(Common.running) { buttonTension.Enabled = false; return; }
            
            // Tension needs only a valid double.
            textBoxTension.Text = textBoxTension.Text.TrimStart(' ');
            if(textBoxTension.Text == "") buttonTension.Enabled = true;
            else
            {
                string s1 = textBoxTension.Text;
                buttonTension.Enabled = Global.IsDouble(s1);
                int j1 = s1.Length;
                if(j1 > 0 && s1[j1 - 1] == ' ')
                {
                    textBoxTension.Text = textBoxTension.Text.Trim(' ');
                    textBoxTension.SelectionStart = textBoxTension.Text.Length;
                    if(buttonTension.Enabled == true) buttonTension_Click();
                }
            }
        }

        //*****************************************************************************************
        private void textBoxZeta_TextChanged(object sender, System.EventArgs e)
        {
            if(Common.running) { buttonZeta.Enabled = false; return; }
            
            textBoxZeta.Text = textBoxZeta.Text.TrimStart(' ');
            if(textBoxZeta.Text == "") buttonZeta.Enabled = true;
            else
            {
                string s1 = textBoxZeta.Text;
                // The angle must be a double from -360 to 360 inclusive. For example, "360" is
                // accepted and "400" disables the button.
                if(Global.IsDouble(s1))
                {
                    double k1 = Convert.ToDouble(s1);
                    buttonZeta.Enabled = (-360.0 <= k1 && k1 <= 360.0);
                }
                else buttonZeta.Enabled = false;
                int j1 = s1.Length;
                if(j1 > 0 && s1[j1 - 1] == ' ')
                {
                    textBoxZeta.Text = textBoxZeta.Text.Trim(' ');
                    textBoxZeta.SelectionStart = textBoxZeta.Text.Length;
                    if(buttonZeta.Enabled == true) buttonZeta_Click();
                }
            }
        }

        //*****************************************************************************************
        private void textBoxSa_TextChanged(object sender, System.EventArgs e)
        {
            if(Common.running) { buttonSa.Enabled = false; return; }
            
            textBoxSa.Text = textBoxSa.Text.TrimStart(' ');
            if(textBoxSa.Text == "") buttonSa.Enabled = true;
            else
            {
                string s1 = textBoxSa.Text;
                buttonSa.Enabled = Global.IsDouble(s1);
                if(Global.IsDouble(s1))
                {
                    double k1 = Convert.ToDouble(s1);
                    // This range check replaces the plain double check just above. The button is
                    // enabled only for values from -360 to 360 inclusive.
                    buttonSa.Enabled = (-360.0 <= k1 && k1 <= 360.0);
                }
                else buttonSa.Enabled = false;
                int j1 = s1.Length;
                if(j1 > 0 && s1[j1 - 1] == ' ')
                {
                    textBoxSa.Text = textBoxSa.Text.Trim(' ');
                    textBoxSa.SelectionStart = textBoxSa.Text.Length;
                    if(buttonSa.Enabled == true) buttonSa_Click();
                }
            }
        }

        //*****************************************************************************************
        private void textBoxStart_TextChanged(object sender, System.EventArgs e)
        {
            if(Common.running) { buttonStart.Enabled = false; return; }
            
            textBoxStart.Text = textBoxStart.Text.TrimStart(' ');
            if(textBoxStart.Text == "") buttonStart.Enabled = true;
            else
            {
                string s1 = textBoxStart.Text;
                // Start must be an integer from 1 to Param.maxFlights.
                if(Global.IsInt32(s1))
                {
                    int k1 = Convert.ToInt32(s1);
                    buttonStart.Enabled = (k1 >= 1 && k1 <= FlyAKite.Param.maxFlights);
                }
                else buttonStart.Enabled = false;
                int j1 = s1.Length;
                if(j1 > 0 && s1[j1 - 1] == ' ')
                {
                    textBoxStart.Text = textBoxStart.Text.Trim(' ');
                    textBoxStart.SelectionStart = textBoxStart.Text.Length;
                    if(buttonStart.Enabled == true) buttonStart_Click();
                }
            }
        }

        //*****************************************************************************************
        private void textBoxStop_TextChanged(object sender, System.EventArgs e)
        {
            if(Common.running) { buttonStop.Enabled = false; return; }
            
            textBoxStop.Text = textBoxStop.Text.TrimStart(' ');
            if(textBoxStop.Text == "") buttonStop.Enabled = true;
            else
            {
                string s1 = textBoxStop.Text;
                // Stop follows the same rule as start, and no check links start to stop.
                if(Global.IsInt32(s1))
                {
                    int k1 = Convert.ToInt32(s1);
                    buttonStop.Enabled = (k1 >= 1 && k1 <= FlyAKite.Param.maxFlights);
                }
                else buttonStop.Enabled = false;
                int j1 = s1.Length;
                if(j1 > 0 && s1[j1 - 1] == ' ')
                {
                    textBoxStop.Text = textBoxStop.Text.Trim(' ');
                    textBoxStop.SelectionStart = textBoxStop.Text.Length;
                    if(buttonStop.Enabled == true) buttonStop_Click();
                }
            }
        }

        //*****************************************************************************************
        private void textBoxDataFile_TextChanged(object sender, System.EventArgs e)
        {
            // File name boxes have no format check. The text is normalised by Common.FixFName only
            // when committed.
            if(Common.running) return;
            
            textBoxDataFile.Text = textBoxDataFile.Text.TrimStart(' ');
            string s1 = textBoxDataFile.Text;
            int j1 = s1.Length;
            // An empty box enables the button. Otherwise the button keeps the state that the timer
            // sets, which is disabled while Common.running.
            if(j1 == 0) buttonDataFile.Enabled = true;
            else if(s1[j1 - 1] == ' ')
            {
                textBoxDataFile.Text = textBoxDataFile.Text.Trim(' ');
                textBoxDataFile.SelectionStart = textBoxDataFile.Text.Length;
                // A trailing space commits the name the same way Enter does.
                if(buttonDataFile.Enabled == true) buttonDataFile_Click();
            }
        }

        //*****************************************************************************************
        private void textBoxLogFile_TextChanged(object sender, System.EventArgs e)
        {
            // Same handling as the data file box, for the log file name.
            if(Common.running) return;
            
            textBoxLogFile.Text = textBoxLogFile.Text.TrimStart(' ');
            string s1 = textBoxLogFile.Text;
            int j1 = s1.Length;
            if(j1 == 0) buttonLogFile.Enabled = true;
            else if(s1[j1 - 1] == ' ')
            {
                textBoxLogFile.Text = textBoxLogFile.Text.Trim(' ');
                textBoxLogFile.SelectionStart = textBoxLogFile.Text.Length;
                if(buttonLogFile.Enabled == true) buttonLogFile_Click();
            }
        }

        //*****************************************************************************************
        private void timerConfig_Tick(object sender, System.EventArgs e)
        {
            // When the run form is no longer up, this form clears the shared flag and disposes
            // itself. It therefore cannot outlive that form by more than one interval.
            if(!Global.runFormUp)
            {
                Common.configUp = false;
                this.Dispose(true);
            }
            else timerConfig_Tick();
        }

        //*****************************************************************************************
        private void timerConfig_Tick()
        {
            // Redraws every value from shared state. Changes made by Next, Prev, Insert, Delete,
            // Clear, Load or other forms appear here within 500 ms.
            DisplayH();
            DisplayLOW();
            DisplayFac1();
            DisplayFac2();
            DisplayLineN();
            DisplayLength();
            DisplayTension();
            DisplayZeta();
            DisplaySa();
            DisplayStart();
            DisplayStop();
            DisplayLog();

            // Shows the live current directory, which the folder and file dialogs can change.
            labelFilePath.Text = "File path: " + Environment.CurrentDirectory;
            labelSelectedFile.Text = "Selected file: " + Common.selectFile;
            DisplayDataFile();
            DisplayLogFile();
            DisplayLogName();

            // While a calculation runs, the folder and file name buttons are disabled. The value
            // buttons are disabled by their own TextChanged handlers instead.
            buttonChangeDir.Enabled = !Common.running;
            buttonDataFile.Enabled = !Common.running;
            buttonLogFile.Enabled = !Common.running;
        }

        //*****************************************************************************************
        private void buttonCalc_Click(object sender, System.EventArgs e)
        {
            // The calculation itself is carried out by RunForm.
            RunForm.Calculate();
        }

        //*****************************************************************************************
        private void ZeroFactors()
        {
            // Clears only the current line's derived values. The four value commits call this when
            // a committed number differs from the old one.
            FlyAKite.Data[FlyAKite.Param.lineN].factor = 0;
            FlyAKite.Data[FlyAKite.Param.lineN].xKite = 0;
            FlyAKite.Data[FlyAKite.Param.lineN].yKite = 0;
        }

        //*****************************************************************************************
        private void ConfigForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing the window directly also clears the shared flag, so a later Config call can
            // open the form again.
            Common.configUp = false;
        }
    }
}
