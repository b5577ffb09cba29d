/*
 * A numeric input control built on a single-line RichTextBox that limits how many digits may
 * follow the decimal separator. SetValue formats the number into the text and stores that text as
 * OriginalValue. While the user edits, the TextChanged handler trims surplus decimals, first
 * trying to strip the tail that formatting left beyond DecimalPlaces. The SelectionChanged handler
 * keeps the caret within the allowed digits. Reading parses the text back, giving NaN for empty or
 * unparseable input.
 */
using WeldaRel.Helpers;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

public partial class WierdTextBox : UserControl
{
    public WierdTextBox()
    {
        InitializeComponent();

        DecimalPlaces = 2;
    }

    public int DecimalPlaces { get; set; }

    public String OriginalValue { get; set; }

    private double _Value
    {
        get
        {
            return GetDoubleFromTextBox(richTextBox1);
        }
        set
        {
            richTextBox1.FormatNumber(value, DecimalPlaces);
            OriginalValue = richTextBox1.Text;
            if (ValueChanged != null) ValueChanged(this, new EventArgs());
        }
    }

    
    /// <summary>
    /// NaN is ignored, so the text and OriginalValue keep their previous content and ValueChanged
    /// is not raised.
    /// </summary>
    public void SetValue(double value)
    {
        if (!Double.IsNaN(value))
            _Value = value;
    }

    public double GetValue()
    {
        return _Value;
    }


    /// <summary>
    /// TryParse uses the current culture, so whether "." or "," is read as the decimal separator
    /// depends on it.
    /// </summary>
    private double GetDoubleFromTextBox(TextBoxBase textBox)
    {

        if (textBox == null || String.IsNullOrWhiteSpace(textBox.Text))
        {
            return Double.NaN;
        }

        double result = Double.NaN;
        
        if (Double.TryParse(textBox.Text, out result))
        {
            return result;
        }
        
        return Double.NaN;
    }

    /// <summary>
    /// Keeps at most DecimalPlaces characters after the last '.' (or after the last ',' when there
    /// is no '.'), e.g. "3.14159" with 2 places becomes "3.14".
    /// </summary>
    private String RemoveDecimalPart(String text)
    {
        int indedOfDecimalSeparator = text.LastIndexOf('.');
        if (indedOfDecimalSeparator == -1)
            indedOfDecimalSeparator = text.LastIndexOf(',');

        if (indedOfDecimalSeparator == -1)
            return text;

        if (text.Length > indedOfDecimalSeparator + 1 + DecimalPlaces)
        {
            text = text.Remove(indedOfDecimalSeparator + 1 + DecimalPlaces);
        }

        return text;
    }
    /// <summary>
    /// Returns null unless OriginalValue had more decimals than allowed and the current text still
    /// ends with that surplus. E.g. OriginalValue "1.2345" with 2 places gives the tail "45", so
    /// typing 7 in front to get "71.2345" yields "71.23".
    /// </summary>
    private String TryRemoveOldPart(TextBoxBase textBox)
    {
        if (String.IsNullOrEmpty(OriginalValue))
            return null;

        int indedOfDecimalSeparator = OriginalValue.LastIndexOf('.');
        if (indedOfDecimalSeparator == -1)
            indedOfDecimalSeparator = OriginalValue.LastIndexOf(',');

        if (indedOfDecimalSeparator == -1)
            return null;

        if (OriginalValue.Length > indedOfDecimalSeparator + DecimalPlaces + 1)
        {
            String difference = OriginalValue.Substring(indedOfDecimalSeparator + 1 + DecimalPlaces);
            if (textBox.Text.EndsWith(difference))
            {
                var clean = textBox.Text.Remove(textBox.Text.Length - difference.Length);
                return RemoveDecimalPart(clean);
                
            }
        }

        return null;
    }

    public event EventHandler<EventArgs> ValueChanged;

    private void richTextBox1_TextChanged(object sender, EventArgs e)
    {
        var rtbx = (RichTextBox)sender;
        // Tag is read as a Boolean flag; when it holds true, the handler leaves the text alone and
        // raises no ValueChanged.
        Boolean runningInCode = rtbx.Tag != null && (Boolean)rtbx.Tag;
        if (runningInCode)
        {
            return;
        }

        
        int indedOfDecimalSeparator = rtbx.Text.LastIndexOf('.');
        if (indedOfDecimalSeparator == -1) indedOfDecimalSeparator = rtbx.Text.LastIndexOf(',');

        //POKUD obsahuje nejake oddelovace
        if (indedOfDecimalSeparator > -1)
        {
            int selectStart = rtbx.SelectionStart;

            var dirty = TryRemoveOldPart(rtbx);
            if (!String.IsNullOrEmpty(dirty))
            { 
                rtbx.Text = dirty;
                // Clearing OriginalValue means the stored tail is stripped at most once after each
                // value set through _Value.
                OriginalValue = null;
            }
            else
            {

                if (rtbx.Text.Length > indedOfDecimalSeparator + 1 + DecimalPlaces)
                {
                    rtbx.Text = rtbx.Text.Remove(indedOfDecimalSeparator + 1 + DecimalPlaces);
                }
            }
            // The caret position taken before any rewrite of Text is put back afterwards.
            rtbx.SelectionStart = selectStart;
                        
        }

        if (ValueChanged != null) ValueChanged(this, e);
    }

    private void richTextBox1_SelectionChanged(object sender, EventArgs e)
    {
        var rtbx = (RichTextBox)sender;
        Boolean runningInCode = rtbx.Tag != null && (Boolean)rtbx.Tag;
        if (runningInCode)
        {
            return;
        }

        int indedOfDecimalSeparator = rtbx.Text.LastIndexOf('.');
        if (indedOfDecimalSeparator == -1) indedOfDecimalSeparator = rtbx.Text.LastIndexOf(',');

        //POKUD obsahuje nejake oddelovace
        if (indedOfDecimalSeparator > -1)
        {
            // Pulls the caret back to just after the last allowed decimal digit.
            if (rtbx.SelectionStart > indedOfDecimalSeparator + 1 + DecimalPlaces)
                rtbx.SelectionStart = indedOfDecimalSeparator + 1 + DecimalPlaces;
        }
    }
}
