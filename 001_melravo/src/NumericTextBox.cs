/*
 * Text box that, by default, lets only digits, backspace and the decimal point through while
 * typing, and refills itself with a default text whenever it is emptied. Value reads the text as a
 * whole integer.
 */
using System.Windows.Forms;
using System;

namespace melravo 
{
    public class NumericTextBox : CXPTextbox
    {
        private bool _NumericOnly = true;
        private bool _NotEmpty = true;
        private String _DefaultText = "0";

        public NumericTextBox()
            : base()
        { }
        public bool NumericOnly
        {
            get { return _NumericOnly; }
            set { _NumericOnly = value; }
        }
        public bool NotEmpty
        {
            get { return _NotEmpty; }
            set { _NotEmpty = value; }
        }
        public string DefaultText
        {
            get
            {
                return _DefaultText;
            }
            set
            {
                if (_DefaultText != value)
                {
                    _DefaultText = value;
                    // A new DefaultText replaces the text only while the box is empty.
                    if (TextLength == 0)
                        Text = value;
                }
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (NumericOnly)
            {
                char ch = e.KeyChar;

                if (char.IsNumber(ch) || ch == (char)Keys.Back || ch == '.')
                {
                    base.OnKeyPress(e);
                }
                else
                {
                    // Any other key character is marked handled, so the box does not insert it.
                    e.Handled = true;
                    return;
                }
            }
            else
                base.OnKeyPress(e);
        }
        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);

            // Assigning a non-empty DefaultText raises TextChanged again, and that second pass
            // finds the text non-empty and stops.
            if (NotEmpty && TextLength < 1)
                Text = DefaultText;
        }

        public int Value
        {
            get
            {
                int v;
                // Text with a decimal point, such as "1.5", fails the integer parse and gives 0,
                // as does any other unparsable text.
                if(int.TryParse(Text, out v))
                    return v;
                else
                    return 0;
            }
        }
    }
}
