/*
 * Tests WierdTextBox through its inner RichTextBox, editing text and caret as a user would, under
 * the invariant culture. The changes counter records every ValueChanged event.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class WierdTextBoxTests : IDisposable
{
    private readonly Form form = new Form();
    private readonly WierdTextBox box = new WierdTextBox();
    private readonly RichTextBox inner;
    private int changes;

    public WierdTextBoxTests()
    {
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        form.Controls.Add(box);
        form.Show();
        // This cast relies on the box holding one container whose first child is the RichTextBox.
        inner = (RichTextBox)box.Controls[0].Controls[0];
        box.ValueChanged += (s, e) => changes++;
    }

    public void Dispose()
    {
        form.Dispose();
    }

    /// <summary>
    /// Inserts text at a position by replacing an empty selection there, as typing at the caret
    /// does.
    /// </summary>
    private void Type(int place, String text)
    {
        inner.Select(place, 0);
        inner.SelectedText = text;
    }

    [Fact]
    public void SetValueShowsTheWholeNumber()
    {
        box.SetValue(1.2345);
        Assert.Equal("1.2345", inner.Text);
        Assert.Equal(1.2345, box.GetValue());
        Assert.Equal(1, changes);

        // NaN leaves the shown text unchanged.
        box.SetValue(Double.NaN);
        Assert.Equal("1.2345", inner.Text);
    }

    [Fact]
    public void EditsAreCutBackToDecimalPlaces()
    {
        box.SetValue(1.2345);
        changes = 0;
        // Deleting the first decimal digit leaves 1.345; the test expects the box to cut this to
        // 1.3 and report a change.
        inner.Select(2, 1);
        inner.SelectedText = "";
        Assert.Equal("1.3", inner.Text);
        Assert.True(changes > 0);

        changes = 0;
        Type(3, "78");
        Assert.Equal("1.37", inner.Text);
        Assert.True(changes > 0);
    }

    [Fact]
    public void CaretStopsAtLastAllowedDigit()
    {
        box.SetValue(1.2345);
        // Moving the caret to the end of 1.2345 puts it back at 4, right after two decimal digits.
        inner.Select(6, 0);
        Assert.Equal(4, inner.SelectionStart);
    }

    [Fact]
    public void BlankOrNonNumberIsNaN()
    {
        // A new box with no text reads as NaN, as does text that is not a number.
        Assert.True(Double.IsNaN(box.GetValue()));
        Type(0, "abc");
        Assert.True(Double.IsNaN(box.GetValue()));
    }
}
