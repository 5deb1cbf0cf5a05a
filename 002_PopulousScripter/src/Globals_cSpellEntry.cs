/*
 * Starts the script editor. It first checks that its support files exist in the program folder and
 * then reads the command-line flags. Next it fills one shared definition collection from the
 * script library's function, symbol and state tables, and fills the popup's token list. It then
 * builds the library form and the main window and runs the main window until it closes. The
 * collection and the popup window are stored in static fields, and other code reads them through
 * the two properties.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Populous_Scripter
{
    /// <summary>
    /// Holds five text fields of one spell, with no parsing or checks of its own.
    /// </summary>
    public class cSpellEntry
    {
        public string szName;
        public string szCost;
        public string szFreq;
        public string szPeople;
        public string szBase;
    }
    public static class Globals
    {
        static frmIntellisense           pIntellisenseFrm;   // Intellisense window
        static PopCScriptInterop.DefinitionCollection   items;              // items in the intellisense window
        /// <summary>
        /// Returns the collection that Main builds before any window runs; it is null before that
        /// point.
        /// </summary>
        public static PopCScriptInterop.DefinitionCollection Intellisense
        {
            get { return items; }
        }
        public static frmIntellisense IntellisenseForm
        {
            get { return pIntellisenseFrm; }
        }

        /// <summary>
        /// Set to true only when "editMode" appears among the arguments.
        /// </summary>
        public static bool bEditAllowed = false;//Determined by the cmd line args
        /// <summary>
        /// Set to true only when "debug_compiler" appears among the arguments.
        /// </summary>
        public static bool bDebugMode = false;

        /// <summary>
        /// Windows Forms needs the single-threaded apartment for dialogs and the clipboard.
        /// </summary>
        [STAThread]
        static void Main(string[] pszCmdLine)
        {
            #region Vital File Check
            // These checks run before any type from the listed libraries is touched, so a missing
            // file gives a message instead of a load failure. A missing script.xshd is rebuilt
            // from the embedded resource. The libraries cannot be rebuilt, so the program exits.
            // The files are looked for in the program's folder, wherever it was started from.
            Environment.CurrentDirectory = Application.StartupPath;
            if (System.IO.File.Exists("script.xshd") == false)
            {
                MessageBox.Show("\"script.xshd\" cannot be found.\nWriting a new one.", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    System.IO.File.WriteAllBytes("script.xshd", Populous_Scripter.resources.script_xml);
                }
                catch (Exception e)
                {
                    MBox.Error("Fatal error, unable to write script xml config file!\nTerminating.\n\n" + e.Message, "FATAL!");
                    // Returning from Main here ends the program before any window is created.
                    return;
                }
            }
            if (System.IO.File.Exists("Populous C Script.dll") == false)
            {
                MessageBox.Show("\"Populous C Script.dll\" cannot be found.\nTerminating.", "Fatal error!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (System.IO.File.Exists("ICSharpCode.TextEditor.dll") == false)
            {
                MessageBox.Show("\"ICSharpCode.TextEditor.dll\" cannot be found.\nTerminating.", "Fatal error!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (System.IO.File.Exists("melravo.dll") == false)
            {
                MessageBox.Show("\"melravo.dll\" cannot be found.\nTerminating.", "Fatal error!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            } 
            #endregion

            // This runs after the file check, so "resetXML" overwrites the file in the program
            // folder, whether it was already there or just written.
            ProcessCmdLineArgs(pszCmdLine);

            // Both calls must come before the first form is created, so they sit ahead of the
            // popup window below.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // setup intellisense data
            pIntellisenseFrm = new frmIntellisense();

            #region Functions (High-Level Script Library Functions & Tokens)
            // The collection is filled in a fixed order: do-functions, special functions, void
            // functions, the big-array symbols, then symbol states.
            items = new PopCScriptInterop.DefinitionCollection();
            int numFunctions = PopCScriptInterop.numFunctionsDo();
            for (int i = 0; i < numFunctions; i++)
            {
                PopCScriptInterop.FunctionDef item = new PopCScriptInterop.FunctionDef();
                // Each getter fills the passed item by reference for index 0 up to count minus 1.
                PopCScriptInterop.GetFunctionDo(i, ref item);
                items.Add(item);
            }
            numFunctions = PopCScriptInterop.numFunctionsSpecial();
            for (int i = 0; i < numFunctions; i++)
            {
                PopCScriptInterop.FunctionDef item = new PopCScriptInterop.FunctionDef();
                PopCScriptInterop.GetFunctionSpecial(i, ref item);
                items.Add(item);
            }
            numFunctions = PopCScriptInterop.numFunctionsVoid();
            for (int i = 0; i < numFunctions; i++)
            {
                PopCScriptInterop.FunctionDef item = new PopCScriptInterop.FunctionDef();
                PopCScriptInterop.GetFunctionVoid(i, ref item);
                items.Add(item);
            }
            // Every Copy call sits between Init and Cleanup.
            PopCScriptInterop.BIGARRAY_Init();
            int numSymbols = PopCScriptInterop.BIGARRAY_Count();
            for (int i = 0; i < numSymbols; i++)
            {
                PopCScriptInterop.SymbolDef item = new PopCScriptInterop.SymbolDef();
                PopCScriptInterop.BIGARRAY_Copy(i, ref item);
                items.Add(item);
            }
            PopCScriptInterop.BIGARRAY_Cleanup();
            int numSymbolsState = PopCScriptInterop.numSymbolsStates();
            for (int i = 0; i < numSymbolsState; i++)
            {
                PopCScriptInterop.PseudoFunction item = new PopCScriptInterop.PseudoFunction();
                PopCScriptInterop.GetSymbolState(i, ref item);
                items.Add(item);
            }
            // Tokens go only to the popup's list and its autocomplete source, not into the shared
            // collection.
            string[] pszTokens = PopCScriptInterop.Tokens();
            pIntellisenseFrm.lstItems.Items.AddRange(pszTokens);
            pIntellisenseFrm.txtAuto.AutoCompleteCustomSource.AddRange(pszTokens);
            #endregion

            // The library form gets the same collection instance that the Intellisense property
            // returns.
            frmLib temp = new frmLib(items);
            Functions.libraryHelp = temp;

            // libraryHelp is set before the main window is built, so it is already set while that
            // window starts up.
            Functions.mainForm = new frmMdiParent();
            // Blocks until the main window closes; then Main returns and the program ends.
            Application.Run(Functions.mainForm);
        }

        /// <summary>
        /// When a cmd line arg is given it is checked if valid, if it is
        /// then it is parsed.
        /// "editMode" puts the gui into a resonably editable state.
        /// "resetXML" resets the xml settings file to which the gui loads
        /// from. This simulates a first time run.
        /// </summary>
        /// <param name="pszCmdLine"></param>
        private static void ProcessCmdLineArgs(string[] pszCmdLine)
        {
            string[] szCmdReference = new string[3];
                szCmdReference[0] = "editMode";                 //1
                szCmdReference[1] = "resetXML";                 //2
                szCmdReference[2] = "debug_compiler";           //3

            // Each flag is searched for on its own with an exact, case-sensitive match, so the
            // argument order does not matter and a repeated flag acts once. For example, arguments
            // {"resetXML", "editMode"} set bEditAllowed, rewrite script.xshd and leave bDebugMode
            // false.
            for (int i = 0; i < pszCmdLine.Length; i++)
            {
                if(pszCmdLine[i] == szCmdReference[0])//edit
                {
                    bEditAllowed = true;
                    break;
                }
            }
            for (int i = 0; i < pszCmdLine.Length; i++)
            {
                if (pszCmdLine[i] == szCmdReference[1])//reset
                {
                    System.IO.File.WriteAllBytes("script.xshd", Populous_Scripter.resources.script_xml);
                    break;
                }
            }
            for (int i = 0; i < pszCmdLine.Length; i++)
            {
                if (pszCmdLine[i] == szCmdReference[2])//debug_compiler
                {
                    bDebugMode = true;
                    // This is the last search, so returning here ends the method just as a break
                    // would.
                    return;
                }
            }
        }
    }
}
