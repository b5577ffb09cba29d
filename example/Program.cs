/*
 * Builds a window where a vapour temperature in °C and a pressure in kPa feed one handler that
 * recomputes the AET on every change. The handler shows a prompt while either box holds no number;
 * otherwise it runs AetCalc with a CalculationLogCollector and prints the rounded AET and A from
 * that log. Setting starting values once the form is shown raises the boxes' change events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WeldaRel;

// The example: converts a vapour temperature at reduced pressure to its AET as the boxes change.
static class Program
{
    [STAThread]
    static void Main()
    {
        var form = new Form { Text = "WeldaRel example", ClientSize = new Size(560, 170) };
        var temperature = new WierdTextBox { Location = new Point(200, 10) };
        var pressure = new WierdTextBox { Location = new Point(200, 60) };
        var result = new Label { Location = new Point(10, 110), AutoSize = true };
        form.Controls.Add(new Label { Text = "Vapour temperature (°C)", Location = new Point(10, 20), AutoSize = true });
        form.Controls.Add(new Label { Text = "Pressure (kPa)", Location = new Point(10, 70), AutoSize = true });
        form.Controls.Add(temperature);
        form.Controls.Add(pressure);
        form.Controls.Add(result);

        EventHandler<EventArgs> calculate = (sender, e) =>
        {
            double t = temperature.GetValue();
            double p = pressure.GetValue();
            if (Double.IsNaN(t) || Double.IsNaN(p))
            {
                result.Text = "Enter a number in both boxes.";
                return;
            }
            var log = new CalculationLogCollector();
            // True marks the pressure as kPa; the returned AET is ignored because the label is
            // built from the log's strings.
            AetCalc.CalculateInCelsius(t, p, true, log);
            result.Text = "AET: " + log.Str_AETcelsius_rounded + " °C\nA = " + log.Str_BigA;
        };
        temperature.ValueChanged += calculate;
        pressure.ValueChanged += calculate;

        form.Shown += (sender, e) =>
        {
            // The pressure box is still blank when this fires the handler, so the prompt shows
            // until the next line fills it.
            temperature.SetValue(150.1234);
            pressure.SetValue(1.333);
        };
        Application.Run(form);
    }
}
