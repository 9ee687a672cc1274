/*
 * Holds shared static state and helpers for console-style output and file handling. All text ends
 * up in Write, which appends to a RichTextBox, a StreamWriter or both, copies text sent to the
 * main box outS into the log writer outL while logg is set, and trims the box once it passes
 * 200000 characters. The WriteLn, WriteT and WriteTLn overloads only add spacing, newlines or
 * column wrapping before calling Write. The file helpers open readers and writers, report failures
 * through ReportError, and allow one retry after the user confirms a MessageBox. outS must be set
 * before any overload that defaults to it runs, and creating a Common resets the file names, flags
 * and counters.
 */
namespace MyNamespace
{
   using System;
   using System.Windows.Forms;
   using System.IO;
   using System.Text;

   public class Common
   {
       public static bool abortCalc; 
       public static bool configUp; 
       public static string dataFile;
       public static string homeDir; 
       /// <summary>
       /// True while the log writer outL is open; Write then copies every text sent to outS into
       /// it.
       /// </summary>
       public static bool logg; 
       public static string logFile;
       public static bool muAbort;
       /// <summary>
       /// Call counter and last TickCount value used by MuInterrupt to throttle message pumping.
       /// </summary>
       public static int muICount;
       public static int muITimeSaved;
       public static string nL;
       public static string nL2;
       public static RichTextBox outS;
       /// <summary>
       /// Log writer, opened by ToggleLogg in append mode or by ClearLog in truncate mode, and
       /// closed when logging is switched off.
       /// </summary>
       public static StreamWriter outL; 
       /// <summary>
       /// When set, progress notices such as file-opened and directory messages are skipped; error
       /// messages are still written.
       /// </summary>
       public static bool quiet;
       public static bool running;
       public static Button runCmdLog;
       public static string selectFile;
       public static string selectPath;
       public static int selectFilter;

       /// <summary>
       /// Every new instance resets these statics; outS, homeDir, outL and the other fields are not
       /// touched here and keep their values.
       /// </summary>
       public Common()
       {
            dataFile = "Data.txt";
            logFile = "Log.txt";
            logg = false;
            nL = System.Environment.NewLine;
            nL2 = nL + nL;
            abortCalc = false; 
            muAbort = false;
            quiet = false;
            muICount = 0;
            muITimeSaved = 0;
       }

       public static void SingleSpace() { SingleSpace(outS); }

       public static void SingleSpace(RichTextBox outB) 
       {
          // Adds a newline only when the box has text that does not already end in '\n', so an
          // empty box gets nothing and repeated calls add no extra lines.
          int len = outB.Text.Length;
          if ((len > 0) && (outB.Text.Substring(len - 1) != "\n")) 
          { WriteLn(outB, null); }
       }

       public static void DoubleSpace(RichTextBox outB)
       {
           int len = outB.Text.Length;
           if (len > 0) 
           { 

               if (outB.Text.Substring(len - 1) != "\n") 
               {WriteLn(outB, null);}

               // After the first step the text ends in a newline; a second one is added only when
               // the last two characters are not both '\n', so the next output follows a blank
               // line.
               if (outB.Text.Length < 2 || outB.Text.Substring(outB.Text.Length - 2) != "\n\n") 
               { WriteLn(outB, null); }

           }
       }

       public static void DoubleSpace() { DoubleSpace(outS); }

       /// <summary>
       /// Tries fName relative to the current directory, then relative to homeDir; dir returns the
       /// directory where the file was found, or "" on failure. The current directory is switched
       /// to homeDir only for the second attempt and is restored whether that open succeeds or
       /// fails. On failure both error messages are reported, the second only when homeDir differs.
       /// </summary>
       public static Boolean OpenRead(out StreamReader inF, string fName, out string dir)
       {
           string stEx1, stEx2;
           stEx2 = ""; 
           string curDir = System.Environment.CurrentDirectory;
           if (!quiet) { DoubleSpace(); }
           dir = curDir;
           inF = null;
           if (OpenReadFile(out inF, fName, out stEx1)) 
           {
               if (!quiet)
               {
                   WriteDLn("File " + fName + " opened for reading");
                   WCurDir(fName);
               }
               return true;
           }
           else 
           { 
               if (curDir != homeDir)
               {
                   dir = homeDir;
                   System.IO.Directory.SetCurrentDirectory(homeDir);
                   if (OpenReadFile(out inF, fName, out stEx2))
                   {
                       if (!quiet)
                       {
                           WriteLn("File " + fName + " opened for reading");
                           WCurDir(fName);
                       }
                       System.IO.Directory.SetCurrentDirectory(curDir);
                       return true;
                   }
                   System.IO.Directory.SetCurrentDirectory(curDir);
               }
               dir = "";
               WriteLn("Cannot open file " + fName + " for input");
               WriteTLn("Not in current directory " + curDir);
               ReportError("OpenRead", stEx1);
               if (curDir != homeDir)
               {
                   WriteTLn("Not in home directory " + homeDir);
                   ReportError("OpenRead", stEx2);
               }
               return false; 
           }
       }

       public static Boolean OpenReadFile(out StreamReader inF, 
           string fName, out string stEx)
       // Open file fName to inF for reading.
       {
           inF = null;
           stEx = "";
           // Any exception from the constructor becomes false, with its message in stEx, which
           // OpenRead later passes to ReportError.
           try
           { inF = new StreamReader(fName); return true; }
           catch (Exception er)
           { stEx = er.Message; return false; }
       }

       public static bool OpenWrite(out StreamWriter outF, string fName)
       // Open file fName to outF for writing. Also do WriteDLn() and WCurDir().
       {
          outF = null; 
          try
          {
             // Truncates an existing file (append is false) and writes ASCII, so characters
             // outside ASCII are stored as '?'.
             outF = new StreamWriter(fName, false, Encoding.ASCII);
             if (!quiet) 
             { WriteDLn("File " + fName + " opened for writing"); WCurDir(fName); }
             return true;
          }
          catch (Exception er)
          {
             // Failure messages are shown even in quiet mode.
             WriteDLn("Cannot open file " + fName + " for output"); WCurDir(fName);
             ReportError("OpenWrite", er.Message);
             return false; 
          }
       }

       /// <summary>
       /// If the first open fails and MakeReady returns OK, the open is tried once more; a second
       /// failure or Cancel prints the abort notice and returns false with outF null. st is
       /// appended to the "Writing file" notice.
       /// </summary>
       public static bool ChkWrite(out StreamWriter outF, string fName, string st)
       {
          if (!OpenWrite(out outF, fName))
          {
              if (MakeReady() == DialogResult.OK)
              { if (!OpenWrite(out outF, fName)) {WriteLn("Aborting file write..."); return false;} }
              else { WriteLn("Aborting file write..."); return false; }
          }
          if(!quiet) { WriteTLn("Writing file " +  fName + st); }
          return true; 
       }

       /// <summary>
       /// outF is only replaced when the constructor succeeds, so after a failed open the caller
       /// keeps its previous writer reference.
       /// </summary>
       public static bool OpenAppend (ref StreamWriter outF, string fName)
       {
         try
         {
            outF = new StreamWriter(fName, true, Encoding.ASCII);
            return true; 
         }
         catch (Exception er)
         { 
                 WriteDLn("Cannot open file " + fName + " for output");
                 WCurDir(fName);
                 ReportError("OpenAppend", er.Message);
                 return false; 
         }
       }

       /// <summary>
       /// Same single retry as ChkWrite, in append mode, but with no "Writing file" notice.
       /// </summary>
       public static bool ChkAppend(ref StreamWriter outF, string fName)
       {
          if (!OpenAppend(ref outF, fName))
          {
             if (MakeReady() == DialogResult.OK)
                { if (!OpenAppend(ref outF, fName)) { WriteLn("Aborting file write...");return false; } }
             else { WriteLn("Aborting file write..."); return false; }
          }
          return true;
       }

       public static void ReportError(string who, string errorMessage)
       {
           // A garbage collection runs on every call, even when the message is empty; an empty
           // message prints nothing.
           System.GC.Collect();
           if (errorMessage == "") return;
           WriteTLn(who + ": " + errorMessage);
       }

       public static DialogResult MakeReady()
       {
          DialogResult result;
          // Blocks on a modal OK/Cancel warning; any result other than OK also writes an abort
          // notice to the output.
          result = System.Windows.Forms.MessageBox.Show(Global.pName + 
              ": Make file/drive ready and click \"OK\"\n" + Common.StringOf(29, " ") +
              "or \"Cancel\"", Global.title, MessageBoxButtons.OKCancel,  
              MessageBoxIcon.Warning);
          if (result != DialogResult.OK) WriteLn("I/O operation aborted by operator!");
          return result;
       }

       public static void ChangeDir(ref string st)
       {
           // An empty argument becomes a lone quote, so FileNm returns "" and the directory is
           // left unchanged.
           if (st.Length == 0) st = "\"";
           string dir = FileNm(ref st);
           string previousDir = ""; 
           try 
           {
               if (!quiet) DoubleSpace();
               previousDir = System.Environment.CurrentDirectory;
               // Naming the current directory counts as no change, so SetCurrentDirectory is not
               // called.
               if (dir == previousDir) dir = "";
               if (dir != "") System.IO.Directory.SetCurrentDirectory(dir); 
           }
           catch 
           { WriteLn("Path not found!"); }
           finally 
           { if (!quiet) 
                   {
                     // Comparing with previousDir shows whether the change took effect; after a
                     // caught failure the two are still equal, so "not changed" is printed.
                     if (System.Environment.CurrentDirectory != previousDir)
                       WriteTLn("Directory changed to " + System.Environment.CurrentDirectory); 
                     else WriteTLn("Directory not changed " + System.Environment.CurrentDirectory);
                     WriteTLn("Home directory is " + homeDir);
                   }
           }
       }

       /// <summary>
       /// Returns the text between the first character, normally an opening quote, and the next
       /// quote, or up to the end if there is none, and removes it from st. For st = "\"a b\" c"
       /// the result is "a b" and st becomes "\" c", because DelNPBls cuts at the closing quote's
       /// index and so keeps that quote.
       /// </summary>
       public static string FileNm(ref string st)
       {
           if (st.Length == 0) return("");
           int index;
           index = st.IndexOf("\"",1);
           if (index <= 0) index = st.Length; 
           string str = st.Substring(1, index - 1);
           DelNPBls(ref st, index);
           return (str);
       }

        public static void  ToggleLogg()
        {
            // The Value of a new DateTimePicker is the current date and time; it serves as the
            // timestamp in the open, close and clear messages.
            DateTimePicker d = new DateTimePicker();
            string str;
            string s = d.Value.ToString();

            if (!Common.quiet) { Common.DoubleSpace(); }
            if (logg)
            {
                str = "Log file " + logFile + " Closed " + s;
                // logg is still true here, so the closing message also goes into the log through
                // Write, followed by a blank line, before the writer is closed.
                if (!quiet) { WriteLn(str); outL.WriteLine(); }
                outL.Close(); logg = false;
            }
            else
            {
                if (logFile == "") logFile = "Log.txt";
                if (ChkAppend(ref outL, logFile))
                {
                    // logg is set before the message is written, so the "Opened for Append" line
                    // and the WCurDir line are copied into the log too; the title and version
                    // header is written only when not quiet.
                    logg = true;
                    str = "Log file " + logFile + " Opened for Append " + s;
                    if (!quiet)
                    {
                        WriteDLn(str);
                        WCurDir(logFile);
                        outL.WriteLine(Global.title + ", " + Global.version);
                        if (Global.system != "") outL.WriteLine("Run on: " + Global.system);
                    }
                }
                else return;
            }
            // Reached only after a successful toggle; a failed open returns above without updating
            // the caption.
            Global.objRunForm.SetLogCaption();
        }

        public static void ClearLog()
        {
            DateTimePicker d = new DateTimePicker();
            string s = d.Value.ToString();            
            // Remembers whether logging was on, so the log can be left in the same state after it
            // is cleared.
            bool oldLogg = logg;
            if (!quiet) DoubleSpace();
            string str;
            if (logg) 
            {
                str = "Log file " + logFile + " Closed " + s;
                if (!quiet) { WriteLn(str); outL.WriteLine(); }
                // Writes a newline to the log file only, since the box argument is null.
                WriteLn(null, outL);
                outL.Close();
                logg = false;
            }
            // ChkWrite truncates the log file, so all earlier content is lost.
            if (ChkWrite(out outL, logFile, ""))
            {
                logg = true;
                str = "Log file " + logFile + " Cleared " + s;
                // Because logg is already true, WriteLn to outS also copies the line into the log;
                // in quiet mode nothing goes to the box, so the line is written to outL directly.
                // The blank line below follows the same pattern.
                if (!quiet) { WriteLn(str); WCurDir(logFile); }
                else outL.WriteLine(str);
                outL.WriteLine(Global.title + ", " + Global.version);
                if (Global.system != "") outL.WriteLine("Run on: " + Global.system);
                if (!quiet) WriteLn(); else outL.WriteLine();
                // If logging was off before, the freshly cleared file is closed again and logging
                // stays off.
                if (!oldLogg) { outL.Close(); logg = false; }
            }
        }

        /// <summary>
        /// With ext "txt": "  data  x" becomes "data.txt", "run.out" is kept, "../kite/data" becomes
        /// "../kite/data.txt", and "dir/" becomes "dir/.txt", then "dir" after the "/." cut (with
        /// the platform's directory separator in place of "/").
        /// </summary>
        public static void FixFName(ref string fName, string ext)
        {
            fName = fName.Trim(' ');
            int n;
            n = fName.IndexOf(" ");
            if (n >= 0) fName = fName.Substring(0, n);
            // Trailing dots are removed before the extension check, so "data." becomes "data" and
            // then "data.txt" instead of counting as already having an extension.
            fName = fName.TrimEnd('.');
            if (fName == "") return;
            int nn;
            nn = fName.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            // The dot is searched from just after the last directory separator, or from the start
            // when there is none, so a dot in a folder name counts for nothing.
            n = fName.IndexOf('.', nn + 1);
            if (n < 0 && ext != "") fName = fName + "." + ext;
            // A ':.' or a separator followed by '.' marks an empty base name left by the extension
            // step; the name is cut just before that ':' or separator.
            n = fName.IndexOf(":.");
            if (n < 0) n = fName.IndexOf(System.IO.Path.DirectorySeparatorChar + ".", System.Math.Max(nn, 0));
            if (n >= 0) fName = fName.Substring(0, n);
        }

        public static void WCurDir(string fName)
        {
            // The current directory gets a trailing separator so that a file name can be appended;
            // a name whose second character is ':' is taken as already absolute, and only the
            // directory is printed.
            string dir = System.IO.Directory.GetCurrentDirectory();
            if (dir.Substring(dir.Length - 1) != System.IO.Path.DirectorySeparatorChar.ToString()) dir = dir + System.IO.Path.DirectorySeparatorChar;
            if (fName.Length > 1 && fName[1] == ':' )
            { WriteTLn("Directory name = " + dir); }
            else
            { WriteTLn("Full name = " + dir + fName); }
        }

        public static void DelNPBls(ref string st, int n)
        {
            // An n at or past the end gives an empty string instead of an out-of-range Substring.
            if (n >= st.Length) st = ""; else st = st.Substring(n).TrimStart(' ');
        }

        public static string StringOf(int n, string stIn)
        {
         string st = "";
         // A count of zero or less returns an empty string.
         for (int i = 0; i < n; i++) { st += stIn; }
         return st; 
        }

        public static void Write(string message) { Write(outS, null, message); }
        public static void WriteLn() { WriteLn(outS, null, ""); }
        public static void WriteLn(string message) { WriteLn(outS, null, message); }
        public static void WriteLn(RichTextBox outB, StreamWriter outF) { Write(outB, outF, nL); }

        public static void WriteLn(RichTextBox outB, StreamWriter outF, string st) 
        { Write(outB, outF, st + nL); }

        public static void WriteLn2() { Write(outS, null, nL2); }
        public static void WriteLn2(string st) { Write(outS, null, st + nL2); }
        public static void WriteLn2(RichTextBox outB, StreamWriter outF) { Write(outB, outF, nL2); }

        public static void WriteLn2(RichTextBox outB, StreamWriter outF, string st) 
        { Write(outB, outF, st + nL2); }

        public static void WriteSLn(string st) { SingleSpace(outS); Write(outS, null, st + nL); }
        public static void WriteDLn(string st) { DoubleSpace(outS); Write(outS, null, st + nL); }
        public static void WriteDLn2(string st) { DoubleSpace(outS); Write(outS, null, st + nL2); }

        public static void WriteDLn(RichTextBox outB, StreamWriter outF, string st)
        { DoubleSpace(outB); Write(outB, outF, st + nL); }

        /// <summary>
        /// The file writer and the box are written independently, so either may be null. Errors
        /// from the file writer are reported, and errors from the log copy are swallowed.
        /// </summary>
        public static void Write(RichTextBox outB, StreamWriter outF, string st)
        {
            if (st == "") return;
            if (outF != null)
                try { outF.Write(st); }
                catch (Exception er)
                { ReportError("Write", er.Message); }
            if (outB != null)
            {
                outB.AppendText(st);
                // After a complete line, the caret of Global.runTextOut, which need not be outB,
                // is moved to the end and focused, so that box scrolls to its latest output.
                if (st[st.Length - 1] ==  '\n')
                { Global.runTextOut.Select(Global.runTextOut.Text.Length, 0); Global.runTextOut.Focus();  }
                // Only text sent to the main box outS is copied into the log, and only while logg
                // is set; text written straight to a file is not logged.
                if (logg && outB == outS)
                    try { outL.Write(st); }
                    catch { }
                // Once the box passes 200000 characters, everything up to the first newline at or
                // after index 4000 is dropped, so whole lines go from the top; if no newline
                // follows, n is -1 and the text is kept as it is.
                if (outB.Text.Length > 200000)
                {
                    int n = outB.Text.IndexOf("\n", 4000);
                    outB.Text = outB.Text.Substring(n + 1);
                }
            }
        }

        /// <summary>
        /// Starts on a fresh line and wraps st from column 0.
        /// </summary>
        public static void WriteT(string st) 
        { int tot = 0; SingleSpace(); WriteT(outS, null, st, ref tot, 0); }

        public static void WriteT(string st, ref int tot) 
        { WriteT(outS, null, st, ref tot, 0); }

        public static void WriteT(RichTextBox outB, StreamWriter outF, string st) 
        {
            int tot = 0;
            SingleSpace(outB);
            WriteT(outB, outF, st, ref tot, 0);
        }

        public static void WriteT(RichTextBox outB, StreamWriter outF, string st, ref int tot) 
        { WriteT(outB, outF, st, ref tot, 0); }

        public static void WriteTLn() { Write(outS, null, nL); }

        public static void WriteTLn(string st)
        {
            int tot = 0;
            SingleSpace();
            if (st != "") WriteT(outS, null, st, ref tot, 0);
            Write(outS, null, nL);
        }

        /// <summary>
        /// tot carries the column left by earlier WriteT calls and is reset to 0 after the newline,
        /// ready for the next line.
        /// </summary>
        public static void WriteTLn(string st, ref int tot)
        {
            if (st != "") WriteT(outS, null, st, ref tot, 0);
            Write(outS, null, nL); tot = 0;
        }

        public static void WriteTLn(RichTextBox outB, StreamWriter outF, string st)
        {
            int tot = 0;
            SingleSpace(outB);
            if (st != "") WriteT(outB, outF, st, ref tot, 0);
            Write(outB, outF, nL);
        }

        public static void WriteTLn(RichTextBox outB, StreamWriter outF, string st, ref int tot)
        {
            if (st != "") WriteT(outB, outF, st, ref tot, 0);
            Write(outB, outF, nL);
            tot = 0;
        }

        public static void WriteTLn(RichTextBox outB, StreamWriter outF, 
            string st, ref int tot, int width)
        {
            if (st != "") WriteT(outB, outF, st, ref tot, width);
            Write(outB, outF, nL);
            tot = 0;
        }

        public static void WriteTLn2(string st)
        {
            int tot = 0;
            SingleSpace();
            if (st != "") WriteT(outS, null, st, ref tot, 0);
            Write(outS, null, nL2);
        }

        public static void WriteTLn2(RichTextBox outB, StreamWriter outF, string st)
        {
            int tot = 0;
            SingleSpace(outB);
            if (st != "") WriteT(outB, outF, st, ref tot, 0);
            Write(outB, outF, nL2);
        }

        public static void WriteTLn2(RichTextBox outB, StreamWriter outF, string st, ref int tot, 
            int width)
        {
            if (st != "") WriteT(outB, outF, st, ref tot, width);
            Write(outB, outF, nL2);
            tot = 0;
        }

        public static void WriteTD(RichTextBox outB, StreamWriter outF, string st)
        {
            int tot = 0;
            SingleSpace(outB);
            WriteT(outB, outF, st, ref tot, 0);
        }

        /// <summary>
        /// Leaves a blank line before the wrapped text.
        /// </summary>
        public static void WriteTDLn(string st)
        {  DoubleSpace(outS); WriteTLn(outS, null, st); }

        public static void WriteTDLn(RichTextBox outB, StreamWriter outF, string st)
        { 	DoubleSpace(outB); WriteTLn(outB, outF, st); }

        /// <summary>
        /// Wraps st into lines of wOut characters without regard to word boundaries, continuing
        /// from column tot left by earlier calls and updating it. With wOut 80, tot 70 and a
        /// 25-character st, 10 characters fill the line and tot becomes 80; the next pass starts a
        /// new line and writes the last 15, leaving tot at 15.
        /// </summary>
        public static void WriteT(RichTextBox outB, StreamWriter outF, string st,  ref int tot, int width)
        {
            int comp, space, wOut, ln;
            string sout;
            // An explicit width wins; otherwise output with no box wraps at 60 columns and box
            // output at 80.
            if (width > 0) wOut = width;
            else if (outB == null)
                wOut = 60;
            else wOut = 80;
            // comp is the 1-based position of the next unwritten character of st.
            comp = 1;
            space = wOut - tot;
            ln = st.Length;
            while (ln > 0)
            {
                sout = "";
                if (tot >= wOut)
                {
                    sout = nL; space = wOut; tot = 0;
                }
                if (ln <= space)
                {
                    Write(outB, outF, sout + st.Substring(comp - 1));
                    tot = tot + ln; ln = 0;
                }
                else
                {
                    Write(outB, outF, sout + st.Substring(comp - 1, space));
                    comp = comp + space; ln = ln - space; space = wOut; tot = wOut;
                }
            }
        }

        /// <summary>
        /// Only every 101st call reads TickCount, and Application.DoEvents runs only if more than
        /// 500 ms have passed since the last pump or TickCount has wrapped below the saved value.
        /// FocusBothUs runs on every call.
        /// </summary>
        public static void MuInterrupt()
        {
            muICount++;
            if (muICount > 100)
            {
                muICount = 0;
                int muTemp = System.Environment.TickCount;
                if (muTemp - muITimeSaved > 500 || muTemp < muITimeSaved) 
                {
                    System.Windows.Forms.Application.DoEvents();
                    muITimeSaved = muTemp;
                }
            }
            RunForm.FocusBothUs();
        }

    }
}
