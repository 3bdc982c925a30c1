/*
 * Holds two numeric helpers that the table calculators share. The first converts a temperature
 * between scales by subtracting a polynomial deviation from a Celsius value. The second rounds a
 * value to a fixed increment chosen by index, sending exact halves to the even multiple. The table
 * classes pass their final densities, API values and correction factors through RoundCh11, so the
 * increment table below sets their output precision.
 */
using ThermoTabCalc.Header;

namespace ThermoTabCalc.Source
{
    static public class Conversion
    {
        /// <summary>
        /// Index of the highest-order deviation coefficient. The coefficient array therefore holds
        /// DEG_COEF_MAX + 1 = 8 entries, indexed 0 to 7.
        /// </summary>
        private const int DEG_COEF_MAX = 7;

        /// <summary>
        /// converts temperature from ITS90 to IPTS68
        /// </summary>
        /// <param name="dITS90">temp in observed units</param>
        /// <param name="iInputUnits">Fahr or Celsius of input temp 0=Fahr, 1=Cel</param>
        /// <param name="iOutputUnits">Fahr or Celsius of output temp 0=Fahr, 1=Cel</param>
        static public double ITS90ToIPTS68(double dITS90, int iInputUnits, int iOutputUnits)
        {
            double[] dDevCoefficients = {  -0.148759,
                                            -0.267408,
                                            1.08076,
                                            1.269056,
                                            -4.089591,
                                            -1.871251,
                                            7.438081,
                                            -3.536296};


            double dIPTS68 = 0.0;
            double dTemp = 0.0;
            double dSum = 0.0;

            int n = 0;


            // Any unit code other than Fahrenheit is treated as Celsius. A Fahrenheit input is
            // converted and also written back to dITS90, so the final subtraction is done in
            // Celsius.
            if (iInputUnits == ThermoConstants.TC_UNITS_FAHR)
            {
                dTemp = ConversionDefines.F_TO_C(dITS90);
                dITS90 = dTemp;
            }
            else
            {
                dTemp = dITS90;
            }

            // The polynomial runs on t/630 rather than on t itself; for example, 315 °C gives x =
            // 0.5.
            dTemp = dTemp / 630;

            // Horner evaluation from the top coefficient down gives a0 + a1·x + ... + a7·x^7, and
            // the multiply after the loop turns it into a0·x + ... + a7·x^8. So 0 °C has zero
            // deviation and comes back as 0 °C before any output conversion.
            dSum = dDevCoefficients[DEG_COEF_MAX];

            for (n = DEG_COEF_MAX - 1; n >= 0; n--)
            {
                dSum = dSum * dTemp;
                dSum += dDevCoefficients[n];
            }

            dSum = dSum * dTemp;

            // The deviation is subtracted from the Celsius value, and only then is the output unit
            // applied.
            dIPTS68 = dITS90 - dSum;

            if (iOutputUnits == ThermoConstants.TC_UNITS_FAHR)
            {
                dIPTS68 = ConversionDefines.C_TO_F(dIPTS68);
            }

            return dIPTS68;
        }
        /// <summary>
        /// Rounds to a multiple of dUnits[iRoundUnits], so iRoundUnits must be 0 to 15 or the array
        /// access throws. Negative values are rounded by magnitude and the sign restored, so the
        /// result is symmetric about zero. With index 5 (unit 1.0): 2.5 gives 2.0, 3.5 gives 4.0,
        /// -2.5 gives -2.0 and 2.7 gives 3.0. An input of 0 returns 0.
        /// </summary>
        static public double RoundCh11(int iRoundUnits, double dUnrounded)
        {
            double[] dUnits = {   0.1,        //TC_RND_DEN60
                                          0.0001,     //TC_RND_ALPHA60
                                          0.1,        //TC_RND_API_DEG
                                          0.1,        //TC_RND_LBs_BBL
                                          0.05,       //TC_RND_BBL_LT
                                          1.0,        //TC_RND_BBL_EL
                                          5.0,        //TC_RND_BBL_TT
                                          0.05,       //TC_RND_BBL_LI
                                          0.0000001,  //TC_RND_BBL_EI
                                          0.0000002,  //TC_RND_BBL_TI
                                          0.00001,    //TC_RND_BBL_EXP
                                          0.001,      //TC_RND_THERM
                                          0.0001,     //TC_RND_PRESS
                                          0.01,       //TC_RND_KG_m3
                                          0.00001,    //TC_RND_CORR_FACT
                                          0.00001     //TC_RND_RF
            };
            double dUnit = 0.0;
            double dNormUnrounded = 0.0;
            double dRemainder = 0.0;
            double dAbsDiff = 0.0;
            double dRounded;
            double dSmallPerturbation = 1.0E-15;
            double dTieTolerance = 0.0;

            int iSign = 0;
            int iTruncated = 0;

            dUnit = dUnits[iRoundUnits];

            if (dUnrounded < 0.0)
            {
                iSign = 1;
                dUnrounded *= -1.0;
            }

            // The magnitude is counted in units and truncated through an int, so the quotient must
            // fit in an int.
            dNormUnrounded = dUnrounded / dUnit;
            iTruncated = (int)dNormUnrounded;
            dRemainder = dNormUnrounded - iTruncated;
            dAbsDiff = dRemainder - 0.5;

            if (dAbsDiff < 0.0)
            {
                dAbsDiff *= -1.0;
            }

            // A tie is accepted within a tolerance that scales with the quotient. This lets a half
            // that the division leaves a few ulps off still count as a tie, while 0 has zero
            // tolerance.
            dTieTolerance = dSmallPerturbation * dNormUnrounded;

            if (dAbsDiff <= dTieTolerance)
            {
                // On a tie an odd count is bumped to the next even one, and an even count is kept.
                if ((iTruncated % 2) != 0)
                {
                    iTruncated++;
                }
            }
            else
            {
                // When the value is not a tie, adding 0.5 and truncating rounds the positive
                // magnitude to the nearest count.
                iTruncated = (int)(dNormUnrounded + 0.5);
            }

            if (iSign != 0)
            {
                dRounded = -1.0 * dUnit * iTruncated;
            }
            else
            {
                dRounded = dUnit * iTruncated;
            }

            return dRounded;
        }
    }
}
