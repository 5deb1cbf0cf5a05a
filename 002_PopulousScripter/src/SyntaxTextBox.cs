using ICSharpCode.TextEditor;

namespace Populous_Scripter
{
    /// <summary>
    /// The script editor control; Functions.LoadScripter sets up its highlighting and folding.
    /// </summary>
    public class SyntaxTextBox : TextEditorControl
    {
    }
}
