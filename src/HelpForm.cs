/*
 * Loads a text help file into a read-only rich text box, lets the user search it forward and
 * backward with wrap-around, and prints or previews it. Help() is the entry point: it raises the
 * shared Global.helpUp counter and fills the box through ReadHelp, which writes with PLn and Prn.
 * Print and preview each build a StringReader over the box text, and printDocumentHelp_PrintPage
 * draws lines from that reader page by page. Searches come from the buttons or from keys routed
 * through richTextOut_KeyDown, and they call FindMyText or FindMyTextUp. The exit paths lower
 * Global.helpUp, and a timer closes the form once Global.runFormUp is false.
 */
namespace MyNamespace
{
   using System;
   using System.Drawing;
   using System.Drawing.Printing;
   using System.ComponentModel;
   using System.Windows.Forms;
   using System.IO;
   using System.Runtime.InteropServices;

   ///<summary>
   ///HelpForm: displays, searches and prints the help file
   ///</summary>
   public class HelpForm : System.Windows.Forms.Form
   {
      private System.Windows.Forms.MainMenu mainMenuHelp;
      private System.Windows.Forms.MenuItem menuSeparator;
      private System.Windows.Forms.MenuItem menuFile;
      private System.Windows.Forms.MenuItem menuPrintSetup;
      private System.Windows.Forms.MenuItem menuPrint;
      private System.Windows.Forms.MenuItem menuExit;
      private System.Windows.Forms.Label labelTitle;
      private System.Windows.Forms.RichTextBox richTextOut;
      private System.Windows.Forms.PrintDialog printDialogHelp;
      private System.Drawing.Printing.PrintDocument printDocumentHelp;
      private System.Windows.Forms.MenuItem menuPrintPreview;
      private System.IO.StringReader stringReader;
      private System.Windows.Forms.PrintPreviewDialog printPreviewDialog;
      private System.Windows.Forms.Timer timerHelp;
      private System.Windows.Forms.TextBox textBoxFind;
      private System.Windows.Forms.Button buttonFind;
      private System.Windows.Forms.Button buttonFindUp;
      /// <summary>
      /// Second reference to richTextOut, assigned in the constructor. Reading, selection and
      /// search all use this field, while FindMyText and FindMyTextUp use richTextOut, which is the
      /// same control.
      /// </summary>
      private readonly System.Windows.Forms.RichTextBox helpTextOut;
      /// <summary>
      /// Last search string. It is kept when the find box is empty, so F3 or F2 repeats the
      /// previous search.
      /// </summary>
      private string findSt;

      private string HelpFile;

      #region Construction and Destruction

      /// <summary>
      /// HelpForm
      /// </summary>
      public HelpForm()
      {
         InitializeComponent();
         // This must follow InitializeComponent, because richTextOut is created there.
         this.helpTextOut = richTextOut;
         this.helpTextOut.Clear();
         this.Width = RunForm.helpWidth;
         this.Height = RunForm.helpHeight;
         this.findSt = "";
      }

      /// <summary>
      /// Dispose
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if ( disposing )
         {
            if ( components != null ) 
               components.Dispose();
         }
         base.Dispose( disposing );
      }

      private System.ComponentModel.IContainer components;
      #endregion

      /// <summary>
      /// InitializeComponent
      /// </summary>
      void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HelpForm));
         this.mainMenuHelp = new System.Windows.Forms.MainMenu();
         this.menuFile = new System.Windows.Forms.MenuItem();
         this.menuPrintSetup = new System.Windows.Forms.MenuItem();
         this.menuPrint = new System.Windows.Forms.MenuItem();
         this.menuPrintPreview = new System.Windows.Forms.MenuItem();
         this.menuSeparator = new System.Windows.Forms.MenuItem();
         this.menuExit = new System.Windows.Forms.MenuItem();
         this.richTextOut = new System.Windows.Forms.RichTextBox();
         this.labelTitle = new System.Windows.Forms.Label();
         this.printDialogHelp = new System.Windows.Forms.PrintDialog();
         this.printDocumentHelp = new System.Drawing.Printing.PrintDocument();
         this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
         this.timerHelp = new System.Windows.Forms.Timer(this.components);
         this.textBoxFind = new System.Windows.Forms.TextBox();
         this.buttonFind = new System.Windows.Forms.Button();
         this.buttonFindUp = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // mainMenuHelp
         // 
         this.mainMenuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFile});
         // 
         // menuFile
         // 
         this.menuFile.Index = 0;
         this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuPrintSetup,
            this.menuPrint,
            this.menuPrintPreview,
            this.menuSeparator,
            this.menuExit});
         this.menuFile.Text = "&File";
         // 
         // menuPrintSetup
         // 
         this.menuPrintSetup.Index = 0;
         this.menuPrintSetup.Text = "P&rint Setup";
         this.menuPrintSetup.Click += new System.EventHandler(this.menuPrintSetup_Click);
         // 
         // menuPrint
         // 
         this.menuPrint.Index = 1;
         this.menuPrint.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
         this.menuPrint.Text = "&Print...";
         this.menuPrint.Click += new System.EventHandler(this.menuPrint_Click);
         // 
         // menuPrintPreview
         // 
         this.menuPrintPreview.Index = 2;
         this.menuPrintPreview.Text = "Print Pre&view";
         this.menuPrintPreview.Click += new System.EventHandler(this.menuPrintPreview_Click);
         // 
         // menuSeparator
         // 
         this.menuSeparator.Index = 3;
         this.menuSeparator.Text = "-";
         // 
         // menuExit
         // 
         this.menuExit.Index = 4;
         this.menuExit.Text = "E&xit";
         this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
         // 
         // richTextOut
         // 
         this.richTextOut.Font = new System.Drawing.Font("Courier New", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.richTextOut.Location = new System.Drawing.Point(0, 32);
         this.richTextOut.Name = "richTextOut";
         this.richTextOut.ReadOnly = true;
         this.richTextOut.Size = new System.Drawing.Size(780, 428);
         this.richTextOut.TabIndex = 0;
         this.richTextOut.Text = "";
         this.richTextOut.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTextOut_KeyDown);
         // 
         // labelTitle
         // 
         this.labelTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.labelTitle.Location = new System.Drawing.Point(24, 8);
         this.labelTitle.Name = "labelTitle";
         this.labelTitle.Size = new System.Drawing.Size(408, 23);
         this.labelTitle.TabIndex = 1;
         this.labelTitle.Text = "<App.Title> Help Form";
         // 
         // printDocumentHelp
         // 
         this.printDocumentHelp.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocumentHelp_PrintPage);
         // 
         // printPreviewDialog
         // 
         this.printPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
         this.printPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
         this.printPreviewDialog.ClientSize = new System.Drawing.Size(792, 677);
         this.printPreviewDialog.Enabled = true;
         this.printPreviewDialog.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog.Icon")));
         this.printPreviewDialog.Location = new System.Drawing.Point(110, 145);
         this.printPreviewDialog.MaximizeBox = false;
         this.printPreviewDialog.MinimumSize = new System.Drawing.Size(375, 250);
         this.printPreviewDialog.Name = "printPreviewDialog";
         this.printPreviewDialog.TransparencyKey = System.Drawing.Color.Empty;
         this.printPreviewDialog.Visible = false;
         // 
         // timerHelp
         // 
         this.timerHelp.Enabled = true;
         this.timerHelp.Interval = 500;
         this.timerHelp.Tick += new System.EventHandler(this.timerHelp_Tick);
         // 
         // textBoxFind
         // 
         this.textBoxFind.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.textBoxFind.Location = new System.Drawing.Point(504, 8);
         this.textBoxFind.Name = "textBoxFind";
         this.textBoxFind.TabIndex = 2;
         this.textBoxFind.Text = "";
         this.textBoxFind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTextOut_KeyDown);
         // 
         // buttonFind
         // 
         this.buttonFind.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.buttonFind.Location = new System.Drawing.Point(440, 8);
         this.buttonFind.Name = "buttonFind";
         this.buttonFind.Size = new System.Drawing.Size(56, 24);
         this.buttonFind.TabIndex = 4;
         this.buttonFind.Text = "F3 Find:";
         this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
         this.buttonFind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTextOut_KeyDown);
         // 
         // buttonFindUp
         // 
         this.buttonFindUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.buttonFindUp.Location = new System.Drawing.Point(608, 8);
         this.buttonFindUp.Name = "buttonFindUp";
         this.buttonFindUp.Size = new System.Drawing.Size(48, 24);
         this.buttonFindUp.TabIndex = 5;
         this.buttonFindUp.Text = "F2 Up";
         this.buttonFindUp.Click += new System.EventHandler(this.buttonFindUp_Click);
         this.buttonFindUp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTextOut_KeyDown);
         // 
         // HelpForm
         // 
         this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
         this.ClientSize = new System.Drawing.Size(792, 457);
         this.Controls.Add(this.buttonFindUp);
         this.Controls.Add(this.buttonFind);
         this.Controls.Add(this.textBoxFind);
         this.Controls.Add(this.labelTitle);
         this.Controls.Add(this.richTextOut);
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.Menu = this.mainMenuHelp;
         this.Name = "HelpForm";
         this.Text = "<App.Title> - Help";
         this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTextOut_KeyDown);
         this.Resize += new System.EventHandler(this.HelpForm_Resize);
         this.Closing += new System.ComponentModel.CancelEventHandler(this.HelpForm_Closing);
         this.ResumeLayout(false);
      }

      ///<summary>
      ///Help() -- displays Help file
      ///</summary>
      public void Help()
      {
         // A request made while helpUp is already 3 or more disposes this new form instead of
         // showing it. Otherwise the counter goes up by one for the form now showing.
         if ( Global.helpUp >= 3)
            this.Dispose( true );
         else
         {
            Global.helpUp++;
            this.Cursor = Cursors.Arrow;
            this.Text = Global.title + " - Help" ;
            this.labelTitle.Text = Global.title + " Help Form";
            HelpFile = Global.pName + "Help.txt";
            this.ReadHelp();
            RunForm.FocusBothUs();
            // Places the caret at the start, so the first forward search scans from index 1. A
            // match at index 0 is only reached by the wrap-around step.
            this.helpTextOut.Select( 0, 0 );
            this.helpTextOut.Focus();
         }
      }

         #region ReadHelp()
      private void ReadHelp()
      {
         StreamReader rdFile = null;
         try
         {
            // A failed open leaves the "Reading" banner and the not-found line as the visible
            // text.
            helpTextOut.Text = "";
            // Read "Help.txt" from HelpFile and put in helpTextOut
            PLn( "" );
            PLn( "Reading Help File: " + HelpFile );
            string nextLine;
            string dir;
            if ( ! Common.OpenRead( out rdFile, HelpFile, out dir ) )
            {
               PLn( "File not found: " + HelpFile );
               return;
            }
            // On a successful open this clears the banner again, so only the file's lines remain.
            helpTextOut.Text = "";
            nextLine = rdFile.ReadLine();
            while ( nextLine != null )
            {
               // Each line is indented by two spaces, and that indent is part of what is printed
               // and searched.
               PLn( "  " + nextLine );
               nextLine = rdFile.ReadLine();
            }
         }
         catch ( Exception xcp )
         {
            PLn( "ReadHelp: " + xcp.Message );
            // The error is shown in the box and also passed to Common.ReportError.
            Common.ReportError( "ReadHelp", xcp.Message );
         }
         finally
         {
            // Runs on every path, including the early return when the file is not found.
            if ( rdFile != null ) 
               rdFile.Close();
         }
         return;
      }
         #endregion

      private void menuPrint_Click(object sender, System.EventArgs e)
      {
         string helpText = helpTextOut.Text;
         // A fresh reader makes each print start at the first line. printDocumentHelp_PrintPage
         // consumes it.
         this.stringReader = new System.IO.StringReader( helpText );
         this.printDialogHelp.Document = this.printDocumentHelp;
         if ( this.printDialogHelp.ShowDialog() == DialogResult.OK )
         {
            // Print Preview leaves its preview controller on the document, and the dialog wraps
            // whatever controller it finds: print through a printing one.
            printDocumentHelp.PrintController = new System.Drawing.Printing.StandardPrintController();
            printDocumentHelp.Print();
         }
      }

      ///<summary>Prn(-): writes st to helpTextOut without \n
      private void Prn( string st )
      {
         this.helpTextOut.AppendText( st );
      }
      ///<summary>PLn(-): writes st to helpTextOut with \n
      private void PLn( string st )
      {
         // AppendText adds at the end of the box, so PLn calls build the text in order.
         Prn( st + "\n" );
      }

      private void menuExit_Click(object sender, System.EventArgs e)
      {
         // Lowers the open-help count before the form is destroyed.
         Global.helpUp--;
         this.Dispose( true );
      }

      private void menuPrintSetup_Click(object sender, System.EventArgs e)
      {
         this.printDialogHelp.Document = this.printDocumentHelp;
         this.printDialogHelp.ShowDialog();
      }

      private void HelpForm_Resize(object sender, System.EventArgs e)
      {
         // Fills the area below the title with the text box, leaving a 5-pixel gap and a 1-pixel
         // border. For example, a label at Top 8 with Height 23 gives 36, and a 792x457 client
         // area gives bounds (1, 36, 790, 420).
         int titleHeight = labelTitle.Top + labelTitle.Height + 5;
         richTextOut.SetBounds(1, titleHeight, ClientRectangle.Width - 2, ClientRectangle.Height - titleHeight - 1 );
      }

      private void printDocumentHelp_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
      {
         float linesPerPage = 0;
         float yPos = 0;
         int count = 0;
         float leftMargin = ev.MarginBounds.Left;
         float topMargin = ev.MarginBounds.Top; 
         string line = null;

         // Calculate the lines per page on the basis of the height of the page and the height of the font.
         System.Drawing.Font printFont = this.helpTextOut.Font;
         System.Drawing.SolidBrush myBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);

         // Page capacity is the margin height divided by the font's line height. For example, 900
         // / 15 gives 60 lines.
         linesPerPage = ev.MarginBounds.Height / printFont.GetHeight(ev.Graphics);

         // Print each line of the file. A null object interprets end of file.
         while (count < linesPerPage && ((line = stringReader.ReadLine()) != null))
         {
            // For example, with a top margin of 100 and a line height of 15, the third line (count
            // 2) is drawn at y = 130.
            yPos = topMargin + (count * printFont.GetHeight(ev.Graphics));
            ev.Graphics.DrawString( line, printFont, myBrush, leftMargin, yPos, new System.Drawing.StringFormat());
            count++;
         }

         // line is null only when the reader ran out of text. Otherwise the loop stopped on a full
         // page and another page is requested.
         if (line != null)
            ev.HasMorePages = true;
         else
         {  // Reset for next time
            ev.HasMorePages = false;
            string helpText = helpTextOut.Text;
            // Rewinds the reader, so the document can be rendered again, for example printing
            // after a preview, from the first line.
            this.stringReader = new System.IO.StringReader( helpText );
         }
         // A new brush is created and disposed for each page.
         myBrush.Dispose();
      }

      ///<summary> Allow the user to preview pages before printing
      ///</summary>
      private void menuPrintPreview_Click(object sender, System.EventArgs e)
      {
         try
         {
            string helpText = helpTextOut.Text;
            // As in printing, a fresh reader makes the preview start at the first line.
            this.stringReader = new System.IO.StringReader( helpText );
            this.printPreviewDialog.Document = this.printDocumentHelp;
            this.printPreviewDialog.FormBorderStyle = FormBorderStyle.Fixed3D;
            // Print Setup's OK wraps the document's controller for printing, and the preview keeps
            // such a controller: hand it a plain one, which the preview replaces with its own.
            printDocumentHelp.PrintController = new System.Drawing.Printing.StandardPrintController();
            this.printPreviewDialog.ShowDialog();
         }
         catch(Exception xcp)
         {
            // Failures go both to the console and to Common.ReportError.
            Console.WriteLine(xcp.Message);
            Common.ReportError("menuPrintPreview_Click", xcp.Message);
         }
      }
      /// <summary>
      /// This handler is attached to the text box, the find box, both buttons and the form itself,
      /// so the keys work wherever focus is.
      /// </summary>
      private void richTextOut_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
      {
         if ( e.KeyCode == System.Windows.Forms.Keys.Escape )
         {
            Global.helpUp--;
            this.Dispose( true );
         }
         if ( e.KeyCode == System.Windows.Forms.Keys.F2 )
            this.buttonFindUp_Click( sender, e );
         // Return also searches forward, so pressing Enter in the find box runs the search.
         if ( e.KeyCode == System.Windows.Forms.Keys.F3
            || e.KeyCode == System.Windows.Forms.Keys.Return )
            this.buttonFind_Click( sender, e );
         // Ctrl+F copies the selection, up to its first newline, into the find box and selects it
         // there. For example, a selection of "foo\nbar" gives "foo".
         if ( e.KeyCode == System.Windows.Forms.Keys.F && e.Control )
         {
            string st = this.helpTextOut.SelectedText;
            int index = st.IndexOf( "\n" );
            if ( index >= 0 )
               st = st.Substring( 0, index );
            this.textBoxFind.Text = st;
            this.textBoxFind.Select( 0, st.Length );
            this.textBoxFind.Focus();
         }
      }

      /// <summary>
      /// Platform calls for the winmm PlaySound and kernel32 Beep functions.
      /// </summary>
      internal class Helpers
      {
         [DllImport("winmm.dll", EntryPoint="PlaySound")]
         public static extern bool PlaySound(
            string szSound, 
            IntPtr hMod, 
            PlaySoundFlags flags
            );

         /// <summary>
         /// Combinable flag bits for PlaySound. Sound.Play uses only SND_ASYNC together with
         /// SND_FILENAME.
         /// </summary>
         [Flags]
         public enum PlaySoundFlags
         {
            SND_SYNC = 0x0000,
            SND_ASYNC = 0x0001,
            SND_NODEFAULT = 0x0002,
            SND_MEMORY = 0x0004,
            SND_LOOP = 0x0008,
            SND_NOSTOP = 0x0010,
            SND_NOWAIT = 0x00002000,
            SND_ALIAS = 0x00010000,
            SND_ALIAS_ID = 0x00110000,
            SND_FILENAME = 0x00020000,
            SND_RESOURCE = 0x00040004
         }

         [DllImport("kernel32.dll", EntryPoint="Beep")]
         public static extern bool Beep(int freq, int dur);
      }
      /// <summary>
      /// Plays a wave file by name without waiting. Any exception from the call is ignored and the
      /// bool result is discarded, so a search never fails because of sound.
      /// </summary>
      public class Sound
      {
         public static void Play(string strFileName)
         {
            try
            {
               Helpers.PlaySound(
                  strFileName,
                  IntPtr.Zero,
                  Helpers.PlaySoundFlags.SND_ASYNC | Helpers.PlaySoundFlags.SND_FILENAME
                  );
            }
            catch
            {
            }
         }
      }

      /// <summary>
      /// Returns -1 unless the text is non-empty, the start is not negative, and the end is after
      /// the start or is -1. Otherwise it returns the first match position from RichTextBox.Find
      /// within the range.
      /// </summary>
      public int FindMyText(string searchText, int searchStart, int searchEnd)
      {
         // Return the index to the specified search text.
         int retVal = -1;

         // Make sure we have a valid search string and a valid search range
         if (searchText.Length > 0 && searchStart >= 0)
            if (searchEnd > searchStart || searchEnd == -1)
            {
               // Find the text in the richTextBox. RichTextBoxFinds.None is in respect to MatchCase,
               // NoHighLight, and NoMatchSelect.
               int indexToText = richTextOut.Find(searchText, searchStart, searchEnd, RichTextBoxFinds.None);

               // Determine if we found the text
               if (indexToText >= 0)
               {
                  // Return index to the caller.
                  retVal = indexToText;
               }
            }
         return retVal;
      }

      /// <summary>
      /// Same checks as FindMyText, but the Reverse option returns the last match in the range
      /// instead of the first.
      /// </summary>
      public int FindMyTextUp(string searchText, int searchStart, int searchEnd)
      {
         // Return the index to the specified search text.
         int retVal = -1;

         // Make sure we have a valid search string and a valid search range
         if (searchText.Length > 0 && searchStart >= 0)
            if (searchEnd > searchStart || searchEnd == -1)
            {
               // Find the text in the richTextBox, searching backwards.
               int indexToText = richTextOut.Find(searchText, searchStart, searchEnd, RichTextBoxFinds.Reverse);

               // Determine if we found the text
               if (indexToText >= 0)
               {
                  // Return index to the caller.
                  retVal = indexToText;
               }
            }
         return retVal;
      }
      private void buttonFind_Click(object sender, System.EventArgs e)
      {
         int foundAt = -1;
         helpTextOut.Focus();
         // An empty find box keeps the previous findSt, so the search is repeated.
         if ( textBoxFind.Text != "" )
            findSt = textBoxFind.Text;
         int findLen = findSt.Length;
         if ( findLen == 0 ) return;
         int txtLen = helpTextOut.Text.Length;
         int selStart = this.helpTextOut.SelectionStart;
         // find after the current selection
         int start = Math.Min( selStart+1, txtLen );
         if ( start != txtLen )
            foundAt = FindMyText( findSt, start, txtLen);
         if (foundAt < 0)
         {
            // wrap around to the beginning
            int end = Math.Min (selStart + findLen, txtLen);
            foundAt = FindMyText( findSt, 0, end );
            if ( foundAt >= 0 ) Sound.Play("Wrap.wav");
            else Sound.Play("NotFound.wav");

         }
         else TryBeep( 277, 50 );
         if (foundAt >= 0)
         {
            helpTextOut.Select( foundAt, findLen );
            helpTextOut.Focus();
         }

      }

      private void buttonFindUp_Click(object sender, System.EventArgs e)
      {
         int foundAt = -1;
         helpTextOut.Focus();
         if ( textBoxFind.Text != "" )
            findSt = textBoxFind.Text;
         int findLen = findSt.Length;
         if ( findLen == 0 ) return;
         int txtLen = helpTextOut.Text.Length;
         int selStart = this.helpTextOut.SelectionStart;
         // find before the current selection
         int start = Math.Max( selStart - 1, 0 );
         if ( start != 0 )
            foundAt = FindMyTextUp( findSt, 0, start);
         if (foundAt < 0)
         {
            // wrap around to the end
            int end = Math.Max (selStart - findLen, 0);
            foundAt = FindMyTextUp( findSt, end, txtLen );
            if ( foundAt >= 0 ) Sound.Play("Wrap.wav");
            else Sound.Play("NotFound.wav");

         }
         else TryBeep( 554, 50 );
         if (foundAt >= 0)
         {
            helpTextOut.Select( foundAt, findLen );
            helpTextOut.Focus();
         }

      }
      /// <summary>
      /// Any exception from the Beep call is swallowed, so a search is never stopped by it.
      /// </summary>
      private void TryBeep( int freq, int dur)
      {
         try
         {
            Helpers.Beep(freq, dur);
         }
         catch {}
      }



      private void timerHelp_Tick(object sender, System.EventArgs e)
      {
         // Checked every 500 ms. The help form closes itself once Global.runFormUp is false.
         if ( ! Global.runFormUp )
         {
            Global.helpUp--;
            this.Dispose(true);
         }
      }

      private void HelpForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
      {
         // Lowers the open-help count when the window closes.
         Global.helpUp--;
      }
   }
}
