/*
 * Computes the correction factor from a 20 °C base to an observed temperature for crude oil,
 * general products, lube oil and alpha-driven special applications. Every calculation delegates to
 * Table54Calc.Table54 with the base temperature set to 20. Solving, ratio and rounding are
 * therefore those of the 15 °C table, and only the input limits, kept in CheckTable60Input,
 * differ. The check methods and the calculations are independent calls.
 */
using ThermoTabCalc.Header;



namespace ThermoTabCalc.Source
{
    static public class Table60Calc
    {
        static public int CheckTable60AInput(double dTempObs, double dDenBase)
        {
            double dAlphaBase = 0.0;
            int iProductType = ThermoConstants.TC_PROD_CRUDE_OIL;
            int iRetVal = ThermoConstants.TC_SUCCESS;

            iRetVal = CheckTable60Input(iProductType, dDenBase, dTempObs, dAlphaBase);

            return iRetVal;
        }
        static public int CheckTable60BInput(double dTempObs, double dDenBase)
        {
            double dAlphaBase = 0.0;
            int iProductType = ThermoConstants.TC_PROD_GENERAL_PRD;
            int iRetVal = ThermoConstants.TC_SUCCESS;

            iRetVal = CheckTable60Input(iProductType, dDenBase, dTempObs, dAlphaBase);

            return iRetVal;
        }
        static public int CheckTable60CInput(double dTempObs, double dAlphaBase)
        {
            // For special applications CheckTable60Input reads only temperature and alpha, so this
            // density does not affect the code.
            double dDenBase = 999.016;
            int iProductType = ThermoConstants.TC_PROD_SPECIAL_APPS;
            int iRetVal = ThermoConstants.TC_SUCCESS;

            iRetVal = CheckTable60Input(iProductType, dDenBase, dTempObs, dAlphaBase);

            return iRetVal;
        }
        static public int CheckTable60DInput(double dTempObs, double dDenBase)
        {
            double dAlphaBase = 0.0;
            int iProductType = ThermoConstants.TC_PROD_LUBE_OIL;
            int iRetVal = ThermoConstants.TC_SUCCESS;

            iRetVal = CheckTable60Input(iProductType, dDenBase, dTempObs, dAlphaBase);

            return iRetVal;
        }
        static public double Table60A(double dTempObs, double dDenBase)
        {
            double dVCF;
            double dAlphaBase = 0.0;
            // This base temperature is the only difference from Table54A; Table54 converts it to
            // °F.
            double dBaseTemp = 20.0;
            int iProductType = ThermoConstants.TC_PROD_CRUDE_OIL;


            dVCF = Table54Calc.Table54(dTempObs, dDenBase, dAlphaBase, dBaseTemp, iProductType);

            return dVCF;
        }
        static public double Table60B(double dTempObs, double dDenBase)
        {
            double dVCF;
            double dAlphaBase = 0.0;
            double dBaseTemp = 20.0;
            int iProductType = ThermoConstants.TC_PROD_GENERAL_PRD;


            dVCF = Table54Calc.Table54(dTempObs, dDenBase, dAlphaBase, dBaseTemp, iProductType);

            return dVCF;
        }
        static public double Table60C(double dTempObs, double dAlphaBase)
        {
            double dVCF;
            // The fixed density seeds the base-density solve, which applies no density limit to
            // special applications. The per-°C alpha is divided by 1.8 inside Table54Calc.
            double dDenBase = 999.016;
            double dBaseTemp = 20.0;
            int iProductType = ThermoConstants.TC_PROD_SPECIAL_APPS;


            dVCF = Table54Calc.Table54(dTempObs, dDenBase, dAlphaBase, dBaseTemp, iProductType);

            return dVCF;
        }
        static public double Table60D(double dTempObs, double dDenBase)
        {
            double dVCF;
            double dAlphaBase = 0.0;
            double dBaseTemp = 20.0;
            int iProductType = ThermoConstants.TC_PROD_LUBE_OIL;


            dVCF = Table54Calc.Table54(dTempObs, dDenBase, dAlphaBase, dBaseTemp, iProductType);

            return dVCF;
        }
        /// <summary>
        /// Temperature is checked against the °C limits first, and a density or alpha failure then
        /// overwrites any temperature code, so when both fail the product code is returned. Every
        /// density bound here is below the corresponding Table 54 bound; for example, crude oil
        /// starts at 606.2 instead of 611.2. Special applications use the same per-°C alpha window
        /// as Tables 53 and 54.
        /// </summary>
        static private int CheckTable60Input(int iProductType, double dDenBase, double dTempObs, double dAlphaBase)
        {
            int iRetVal = ThermoConstants.TC_SUCCESS;

            if (dTempObs < ThermoConstants.TC_MIN_TEMP_C)
            {
                iRetVal = ThermoConstants.TC_INTEMPLOLIM;
            }
            else if (dTempObs > ThermoConstants.TC_MAX_TEMP_C)
            {
                iRetVal = ThermoConstants.TC_INTEMPHILIM;
            }
            switch (iProductType)
            {
                case ThermoConstants.TC_PROD_CRUDE_OIL:
                    if (dDenBase < 606.2)
                    {
                        iRetVal = ThermoConstants.TC_INPRODDENLOLIM;
                    }
                    else if (dDenBase > 1161.1)
                    {
                        iRetVal = ThermoConstants.TC_INPRODDENHILIM;
                    }
                    break;
                case ThermoConstants.TC_PROD_GENERAL_PRD:
                    if (dDenBase < 606.2)
                    {
                        iRetVal = ThermoConstants.TC_INPRODDENLOLIM;
                    }
                    else if (dDenBase > 1160.6)
                    {
                        iRetVal = ThermoConstants.TC_INPRODDENHILIM;
                    }
                    break;
                case ThermoConstants.TC_PROD_LUBE_OIL:
                    if (dDenBase < 798.2)
                    {
                        iRetVal = ThermoConstants.TC_INPRODDENLOLIM;
                    }
                    else if (dDenBase > 1160.7)
                    {
                        iRetVal = ThermoConstants.TC_INPRODDENHILIM;
                    }
                    break;
                // The alpha window here is 0.000414 to 0.001674 per °C, which is 1.8 times
                // Table5Calc's per-°F limits.
                case ThermoConstants.TC_PROD_SPECIAL_APPS:
                    if (dAlphaBase < 0.000414)
                    {
                        iRetVal = ThermoConstants.TC_INALPHALOLIM;
                    }
                    else if (dAlphaBase > 0.001674)
                    {
                        iRetVal = ThermoConstants.TC_INALPHAHILIM;
                    }
                    break;
                // An unknown product type gets only the temperature check.
                default:
                    break;
            }
            return iRetVal;
        }
    }
}
