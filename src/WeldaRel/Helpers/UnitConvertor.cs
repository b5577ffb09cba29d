namespace WeldaRel.Helpers
{
    /// <summary>
    /// Converts temperatures between degrees Fahrenheit and degrees Celsius.
    /// </summary>
    public static class UnitConvertor
    {
        public static double ConvertToCelsius(double fahrenheit)
        {
            return (fahrenheit - 32) * 5 / 9;
        }

        public static double ConvertToFahrenheit(double celsius)
        {
            return celsius * 9 / 5 + 32;
        }
    }
}
