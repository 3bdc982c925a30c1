/*
 * Converts an observed relative density and temperature to a base relative density for crude oil,
 * general products and lube oil, and checks those inputs against per-product limits. Each public
 * A, B or D method fixes the product type and forwards to a private routine. The calculation turns
 * relative density into density, runs Table5Calc.ComputeBaseCond with zero gauge pressure and zero
 * alpha, and converts the solved base density back to relative density. ComputeBaseCond repeats
 * its own range check, so input outside its limits also makes the calculation return
 * TC_MISSING_DATA.
 */
using ThermoTabCalc.Header;


namespace ThermoTabCalc.Source
{
    static public class Table23Calc
    {
        static public int CheckTable23AInput(double dTempObs, double dRelDenObs)
        {
            int iRetVal = ThermoConstants.TC_SUCCESS;

            int iProductType = ThermoConstants.TC_PROD_CRUDE_OIL;

            iRetVal = CheckTable23Input(dTempObs, dRelDenObs, iProductType);

            return iRetVal;
        }
        static public int CheckTable23BInput(double dTempObs, double dRelDenObs)
        {
            int iRetVal = ThermoConstants.TC_SUCCESS;

            int iProductType = ThermoConstants.TC_PROD_GENERAL_PRD;

            iRetVal = CheckTable23Input(dTempObs, dRelDenObs, iProductType);

            return iRetVal;
        }
        static public int CheckTable23DInput(double dTempObs, double dRelDenObs)
        {
            int iRetVal = ThermoConstants.TC_SUCCESS;

            int iProductType = ThermoConstants.TC_PROD_LUBE_OIL;

            iRetVal = CheckTable23Input(dTempObs, dRelDenObs, iProductType);

            return iRetVal;
        }
        /// <summary>
        /// Density is checked first and temperature second, so when both are out of range the
        /// temperature code is the one returned. iProductType indexes the three-entry temperature
        /// arrays, so it must be 0, 1 or 2. The -58 to 302 temperature window is the same one
        /// Table5Calc's base-condition check applies.
        /// </summary>
        static private int CheckTable23Input(double dTempObs, double dRelDenObs, int iProductType)
        {
            // All three product types share one temperature window; the arrays keep the per-type
            // indexing.
            double[] dMinTempObs = { -58.0,-58.0,-58.0 };
            double[] dMaxTempObs = { 302.0,302.0,302.0 };

            double dMinRelDen = 0.0;
            double dMaxRelDen = 0.0;

            int iRetVal = ThermoConstants.TC_SUCCESS;

            switch (iProductType)
            {
                case ThermoConstants.TC_PROD_CRUDE_OIL:
                    dMinRelDen = 0.4710;
                    dMaxRelDen = 1.1989;
                    break;
                case ThermoConstants.TC_PROD_GENERAL_PRD:
                    dMinRelDen = 0.4709;
                    dMaxRelDen = 1.2065;
                    break;
                case ThermoConstants.TC_PROD_LUBE_OIL:
                    dMinRelDen = 0.7151;
                    dMaxRelDen = 1.2053;
                    break;
                // The minimum is set above the maximum so that every density fails. A value below
                // 1.0 gets the low-limit code, and anything else gets the high-limit code.
                default:
                    dMinRelDen = 1.0;
                    dMaxRelDen = 0.0;
                    break;
            }

            // Only one code is kept; a later temperature failure replaces this one.
            if (dRelDenObs < dMinRelDen)
            {
                iRetVal = ThermoConstants.TC_INPRODDENLOLIM;
            }
            else if (dRelDenObs > dMaxRelDen)
            {
                iRetVal = ThermoConstants.TC_INPRODDENHILIM;
            }

            if (dTempObs < dMinTempObs[iProductType])
            {
                iRetVal = ThermoConstants.TC_INTEMPLOLIM;
            }
            else if (dTempObs > dMaxTempObs[iProductType])
            {
                iRetVal = ThermoConstants.TC_INTEMPHILIM;
            }

            return iRetVal;
        }
        static public double Table23A(double dTempObs, double dRelDenObs)
        {
            double dRelDenAt60 = 0.0;
            int iProductType = ThermoConstants.TC_PROD_CRUDE_OIL;

            dRelDenAt60 = Table23(dTempObs, dRelDenObs, iProductType);

            return dRelDenAt60;
        }
        static public double Table23B(double dTempObs, double dRelDenObs)
        {
            double dRelDenAt60;
            int iProductType = ThermoConstants.TC_PROD_GENERAL_PRD;

            dRelDenAt60 = Table23(dTempObs, dRelDenObs, iProductType);

            return dRelDenAt60;
        }
        static public double Table23D(double dTempObs, double dRelDenObs)
        {
            double dRelDenAt60;
            int iProductType = ThermoConstants.TC_PROD_LUBE_OIL;

            dRelDenAt60 = Table23(dTempObs, dRelDenObs, iProductType);

            return dRelDenAt60;
        }
        static private double Table23(double dTempObs, double dRelDenObs, int iProductType)
        {
            double dRelDenAt60 = 0.0;
            double dDenAt60 = 0.0;
            double dDenObs = 0.0;
            // Pressure and alpha stay zero for these product types. The solve also fills the CTL,
            // CPL, Fp and CTPL outputs, but only the base density is used.
            double dPSIGObs = 0.0;
            double dAlpha60 = 0.0;
            double dCtl = 0.0;
            double dCpl = 0.0;
            double dFp = 0.0;
            double dCtpl = 0.0;
            short shConverge = 0;

            // ComputeBaseCond works on density rather than relative density, so the observed value
            // is converted before the solve and the result converted back afterwards.
            dDenObs = ConversionDefines.REL_DEN60_TO_DEN60(dRelDenObs);


            // A failed solve returns TC_MISSING_DATA unconverted.
            if(Table5Calc.ComputeBaseCond(iProductType, dDenObs, dTempObs, dPSIGObs,
                    dAlpha60, ref dDenAt60, ref dCtl,
                    ref dCpl, ref dFp, ref dCtpl, ref shConverge) != ThermoConstants.TC_SUCCESS)
            {
                return ThermoConstants.TC_MISSING_DATA;
            }

            dRelDenAt60 = ConversionDefines.DEN60_TO_REL_DEN60(dDenAt60);

            return dRelDenAt60;
        }
    }
}
