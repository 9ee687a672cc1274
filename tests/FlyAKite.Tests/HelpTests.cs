/*
 * Tests the help window that F1 opens: loading the help text, Find forward and backward with
 * wrap-around, copying a selection into the find box, the limit on open help windows, printing and
 * previewing, and the About box with its link. Press sends keys to the window's private
 * richTextOut_KeyDown handler. The modal print, preview and About dialogs are answered by
 * App.WhenShown timers, which act once the modal loop pumps messages.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MyNamespace;
using Xunit;

namespace FlyAKiteTests
{
    public class HelpTests
    {
        static RichTextBox Text(HelpForm help) { return App.Get<RichTextBox>(help, "richTextOut"); }

        static void Press(HelpForm help, Keys key)
        {
            App.Call(help, "richTextOut_KeyDown", help, new KeyEventArgs(key));
        }

        [Fact]
        public void HelpShowsTheHelpFileAndFindsText()
        {
            using (App app = new App())
            {
                // Global.helpUp counts the open help windows: 1 here, 0 after Escape, and never
                // above 3.
                HelpForm help = app.Open<HelpForm>(Keys.F1);
                RichTextBox text = Text(help);
                Assert.Equal("FlyAKite - Help", help.Text);
                Assert.Equal("FlyAKite Help Form", App.Get<Label>(help, "labelTitle").Text);
                Assert.StartsWith("  FlyAKite Help\n", text.Text);
                Assert.Contains("  WHAT IT COMPUTES\n", text.Text);
                Assert.Equal(1, Global.helpUp);

                // F3 searches forward from the top, so the first "Runge" is selected.
                App.Get<TextBox>(help, "textBoxFind").Text = "Runge";
                Press(help, Keys.F3);
                Assert.Equal(text.Text.IndexOf("Runge"), text.SelectionStart);
                Assert.Equal("Runge", text.SelectedText);

                Press(help, Keys.Escape);
                Assert.True(help.IsDisposed);
                Assert.Equal(0, Global.helpUp);
            }
        }

        [Fact]
        public void FindWrapsBothWaysAndCopiesTheSelection()
        {
            using (App app = new App())
            {
                HelpForm help = app.Open<HelpForm>(Keys.F1);
                RichTextBox text = Text(help);
                TextBox find = App.Get<TextBox>(help, "textBoxFind");
                StringComparison anyCase = StringComparison.OrdinalIgnoreCase;
                // The expected positions ignore case, so Find matches text of either case.
                int first = text.Text.IndexOf("Esc", anyCase), second = text.Text.IndexOf("Esc", first + 1, anyCase);
                int last = text.Text.LastIndexOf("Esc", anyCase);

                // F3 with an empty find box and no earlier search selects nothing.
                Press(help, Keys.F3);
                Assert.Equal(0, text.SelectionLength);

                find.Text = "Esc";
                // Return also searches forward.
                Press(help, Keys.Return);
                Assert.Equal(first, text.SelectionStart);
                // With the box cleared again, F3 still finds the next "Esc", so the last search
                // term is kept.
                find.Text = "";
                Press(help, Keys.F3);
                Assert.Equal(second, text.SelectionStart);
                // F2 searches backward: from the second match to the first, then from the first it
                // wraps to the last. F3 from the last wraps forward to the first.
                Press(help, Keys.F2);
                Assert.Equal(first, text.SelectionStart);
                Press(help, Keys.F2);
                Assert.Equal(last, text.SelectionStart);
                Press(help, Keys.F3);
                Assert.Equal(first, text.SelectionStart);

                int runge = text.Text.IndexOf("Runge-Kutta");
                text.Select(runge, 11);
                // Ctrl+F copies the selected text into the find box.
                Press(help, Keys.F | Keys.Control);
                Assert.Equal("Runge-Kutta", find.Text);
            }
        }

        [Fact]
        public void AtMostThreeHelpWindowsOpen()
        {
            using (App app = new App())
            {
                // Four F1 presses and the menu item ask for five windows, yet only three open and
                // helpUp stops at 3.
                for (int i = 0; i < 4; i++) app.Key(Keys.F1);
                App.Call(app.Run, "menuItemHelpForm_Click", app.Run, EventArgs.Empty);
                Assert.Equal(3, Application.OpenForms.OfType<HelpForm>().Count(f => !f.IsDisposed));
                Assert.Equal(3, Global.helpUp);
            }
        }

        [Fact]
        public void PrintingTheHelpTextGivesItsPagesEachTime()
        {
            using (App app = new App())
            {
                HelpForm help = app.Open<HelpForm>(Keys.F1);
                // The test needs a valid installed printer, because pages are really printed.
                PrintDocument document = (PrintDocument)App.Field(help, "printDocumentHelp");
                PrintDialog dialog = (PrintDialog)App.Field(help, "printDialogHelp");
                Assert.True(document.PrinterSettings.IsValid);

                // The timer presses the print dialog's accept button. After Print Setup, the
                // dialog points at the help document.
                App.WhenShown(f => f.Controls.Contains((Control)App.Field(dialog, "accept_button")),
                    f => ((Button)App.Field(dialog, "accept_button")).PerformClick());
                App.Call(help, "menuPrintSetup_Click", help, EventArgs.Empty);
                Assert.Same(document, dialog.Document);

                // Each page records whether it went to a preview: Preview (after Print Setup's OK), Print,
                // Print, Preview.
                List<bool>[] pages = { new List<bool>(), new List<bool>(), new List<bool>(), new List<bool>() };
                // EndPrint marks each step's job as done, so the preview window is closed only
                // after its pages are drawn.
                bool[] ended = new bool[4];
                // The handlers read call when they fire, so each page and each end of a job is
                // filed under the step that is running.
                int call = 0;
                document.PrintPage += (s, e) => pages[call].Add(document.PrintController.IsPreview);
                document.EndPrint += (s, e) => ended[call] = true;
                PrintPreviewDialog previewDialog = (PrintPreviewDialog)App.Field(help, "printPreviewDialog");
                // Sets up the closing of the preview first, because menuPrintPreview_Click shows
                // the preview modally and returns only once it is closed.
                Action previewStep = delegate
                {
                    // Closed once it has drawn its pages, however long that takes.
                    App.WhenShown(f => f == previewDialog && ended[call], f => f.Close());
                    App.Call(help, "menuPrintPreview_Click", help, EventArgs.Empty);
                };
                Action printStep = delegate
                {
                    App.WhenShown(f => f.Controls.Contains((Control)App.Field(dialog, "accept_button")),
                        f => ((Button)App.Field(dialog, "accept_button")).PerformClick());
                    App.Call(help, "menuPrint_Click", help, EventArgs.Empty);
                };
                Action[] steps = { previewStep, printStep, printStep, previewStep };
                // The order is preview, print, print, preview, and the loop moves call on to each
                // step.
                for (call = 0; call < steps.Length; call++) steps[call]();
                int lines = Text(help).Lines.Length;
                // More than one page, and each page holds at least 20 lines on average: for
                // example, 400 help lines allow at most 20 pages.
                Assert.InRange(pages[1].Count, 2, lines / 20);
                Assert.All(pages[1], preview => Assert.False(preview));
                // Printing twice gives the same pages, and so do the two previews, so paging
                // starts over on every job. Preview and print also agree on the page count.
                Assert.Equal(pages[1], pages[2]);
                Assert.All(pages[0], preview => Assert.True(preview));
                Assert.Equal(pages[0], pages[3]);
                Assert.Equal(pages[0].Count, pages[1].Count);
                Assert.Same(document, previewDialog.Document);
            }
        }

        [Fact]
        public void AboutBoxShowsTheProgramAndHandsItsLinkToTheBrowser()
        {
            // A shell script stands in for the browser and writes its first argument to
            // opened.txt. BROWSER points at it, so a link click runs it. chmod needs a Unix-like
            // system.
            string dir = Path.Combine(Path.GetTempPath(), "FlyAKiteBrowser");
            string browser = Path.Combine(dir, "browser"), opened = Path.Combine(dir, "opened.txt");
            Directory.CreateDirectory(dir);
            File.Delete(opened);
            File.WriteAllText(browser, "#!/bin/sh\necho \"$1\" > " + opened + "\n");
            Process.Start("chmod", "+x " + browser).WaitForExit();
            Environment.SetEnvironmentVariable("BROWSER", browser);
            using (App app = new App())
            {
                string shown = null;
                // The callback records the About title, the label text and the link text, clicks
                // the link and closes the box with OK.
                App.WhenShown(f => f is AboutForm, f =>
                {
                    LinkLabel link = App.Get<LinkLabel>(f, "linkLabelAbout");
                    shown = f.Text + "|" + App.Get<Label>(f, "labelAbout").Text + "|" + link.Text;
                    App.Call(f, "linkLabelAbout_LinkClicked", link, new LinkLabelLinkClickedEventArgs(link.Links[0]));
                    App.Click(f, "buttonAboutOK");
                });
                App.Call(app.Run, "menuItemAbout_Click", app.Run, EventArgs.Empty);
                // The label joins five Global fields with newlines, and the link text is
                // Global.programURL.
                Assert.Equal("FlyAKite - About|" + Global.name1 + "\n" + Global.name2 + "\n" + Global.version + "\n"
                    + Global.author + "\n" + Global.address + "|" + Global.programURL, shown);
                // The script runs as a separate process, so the test waits up to 50 pumps of 100
                // ms for its file.
                for (int i = 0; i < 50 && !File.Exists(opened); i++) App.Pump(100);
                // echo ends the address with a newline.
                Assert.Equal(Global.programURL + "\n", File.ReadAllText(opened));

                // The plot window's About button shows the same About box.
                PlotForm plot = app.Open<PlotForm>(Keys.F12);
                bool fromPlot = false;
                App.WhenShown(f => f is AboutForm, f => { fromPlot = true; App.Click(f, "buttonAboutOK"); });
                App.Click(plot, "buttonAbout");
                Assert.True(fromPlot);
            }
        }
    }
}
