using System.Windows.Forms;

namespace winPRIRATORScannerDesktopApplication.Global
{
    /// <summary>
    /// A number box whose first typed edit counts. Mono's NumericUpDown marks its own text change and clears the mark
    /// only when the text changes, so after it rewrites an unchanged value the user's next keystroke is taken for its
    /// own and Value keeps the old number; .NET clears the mark once the text is set, as here.
    /// </summary>
    public class TypedNumericUpDown : NumericUpDown
    {
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; ChangingText = false; }
        }
    }
}
