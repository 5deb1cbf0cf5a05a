/*
 * Shared editor helpers for the scripter's MDI windows. Most take an frmTXT and act on its
 * txtScript control through the active text area and its selection manager; the rest show dialogs
 * or load images. LoadScripter sets up a script box with the XML highlighting read from the
 * startup folder and with the VariXFolding strategy, which then builds brace fold markers for the
 * document. Save asks the user and hands the work to the MDI parent's own Save. ShowErrorDlg reads
 * the static mainForm, so that field must be set before it is called.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;
using System.IO;
using System.Drawing;

namespace Populous_Scripter
{
    public static class Functions
    {
        /// <summary>
        /// Must be assigned before ShowErrorDlg runs, because that method copies this form's icon.
        /// </summary>
        public static frmMdiParent mainForm;
        public static frmLib libraryHelp;

        // Show a multi-line error dialog for easy copy and pasting.
        public static void ShowErrorDlg(string cString)
        {
            melravo.XPForm mbox = new melravo.XPForm();
            mbox.Size = new Size(600, 600);
            mbox.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            mbox.Text = "Error log details";

            melravo.CXPTextbox textbox = new melravo.CXPTextbox();
            textbox.Multiline = true;
            textbox.Dock = DockStyle.Fill;
            textbox.WordWrap = false;
            textbox.Text = cString;
            textbox.ReadOnly = true;
            // Select(0, 0) leaves the caret at the start with nothing highlighted, so the user can
            // pick any part of the log to copy.
            textbox.Select(0, 0);
            textbox.Font = new Font(textbox.Font.FontFamily, 12.0f);
            textbox.ScrollBars = ScrollBars.Both;
            
            mbox.Icon = mainForm.Icon;
            
            mbox.Controls.Add(textbox);
            // ShowDialog blocks until the window is closed; only after that are the form and the
            // font created above disposed.
            mbox.ShowDialog();
            mbox.Dispose();
            textbox.Font.Dispose();
        }

        // Save function used for functions when attempting to close this form,
        // as well as from the menu file option.
        public static bool Save(frmTXT script)
        {
            // Returns true when closing may go on: after a successful save on Yes, or on No.
            // Cancel, a failed save or a thrown error returns false.
            DialogResult query = MessageBox.Show("Do you wish to save before closing?","Question",
                MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);

            if (query == DialogResult.Yes)
            {
                try
                {
                    // The cast throws if the form has no MDI parent or one of another type, and
                    // the catch below turns that into an error box.
                    if (((frmMdiParent)script.MdiParent).Save(true) == true)
                    {
                        return true;
                    }
                    else
                        return false;
                }
                catch (Exception e)
                {
                    MessageBox.Show("Could not invoke save function!\r\n" + e.Message,
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else if (query == DialogResult.Cancel)
                return false;
            else if (query == DialogResult.No)
                return true;

            return false;
        }

        public static void LoadScripter(frmTXT editor)
        {
            SyntaxTextBox box = editor.txtScript;
            // The provider loads .xshd files from the startup folder, and the check below looks
            // there too.
            HighlightingManager.Manager.AddSyntaxModeFileProvider(new FileSyntaxModeProvider(Application.StartupPath));

            // A missing file only shows a warning. The box keeps its current highlighting but
            // still gets the folding and display settings below.
            if (!File.Exists(Path.Combine(Application.StartupPath, "script.xshd")))
                MBox.InfoBox("Please reinitialise the scripter with the command-line argument \"resetXML\"", "Missing script.xshd");
            else
                box.Document.HighlightingStrategy = HighlightingManager.Manager.FindHighlighter("script");

            box.ShowEOLMarkers = false;
            box.ShowSpaces = false;
            box.ShowTabs = false;
            box.Document.FoldingManager.FoldingStrategy = new VariXFolding();
            box.LineViewerStyle = LineViewerStyle.None;
            box.TextEditorProperties.EnableFolding = true;
            box.Refresh();
        }

        public static void Intellisense(frmTXT editor)
        {
            // Caret.ScreenPosition is relative to the text area, so PointToScreen turns it into
            // screen coordinates. The shared popup is then placed 2 px to the right of the caret
            // and 10 px below it.
            Point carLoc = editor.txtScript.ActiveTextAreaControl.TextArea.PointToScreen(editor.txtScript.ActiveTextAreaControl.Caret.ScreenPosition);
            Globals.IntellisenseForm.Location = new Point(carLoc.X + 2, carLoc.Y + 10);
            Globals.IntellisenseForm.SHOW();
        }

        // Makes the desired image colour transparent since GIF don't support full alpha ARGB transparency.
        public static Bitmap MakeTransparentColour(string szImage, Color Colour)
        {
            try
            {
                // Any failure, such as an unreadable file or an unsupported image, returns null
                // instead of throwing. The caller owns the returned bitmap.
                Bitmap resizedImage = new Bitmap(szImage);

                for (int X = 0; X < resizedImage.Width; X++)
                {
                    for (int Y = 0; Y < resizedImage.Height; Y++)
                    {
                        // The ARGB comparison includes alpha, so only pixels that match on all
                        // four channels become transparent.
                        if (resizedImage.GetPixel(X, Y).ToArgb() == Colour.ToArgb())
                            resizedImage.SetPixel(X, Y, Color.Transparent); // Make the transparent pixel
                    }
                }

                return resizedImage;
            }
            catch
            {
                return null;
            }
        }

        public static void Copy(frmTXT f)
        {
            // Clipboard.SetText throws on an empty string, so an empty selection returns before
            // the clipboard is touched.
            if (f.txtScript.ActiveTextAreaControl.SelectionManager.SelectedText.Length < 1)
                return;
            Clipboard.SetText(f.txtScript.ActiveTextAreaControl.SelectionManager.SelectedText, TextDataFormat.Text);
        }

        public static void Cut(frmTXT f)
        {
            if (f.txtScript.ActiveTextAreaControl.SelectionManager.SelectedText.Length < 1)
                return;
            Clipboard.SetText(f.txtScript.ActiveTextAreaControl.SelectionManager.SelectedText, TextDataFormat.Text);
            f.txtScript.ActiveTextAreaControl.SelectionManager.RemoveSelectedText();
        }

        public static void Paste(frmTXT f)
        {
            if (Clipboard.ContainsText(TextDataFormat.Text))
            {
                f.txtScript.ActiveTextAreaControl.TextArea.InsertString(Clipboard.GetText(TextDataFormat.Text));
            }
        }

        public static void Delete(frmTXT f)
        {
            f.txtScript.ActiveTextAreaControl.TextArea.SelectionManager.RemoveSelectedText();
        }

        public static void SelectAll(frmTXT f)
        {
            TextArea txt = f.txtScript.ActiveTextAreaControl.TextArea;
            IDocument doc = txt.Document;
            // Offsets 0 and TextLength are turned into line and column positions, so the selection
            // spans the whole document.
            TextLocation start = doc.OffsetToPosition(0);
            TextLocation end = doc.OffsetToPosition(doc.TextLength);

            txt.SelectionManager.SetSelection(start, end);
        }



        public class VariXFolding : IFoldingStrategy
        {
            public List<FoldMarker> GenerateFoldMarkers(IDocument document, string fileName, object parseInformation)
            {
                var MyFoldMarkers = new List<FoldMarker>();

                var startLines = new List<int>();

                int level = 0;

                // Go through each line
                for (int i = 0; i < document.TotalNumberOfLines; i++)
                {
                    string myLine = document.GetText(document.GetLineSegment(i));
                    // Tabs become spaces so that a single TrimStart removes mixed indentation.
                    myLine = myLine.Replace('\t', ' ');
                    myLine = myLine.TrimStart(' ');

                    // Only the first non-blank character counts, so a brace later in a line
                    // neither opens nor closes a block.
                    if (myLine.StartsWith("{"))
                    {
                        startLines.Add(i);
                        level++;
                    }

                    if (myLine.StartsWith("}"))
                    {
                        level--;

                        // A '}' with no open '{' is ignored and adds no marker. A '{' that is never
                        // closed gets no marker.
                        if (level >= 0)
                        {
                            // The fold starts at the end of the opening line and ends at the first
                            // '}' of the raw closing line, so tabs count as one column each.
                            MyFoldMarkers.Add(new FoldMarker(document, startLines[level],
                                document.GetLineSegment(startLines[level]).Length, i, document.GetText(document.GetLineSegment(i)).IndexOf("}")));
                            startLines.RemoveAt(level);
                        }
                        else
                            level = 0;
                    }
                }

                return MyFoldMarkers;
            }
        }
    }
}
