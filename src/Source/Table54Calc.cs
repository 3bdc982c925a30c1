/*
 * Computes the correction factor from a base temperature to an observed temperature, for a density
 * given at that base, for the same four product types as Table53Calc. The public wrappers fix a 15
 * °C base and either zero alpha or a fixed density, then call Table54. Table60Calc also calls
 * Table54, with a 20 °C base. ComputeAltCondMetric first solves, through
 * Table5Calc.ComputeBaseCond, for the 60 °F density that yields the given density at the base
 * temperature. It then evaluates Table6Calc.ComputeAltCond at the observed temperature and divides
 * the two CTL values. The input checks are separate calls that the calculation does not make.
 */
using ThermoTabCalc.Header;


namespace ThermoTabCalc.Source
{
    static public class Table54Calc
    {
        static public int CheckTable54AInput(double dTempObs, double dDenBase)
        {
            double dAlphaBase = 0.0;
            int iProductType = ThermoConstants.TC_PROD_CRUDE_OIL;
            int iRetVal = ThermoConstants.TC_SUCCESS;

            iRetVal = CheckTable54Input(iProductType, dDenBase, dTempObs, dAlphaBase);

            return iRetVal;
        }
        static public int CheckTable54BInput(double dTempObs, double dDenBase)
        {
            double dAlphaBase = 0.0;
            int iProductType = ThermoConstants.TC_PROD_GENERAL_PRD;
            int iRetVal = ThermoConstants.TC_SUCCESS;

            iRetVal = CheckTable54Input(iProductType, dDenBase, dTempObs, dAlphaBase);

            return iRetVal;
        }
        static public int CheckTable54CInput(double dTempObs, double dAlphaBase)
        {
            // CheckTable54Input ignores density for special applications; only alpha and
            // temperature decide the code.
            double dDenBase = 999.016;
            int iProductType = ThermoConstants.TC_PROD_SPECIAL_APPS;
            int iRetVal = ThermoConstants.TC_SUCCESS;

            iRetVal = CheckTable54Input(iProductType, dDenBase, dTempObs, dAlphaBase);

            return iRetVal;
        }
        static public int CheckTable54DInput(double dTempObs, double dDenBase)
        {
            double dAlphaBase = 0.0;
            int iProductType = ThermoConstants.TC_PROD_LUBE_OIL;
            int iRetVal = ThermoConstants.TC_SUCCESS;

            iRetVal = CheckTable54Input(iProductType, dDenBase, dTempObs, dAlphaBase);

            return iRetVal;
        }
        static public double Table54A(double dTempObs, double dDenBase)
        {
            double dVCF;
            double dAlphaBase = 0.0;
            // The base temperature is in °C and is converted to °F inside ComputeAltCondMetric.
            double dBaseTemp = 15.0;
            int iProductType = ThermoConstants.TC_PROD_CRUDE_OIL;

            dVCF = Table54(dTempObs, dDenBase, dAlphaBase, dBaseTemp, iProductType);

            return dVCF;
        }
        static public double Table54B(double dTempObs, double dDenBase)
        {
            double dVCF;
            double dAlphaBase = 0.0;
            double dBaseTemp = 15.0;
            int iProductType = ThermoConstants.TC_PROD_GENERAL_PRD;

            dVCF = Table54(dTempObs, dDenBase, dAlphaBase, dBaseTemp, iProductType);

            return dVCF;
        }
        static public double Table54C(double dTempObs, double dAlphaBase)
        {
            double dVCF;
            // For special applications the fixed density only seeds the base-density solve, which
            // applies no density limit to this type.
            double dDenBase = 999.016;
            double dBaseTemp = 15.0;
            int iProductType = ThermoConstants.TC_PROD_SPECIAL_APPS;

            dVCF = Table54(dTempObs, dDenBase, dAlphaBase, dBaseTemp, iProductType);

            return dVCF;
        }
        static public double Table54D(double dTempObs, double dDenBase)
        {
            double dVCF;
            double dAlphaBase = 0.0;
            double dBaseTemp = 15.0;
            int iProductType = ThermoConstants.TC_PROD_LUBE_OIL;

            dVCF = Table54(dTempObs, dDenBase, dAlphaBase, dBaseTemp, iProductType);

            return dVCF;
        }
        /// <summary>
        /// Also used by Table 60 with a 20 °C base. Returns the CTL ratio at zero pressure, rounded
        /// with unit index 10, which is 0.00001, or -999.0 unrounded when the base solve fails.
        /// </summary>
        static public double Table54(double dTempObs, double dDenBase, double dAlphaBase, double dBaseTemp, int iProductType)
        {
            // Pressure is zero for every wrapper, so the CPL-related outputs computed below are
            // not returned.
            double dAltPress = 0.0;
            double dCtl = 0.0;
            double dCpl = 0.0;
            double dFp = 0.0;
            double dCtpl = 0.0;

            if (ComputeAltCondMetric(iProductType, dDenBase, dBaseTemp, dTempObs, dAltPress,
                    ref dAlphaBase, ref dCtl, ref dCpl, ref dFp, ref dCtpl) == ThermoConstants.TC_SUCCESS)
            {
                // Only the CTL ratio is returned; the CPL, Fp and CTPL values from the solve are
                // discarded.
                dCtl = Conversion.RoundCh11(Defines.ROUND_CORR_CTL, dCtl);
            }

            return dCtl;
        }
        /// <summary>
        /// Returns TC_SUCCESS or TC_FAILURE. The base density is treated as if it were observed at
        /// the base temperature, so ComputeBaseCond finds the 60 °F density and its CTL at the base
        /// (dCtl60). ComputeAltCond then gives the CTL from 60 °F to the observed temperature, and
        /// dividing the two gives the factor from base to observed. For example, 1.002 / 0.998
        /// gives about 1.00401 when the observed temperature is below the base.
        /// </summary>
        static private int ComputeAltCondMetric(int iProductType, double dMetDenBase, double dMetBaseTemp,
                                          double dTempObs, double dAltPress, ref double pdAlphaBase,
                                          ref double pdCtl, ref double pdCpl, ref double pdFp, ref double pdCtpl)
        {
            double dCtl = 0.0;
            double dCtl60 = 0.0;
            double dDenBase60 = 0.0;
            double dCpl = 0.0;
            double dCpl60 = 0.0;
            double dFp = 0.0;
            double dMultPreRound = 0.0;
            double dAltPressPSIG = 0.0;
            short shConverge = 0;

            dMetBaseTemp = ConversionDefines.C_TO_F(dMetBaseTemp);
            dTempObs = ConversionDefines.C_TO_F(dTempObs);
            dAltPress = ConversionDefines.KPA_TO_PSIG(dAltPress);
            // pdAlphaBase is converted in place, so the caller's variable holds the per-°F value
            // afterwards.
            pdAlphaBase = pdAlphaBase / 1.8;

            // dMultPreRound only receives the CTPL slot here and is overwritten by the next call.
            // The base CTL is kept in dCtl60 for the division below.
            if (Table5Calc.ComputeBaseCond(iProductType, dMetDenBase, dMetBaseTemp, dAltPressPSIG,
                    pdAlphaBase, ref dDenBase60, ref dCtl60, ref dCpl60, ref dFp, ref dMultPreRound, ref shConverge) != ThermoConstants.TC_SUCCESS)
            {
                pdCtl = ThermoConstants.TC_MISSING_DATA;
                pdCpl = ThermoConstants.TC_MISSING_DATA;
                pdFp = ThermoConstants.TC_MISSING_DATA;
                pdCtpl = ThermoConstants.TC_MISSING_DATA;

                return (ThermoConstants.TC_FAILURE);
            }

            // This call is evaluated at the observed temperature and converted pressure, starting
            // from the solved 60 °F density. pdAlphaBase may be written again.
            Table6Calc.ComputeAltCond(iProductType, dDenBase60, dTempObs, dAltPress,
                    ref pdAlphaBase, ref dCtl, ref dCpl, ref dFp, ref dMultPreRound);

            // Dividing by the base CTL turns a 60 °F-to-observed factor into a base-to-observed
            // factor. When the two temperatures are equal the ratio is 1.
            pdCtl = dCtl / dCtl60;
            pdCpl = dCpl;
            pdFp = ConversionDefines.KPA_TO_PSIG(dFp);
            pdCtpl = pdCtl * dCpl;

            return (ThermoConstants.TC_SUCCESS);
        }
        /// <summary>
        /// The ordering matches the Table 53 check: temperature comes first, then product limits,
        /// which overwrite a temperature code. These windows apply to the base density handed to
        /// Table54 and differ from Table 53's observed-density windows.
        /// </summary>
        static private int CheckTable54Input(int iProductType, double dDenBase, double dTempObs, double dAlphaBase)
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
                    if (dDenBase < 611.2)
                    {
                        iRetVal = ThermoConstants.TC_INPRODDENLOLIM;
                    }
                    else if (dDenBase > 1163.7)
                    {
                        iRetVal = ThermoConstants.TC_INPRODDENHILIM;
                    }
                    break;
                case ThermoConstants.TC_PROD_GENERAL_PRD:
                    if (dDenBase < 611.2)
                    {
                        iRetVal = ThermoConstants.TC_INPRODDENLOLIM;
                    }
                    else if (dDenBase > 1163.8)
                    {
                        iRetVal = ThermoConstants.TC_INPRODDENHILIM;
                    }
                    break;
                case ThermoConstants.TC_PROD_LUBE_OIL:
                    if (dDenBase < 801.3)
                    {
                        iRetVal = ThermoConstants.TC_INPRODDENLOLIM;
                    }
                    else if (dDenBase > 1163.8)
                    {
                        iRetVal = ThermoConstants.TC_INPRODDENHILIM;
                    }
                    break;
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
