/*
 * Checks AetCalc in both directions, from vapour temperature to AET and back, in Celsius and
 * Fahrenheit, with pressure in kPa or mmHg. Results are read from return values and from a
 * CalculationLogCollector.
 */
using System.Globalization;
using System.Threading;
using WeldaRel;
using Xunit;

// Expected figures are worked out by hand from ASTM D1160 A4: A from the constant set, then
// AET = 748.1·A / (1/(T+273.1) + 0.3861·A − 0.00051606) − 273.1 and its inverse.
public class AetCalcTests
{
    [Fact]
    public void CelsiusAtReducedPressure()
    {
        // 150 °C at 1.333 kPa, about 10 mmHg, gives an AET of 289.129 °C.
        Assert.Equal(289.1290, AetCalc.CalculateInCelsius(150, 1.333, true), 3);
    }

    [Fact]
    public void Fahrenheit()
    {
        // 302 °F is 150 °C, and 289.129 °C × 9/5 + 32 = 552.432 °F, matching the Celsius case.
        Assert.Equal(552.4322, AetCalc.CalculateInFahrenheit(302, 1.333, true), 3);
    }

    [Fact]
    public void VaporTemperatureFromAet()
    {
        Assert.Equal(159.0263, AetCalc.CalculateTemperature(300, 1.333, true), 3);
    }

    [Fact]
    public void VaporTemperatureFromAetInFahrenheit()
    {
        Assert.Equal(318.2474, AetCalc.CalculateTemperatureInFahrenheit(572, 1.333, true), 3);
    }

    [Fact]
    public void LogHoldsTheFiguresOfBothPaths()
    {
        // The invariant culture fixes '.' as the decimal separator in the logged strings.
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

        var log = new CalculationLogCollector();
        AetCalc.CalculateInCelsius(150, 0.1, false, log);
        // A pressure given in mmHg leaves PressureKPa at zero.
        Assert.Equal(0, log.PressureKPa);
        // This is the exact binary value of the double 0.1, not its short form.
        Assert.Equal("0.1000000000000000055511151231257827021181583404541015625", log.Str_PressureMmHg);
        Assert.Equal("150", log.Str_TemperatureCelsius);
        Assert.Equal(0.0025461259, log.BigA, 9);
        Assert.Equal("399.8", log.Str_AETcelsius_rounded);

        log = new CalculationLogCollector();
        AetCalc.CalculateInFahrenheit(302, 10, false, log);
        Assert.Equal(0, log.PressureKPa);
        Assert.Equal("10", log.Str_PressureMmHg);
        Assert.Equal("302", log.Str_TemperatureFahrenheit);
        Assert.Equal("150", log.Str_TemperatureCelsius);
        // A here differs from the 0.1 mmHg case because a different constant set applies at this
        // pressure.
        Assert.Equal(0.0019559904, log.BigA, 10);
        Assert.Equal("289.1", log.Str_AETcelsius_rounded);
        Assert.Equal("552.4", log.Str_AETfahrenheit_rounded);
    }

    [Fact]
    public void ZeroPressureLogsNaN()
    {
        var log = new CalculationLogCollector();
        // A pressure of zero yields no A, and the log holds the text NaN.
        AetCalc.CalculateInCelsius(150, 0, true, log);
        Assert.Equal("NaN", log.Str_BigA);
    }

    /// <summary>
    /// 0.2666 kPa and 2.0 mmHg are the same pressure; each is taken with the higher-pressure
    /// constants, while a value just below it falls back to the lower set.
    /// </summary>
    [Theory]
    [InlineData(0.2666, true, 330.3643)]
    [InlineData(0.2665, true, 330.2494)]
    [InlineData(2.0, false, 330.3602)]
    [InlineData(1.999, false, 330.2485)]
    public void PressureLimitCountsAsHigh(double pressure, bool kPa, double expected)
    {
        Assert.Equal(expected, AetCalc.CalculateInCelsius(150, pressure, kPa), 3);
    }

    [Fact]
    public void SamePressureInKpaAndMmHgGivesSameAet()
    {
        Assert.Equal(AetCalc.CalculateInCelsius(150, 1.333224, true), AetCalc.CalculateInCelsius(150, 10, false), 3);
    }

    [Theory]
    [InlineData(1.333, true)]
    [InlineData(0.1, true)]
    [InlineData(10, false)]
    [InlineData(0.5, false)]
    public void DirectionsInvertEachOther(double pressure, bool kPa)
    {
        // The inputs cover both constant sets in both units, so the round trip must return 150 °C
        // to six places.
        double aet = AetCalc.CalculateInCelsius(150, pressure, kPa);
        Assert.Equal(150, AetCalc.CalculateTemperature(aet, pressure, kPa), 6);
    }
}
