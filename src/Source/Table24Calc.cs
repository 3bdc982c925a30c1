/*
 * Computes a volume correction factor from an observed temperature and a base relative density for
 * crude oil, general products and lube oil. A special-applications variant is driven by alpha
 * instead. The A, B and D entry points fix the product type, and the shared routine converts
 * relative density to density and calls Table6Calc.ComputeAltCond at zero pressure. It returns the
 * value from that call's CTL position unrounded. The C entry points hand both checking and
 * calculation to Table6Calc, and no calculation here calls a check method itself.
 */
using ThermoTabCalc.Header;


namespace ThermoTabCalc.Source
{
    public class Table24Calc
    {
        static public int CheckTable24AInput(double dTempObs, double dRelDen60)
        {
            int iRetVal = ThermoConstants.TC_SUCCESS;

            int iProductType = ThermoConstants.TC_PROD_CRUDE_OIL;

            iRetVal = CheckTable24Input(dTempObs, dRelDen60, iProductType);

            return iRetVal;
        }
        static public int CheckTable24BInput(double dTempObs, double dRelDen60)
        {
            int iRetVal = ThermoConstants.TC_SUCCESS;

            int iProductType = ThermoConstants.TC_PROD_GENERAL_PRD;

            iRetVal = CheckTable24Input(dTempObs, dRelDen60, iProductType);

            return iRetVal;
        }
        /// <summary>
        /// Special applications are checked on their alpha by the Table 6 rules instead of on density.
        /// </summary>
        static public int CheckTable24CInput(double dTempObs, double dAlpha60)
        {
            return Table6Calc.CheckTable6CInput(dTempObs, dAlpha60);
        }
        static public int CheckTable24DInput(double dTempObs, double dRelDen60)
        {
            int iRetVal = ThermoConstants.TC_SUCCESS;

            int iProductType = ThermoConstants.TC_PROD_LUBE_OIL;

            iRetVal = CheckTable24Input(dTempObs, dRelDen60, iProductType);

            return iRetVal;
        }
        /// <summary>
        /// Base relative density is checked before temperature, so an out-of-range temperature
        /// replaces a density code. iProductType indexes the three-entry temperature arrays and
        /// must be 0, 1 or 2. Crude oil and general products share the same density window here,
        /// while lube oil has a higher lower bound.
        /// </summary>
        static private int CheckTable24Input(double dTempObs, double dRelDen60, int iProductType)
        {
            double[] dMinTempObs = { -58.0, -58.0, -58.0 };
            double[] dMaxTempObs = { 302.0, 302.0, 302.0 };

            double dMinRelDen = 0.0;
            double dMaxRelDen = 0.0;

            int iRetVal = ThermoConstants.TC_SUCCESS;

            switch (iProductType)
            {
                case ThermoConstants.TC_PROD_CRUDE_OIL:
                    dMinRelDen = 0.6113;
                    dMaxRelDen = 1.1646;
                    break;
                case ThermoConstants.TC_PROD_GENERAL_PRD:
                    dMinRelDen = 0.6113;
                    dMaxRelDen = 1.1646;
                    break;
                case ThermoConstants.TC_PROD_LUBE_OIL:
                    dMinRelDen = 0.8017;
                    dMaxRelDen = 1.1646;
                    break;
                // With a minimum of 1.0 above a maximum of 0.0, any density is reported out of
                // range.
                default:
                    dMinRelDen = 1.0;
                    dMaxRelDen = 0.0;
                    break;
            }

            // Only one code survives; a temperature failure below overwrites it.
            if (dRelDen60 < dMinRelDen)
            {
                iRetVal = ThermoConstants.TC_INPRODDENLOLIM;
            }
            else if (dRelDen60 > dMaxRelDen)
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
        static public double Table24A(double dTempObs, double dRelDen60)
        {
            double dVCF;
            int iProductType = ThermoConstants.TC_PROD_CRUDE_OIL;

            dVCF = Table24(dTempObs, dRelDen60, iProductType);

            return dVCF;
        }
        static public double Table24B(double dTempObs, double dRelDen60)
        {
            double dVCF;
            int iProductType = ThermoConstants.TC_PROD_GENERAL_PRD;

            dVCF = Table24(dTempObs, dRelDen60, iProductType);

            return dVCF;
        }
        /// <summary>
        /// The special applications result depends on alpha; a fixed 10 API is passed to table 6.
        /// </summary>
        static public double Table24C(double dTempObs, double dAlpha60)
        {
            double dVCF;
            // The value handed to Table6 is an API gravity, not a relative density, unlike the A,
            // B and D paths.
            double dAPI60 = 10.0;
            int iProductType = ThermoConstants.TC_PROD_SPECIAL_APPS;

            dVCF = Table6Calc.Table6(dTempObs, dAPI60, dAlpha60, iProductType);

            return dVCF;
        }
        static public double Table24D(double dTempObs, double dRelDen60)
        {
            double dVCF;
            int iProductType = ThermoConstants.TC_PROD_LUBE_OIL;

            dVCF = Table24(dTempObs, dRelDen60, iProductType);

            return dVCF;
        }
        /// <summary>
        /// Unlike Table5Calc.Table5, nothing is rounded here, and no status is examined before the
        /// factor is returned.
        /// </summary>
        static private double Table24(double dTempObs, double dRelDen60, int iProductType)
        {
            // Pressure is zero for every product type that reaches this routine.
            double dPress = 0.0;
            double dDen60 = 0.0;
            double dCpl = 0.0;
            double dFp = 0.0;
            double dVCF = 0.0;
            double dCtpl = 0.0;
            double dAlpha = 0.0;


            // ComputeAltCond expects a density, so the base relative density is converted first.
            dDen60 = ConversionDefines.REL_DEN60_TO_DEN60(dRelDen60);

            // ComputeAltCond also fills dAlpha, dCpl, dFp and dCtpl, but only the value written
            // through its CTL slot (here dVCF) is returned. dAlpha starts at zero and is passed by
            // ref.
            Table6Calc.ComputeAltCond(iProductType, dDen60, dTempObs, dPress,
                 ref dAlpha, ref dVCF, ref dCpl, ref dFp, ref dCtpl);

            return dVCF;
        }
    }
}
