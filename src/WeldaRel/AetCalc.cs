/*
 * Converts a temperature to and from the value the code calls AET at a given pressure, in Celsius
 * or Fahrenheit, with a flag saying whether the pressure is in kPa or mmHg. Each conversion first
 * derives a factor A from the pressure through BigA. BigA picks one of four constant sets by unit
 * and by whether the pressure is below that unit's limit. The conversion then applies a closed
 * formula on kelvins, taken as Celsius plus 273.1. CalculateInCelsius and CalculateTemperature
 * undo each other at the same pressure, and the Fahrenheit methods wrap them with unit
 * conversions. An optional CalculationLogCollector receives the inputs and results of
 * CalculateInCelsius and CalculateInFahrenheit.
 */
using WeldaRel.Helpers;

using System;

namespace WeldaRel
{
    public class AetCalc
    {
        /// <summary>
        /// Pressure thresholds for choosing between constant sets, one per unit; a pressure exactly
        /// equal to its limit counts as high.
        /// </summary>
        private const double PRESSURE_LIMIT_kPa = 0.2666;
        private const double PRESSURE_LIMIT_mmHg = 2.0;

        /// <summary>
        /// Undoes CalculateInCelsius at the same pressure. With x = 1/(T+273.1), that method
        /// returns tL/(x + 0.3861A - 0.00051606) - 273.1. Dividing tL by that kelvin value,
        /// subtracting 0.3861A and adding 0.00051606 gives x back, and 1/x - 273.1 recovers T. The
        /// logger argument is not written to here.
        /// </summary>
        public static double CalculateTemperature(double aet, double pressure, bool presureIsIn_kPa
            ,CalculationLogCollector logger = null
            )
        {
            double bigA = BigA(pressure, presureIsIn_kPa);
            double tL = 748.1 * bigA;
            double tH = aet + 273.1;
            double firstPart = tL / tH;
            double secondPart = 0.3861 * bigA;
            double thirdPart = 0.00051606;

            double result = 1/(firstPart - secondPart + thirdPart) - 273.1;

            return result;
        }

        /// <summary>
        /// Converts the Fahrenheit AET to Celsius, inverts it with CalculateTemperature at the same
        /// pressure and converts back to Fahrenheit; no logger is passed on, so nothing is
        /// recorded.
        /// </summary>
        public static double CalculateTemperatureInFahrenheit(double aet, double pressure, bool presureIsIn_kPa
            , CalculationLogCollector logger = null
            )
        {

            double aetCelsius = UnitConvertor.ConvertToCelsius(aet);
            var celsius = CalculateTemperature(aetCelsius
                , pressure
                , presureIsIn_kPa
                );
            return UnitConvertor.ConvertToFahrenheit(celsius);
        }


        /// <summary>
        ///     Vapor temp(maybe AET)
        /// </summary>
        public static double CalculateInCelsius(double vaporTemp, double pressure, bool presureIsIn_kPa
               , CalculationLogCollector logger = null
               )
        {
            
            double bigA = BigA(pressure, presureIsIn_kPa);
            double tL = 748.1 * bigA;
            
            // Worked: for vaporTemp = 26.9 °C the kelvin value is 300, so firstPart is 1/300 ≈
            // 0.0033333 before the A term is added and the constant subtracted.
            double firstPart = 1/(vaporTemp + 273.1);
            double secondPart = 0.3861 *  bigA;
            double thirdPart = 0.00051606;

            var denominator = firstPart + secondPart - thirdPart;

            var res = tL/denominator - 273.1;



            // Only one of PressureKPa and PressureMmHg is set; the other keeps whatever the
            // collector already held, so a collector reused across units can carry both.
            if (logger != null)
            {
                logger.TemperatureCelsius = vaporTemp;
                logger.BigA = bigA;
                logger.AETcelsius = res;

                if (presureIsIn_kPa)
                    logger.PressureKPa = pressure;
                else
                    logger.PressureMmHg = pressure;

            }

            return res;
        }

        public static double CalculateInFahrenheit(double vaporTemp, double pressure, bool presureIsIn_kPa
            , CalculationLogCollector logger = null
            )
        {
            //vstup je v F, prevedu na Celsius
            double vaporTempCelsius = UnitConvertor.ConvertToCelsius(vaporTemp);
            // The inner call records TemperatureCelsius, BigA, the pressure and AETcelsius.
            double resInCelsius = CalculateInCelsius(vaporTempCelsius
                , pressure
                , presureIsIn_kPa
                , logger);
            
            double fahrenheit = UnitConvertor.ConvertToFahrenheit(resInCelsius);


            // Adds the Fahrenheit input and output to what the inner call recorded; AETcelsius is
            // written again with the same value.
            if (logger != null)
            {
                logger.TemperatureFahrenheit = vaporTemp;
                logger.AETcelsius = resInCelsius;
                logger.AETfahrenheit = fahrenheit;
            }


            return fahrenheit;
        }


        /// <summary>
        /// True only when the pressure is strictly below its unit's limit, e.g. 1.9 mmHg is low,
        /// while 2.0 mmHg or 0.2666 kPa is high.
        /// </summary>
        private static bool ShouldIuseFormulaForLoPressure(double pressure, bool presureIsIn_kPa)
        {
            if (presureIsIn_kPa)
            {
                if (pressure >= PRESSURE_LIMIT_kPa)
                    return false;
                return true;
            }
            else
            {
                if (pressure >= PRESSURE_LIMIT_mmHg)
                    return false;
                return true;
            }

        }

        private static bool ShouldIuseFormulaForHighPressure(double pressure, bool presureIsIn_kPa)
        {
            return !ShouldIuseFormulaForLoPressure(pressure, presureIsIn_kPa);
        }

        /// <summary>
        /// High kPa uses A42, high mmHg A43, low kPa A44, low mmHg A45.
        /// </summary>
        private static double BigA(double pressure, bool presureIsIn_KPa)
        {
            if (ShouldIuseFormulaForHighPressure(pressure, presureIsIn_KPa))
            {
                if (presureIsIn_KPa)
                    return BigA_A42(pressure);
                else
                    return BigA_A43(pressure);
            }
            else
            {
                if (presureIsIn_KPa)
                    return BigA_A44(pressure);
                else
                    return BigA_A45(pressure);
            }
        }

        private static double BigA_A42(double pressure)
        {
            double CONST_1 = 5.143222;
            double CONST_2 = 0.972546;
            double CONST_3 = 2579.329;
            double CONST_4 = 95.76;

            return BigA_generic(CONST_1, CONST_2, CONST_3, CONST_4, pressure);

        }

        private static double BigA_A43(double pressure)
        {
            double CONST_1 = 5.994295;
            double CONST_2 = 0.972546;
            double CONST_3 = 2663.129;
            double CONST_4 = 95.76;

            return BigA_generic(CONST_1, CONST_2, CONST_3, CONST_4, pressure);

        }

        private static double BigA_A44(double pressure)
        {
            double CONST_1 = 5.897249;
            double CONST_2 = 0.987672;
            double CONST_3 = 2962.909;
            double CONST_4 = 43.0;

            return BigA_generic(CONST_1, CONST_2, CONST_3, CONST_4, pressure);
        }

        private static double BigA_A45(double pressure)
        {
            double CONST_1 = 6.761559;
            double CONST_2 = 0.987672;
            double CONST_3 = 3000.538;
            double CONST_4 = 43.0;

            return BigA_generic(CONST_1, CONST_2, CONST_3, CONST_4, pressure);
        }

        /// <summary>
        /// Computes (CONST_1 - CONST_2·log10 p)/(CONST_3 - CONST_4·log10 p). At p = 1 the logs are
        /// zero, so the A45 set gives 6.761559/3000.538 ≈ 0.002253. Zero pressure makes both parts
        /// infinite and a negative one makes the log NaN, so either yields NaN, which then flows
        /// into every result.
        /// </summary>
        private static double BigA_generic(double CONST_1, double CONST_2, double CONST_3, double CONST_4, double pressure)
        {
            double top = CONST_1 - CONST_2 * Math.Log10(pressure);
            double bottom = CONST_3 - CONST_4 * Math.Log10(pressure);
            return top / bottom;
        }


    }

    /// <summary>
    /// Holds the inputs and results of one conversion for display; each Str_ property formats its
    /// number through DoubleConverter.ToExactString.
    /// </summary>
    public class CalculationLogCollector
    {

        /// <summary>
        /// Celsius NOT AET
        /// </summary>
        public double TemperatureCelsius { get; set; }

        /// <summary>
        /// Fahrenheit NOT AET
        /// </summary>
        public double TemperatureFahrenheit { get; set; }
        public double BigA { get; set; }
        public double PressureMmHg { get; set; }
        public double PressureKPa { get; set; }

        public double AETcelsius { get; set; }
        public double AETfahrenheit { get; set; }
        public string Str_TemperatureCelsius
        {
            get
            {
                return DoubleConverter.ToExactString(TemperatureCelsius);
            }
        }

        public string Str_TemperatureFahrenheit
        {
            get
            {
                return DoubleConverter.ToExactString(TemperatureFahrenheit);
            }
        }

        public string Str_BigA
        {
            get
            {
                return DoubleConverter.ToExactString(BigA);
            }
        }

        public string Str_PressureMmHg
        {
            get
            {
                return DoubleConverter.ToExactString(PressureMmHg);
            }
        }

        public string Str_PressureKPa
        {
            get
            {
                return DoubleConverter.ToExactString(PressureKPa);
            }
        }

        public string Str_AETcelsius
        {
            get
            {
                return DoubleConverter.ToExactString(AETcelsius);
            }
        }

        public string Str_AETfahrenheit
        {
            get
            {
                return DoubleConverter.ToExactString(AETfahrenheit);
            }
        }

        /// <summary>
        /// Rounds halves away from zero before formatting, so 12.25 becomes "12.3" rather than
        /// "12.2"; "F1" uses the current culture's decimal separator.
        /// </summary>
        public string Str_AETcelsius_rounded

        {
            get
            {
                return Math.Round(AETcelsius, 1, MidpointRounding.AwayFromZero).ToString("F1");
            }
        }


        public string Str_AETfahrenheit_rounded

        {
            get
            {
                return Math.Round(AETfahrenheit, 1, MidpointRounding.AwayFromZero).ToString("F1");
            }
        }





    }
}
