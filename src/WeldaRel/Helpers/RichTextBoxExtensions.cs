using System;
using System.Drawing;
using System.Windows.Forms;

namespace WeldaRel.Helpers
{
    public static class RichTextBoxExtensions
    {
        /// <summary>
        /// Writes the whole value in the current culture, showing the digits past decimalPlaces
        /// in grey. Tag holds true while it writes, so the box's handlers skip the change.
        /// </summary>
        public static void FormatNumber(this RichTextBox textBox, double value, int decimalPlaces)
        {
            textBox.Tag = true;

            String text = value.ToString();
            textBox.Text = text;

            int indedOfDecimalSeparator = text.LastIndexOf('.');
            if (indedOfDecimalSeparator == -1)
                indedOfDecimalSeparator = text.LastIndexOf(',');

            int surplusStart = indedOfDecimalSeparator + 1 + decimalPlaces;
            if (indedOfDecimalSeparator > -1 && text.Length > surplusStart)
            {
                textBox.Select(surplusStart, text.Length - surplusStart);
                textBox.SelectionColor = SystemColors.GrayText;
                textBox.Select(surplusStart, 0);
            }

            textBox.Tag = false;
        }
    }
}
