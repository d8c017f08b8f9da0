using System.Windows.Controls;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// An editor of a number, rounded to DecimalScale places by RoundMode; TypeName names the
    /// configured number type it follows.
    /// </summary>
    public class NumberEdit : TextBox
    {
        public string TypeName { get; set; }

        public int DecimalScale { get; set; }

        public NumberRoundMode RoundMode { get; set; }
    }
}
