/*
 * Converts an observed density at an observed Celsius temperature to density at a 15 °C base, for
 * crude oil, general products, lube oil and alpha-driven special applications. The public wrappers
 * fix the product type, the base temperature and either a zero alpha or a fixed density, then call
 * Table53, which runs ComputeBaseCondMetric and rounds with ROUND_DEN_KG_M. ComputeBaseCondMetric
 * converts the inputs to °F, psig and per-°F alpha, and solves for density at 60 °F through
 * Table5Calc.ComputeBaseCond. It then scales that density to the base temperature with
 * Table6Calc.ComputeAltCond. Table59Calc reuses ComputeBaseCondMetric and CheckTable53Input with a
 * 20 °C base.
 */
using ThermoTabCalc.Header;

namespace ThermoTabCalc.Source
{
    static public class Table53Calc
    {
        static public int CheckTable53AInput(double dTempObs, double dDenObs)
        {
            double dAlphaBase = 0.0;
            int iProductType = ThermoConstants.TC_PROD_CRUDE_OIL;
            int iRetVal = ThermoConstants.TC_SUCCESS;

            iRetVal = CheckTable53Input(iProductType, dDenObs, dTempObs, dAlphaBase);

            return iRetVal;
        }
        static public int CheckTable53BInput(double dTempObs, double dDenObs)
        {
            double dAlphaBase = 0.0;
            int iProductType = ThermoConstants.TC_PROD_GENERAL_PRD;
            int iRetVal = ThermoConstants.TC_SUCCESS;

            iRetVal = CheckTable53Input(iProductType, dDenObs, dTempObs, dAlphaBase);

            return iRetVal;
        }
        /// <summary>
        /// Special applications are checked only on alpha, so a fixed density is supplied.
        /// </summary>
        static public int CheckTable53CInput(double dTempObs, double dAlphaBase)
        {
            // CheckTable53Input ignores density for special applications, so this value does not
            // affect the returned code.
            double dDenObs = 999.016;
            int iProductType = ThermoConstants.TC_PROD_SPECIAL_APPS;
            int iRetVal = ThermoConstants.TC_SUCCESS;

            iRetVal = CheckTable53Input(iProductType, dDenObs, dTempObs, dAlphaBase);

            return iRetVal;
        }
        static public int CheckTable53DInput(double dTempObs, double dDenObs)
        {
            double dAlphaBase = 0.0;
            int iProductType = ThermoConstants.TC_PROD_LUBE_OIL;
            int iRetVal = ThermoConstants.TC_SUCCESS;

            iRetVal = CheckTable53Input(iProductType, dDenObs, dTempObs, dAlphaBase);

            return iRetVal;
        }
        static public double Table53A(double dTempObs, double dDenObs)
        {
            double dBaseDen = 0.0;
            double dAlphaBase = 0.0;
            // The base temperature is given in °C; ComputeBaseCondMetric converts it to °F before
            // solving.
            double dBaseTemp = 15.0;
            int iProductType = ThermoConstants.TC_PROD_CRUDE_OIL;

            dBaseDen = Table53(dTempObs, dDenObs, dAlphaBase, dBaseTemp, iProductType);

            return dBaseDen;
        }
        static public double Table53B(double dTempObs, double dDenObs)
        {
            double dBaseDen = 0.0;
            double dAlphaBase = 0.0;
            double dBaseTemp = 15.0;
            int iProductType = ThermoConstants.TC_PROD_GENERAL_PRD;

            dBaseDen = Table53(dTempObs, dDenObs, dAlphaBase, dBaseTemp, iProductType);

            return dBaseDen;
        }
        static public double Table53C(double dTempObs, double dAlphaBase)
        {
            double dBaseDen;
            // ComputeBaseCond applies no density limit to special applications and starts its
            // iteration from the density it is given, so this fixed value only seeds the solve.
            double dDenObs = 999.016;
            double dBaseTemp = 15.0;
            int iProductType = ThermoConstants.TC_PROD_SPECIAL_APPS;

            dBaseDen = Table53(dTempObs, dDenObs, dAlphaBase, dBaseTemp, iProductType);

            return dBaseDen;
        }
        static public double Table53D(double dTempObs, double dDenObs)
        {
            double dBaseDen;
            double dAlphaBase = 0.0;
            double dBaseTemp = 15.0;
            int iProductType = ThermoConstants.TC_PROD_LUBE_OIL;

            dBaseDen = Table53(dTempObs, dDenObs, dAlphaBase, dBaseTemp, iProductType);

            return dBaseDen;
        }
        static private double Table53(double dTempObs, double dDenObs, double dAlphaBase, double dBaseTemp, int iProductType)
        {
            double dPressObs = 0.0;
            double dFp = 0.0;
            double dCtl = 0.0;
            double dCpl = 0.0;
            double dCtpl = 0.0;
            double dMetDenBase = 0.0;

            // dAlphaBase is passed by ref, so ComputeBaseCondMetric replaces this local copy with
            // the per-°F value; the caller's argument is left untouched.
            ComputeBaseCondMetric(iProductType, dDenObs, dTempObs, dBaseTemp,
                    dPressObs, ref dAlphaBase, ref dMetDenBase, ref dCtl, ref dCpl, ref dFp, ref dCtpl);

            // The result is rounded to the ROUND_DEN_KG_M increment, with exact halves going to
            // the even multiple.
            dMetDenBase = Conversion.RoundCh11(Defines.ROUND_DEN_KG_M, dMetDenBase);

            return dMetDenBase;
        }
        /// <summary>
        /// Returns TC_SUCCESS or TC_FAILURE and delivers its results through the ref parameters.
        /// pdAlphaBase is both input (per °C) and output: it leaves holding the per-°F value, which
        /// ComputeAltCond may also have written. pdCtl is the CTL at the observed temperature
        /// divided by the CTL at the base temperature. For example, 0.990 / 0.995 gives about
        /// 0.99497.
        /// </summary>
        static public int ComputeBaseCondMetric(int iProductType, double dMetDenObs, double dMetTempObs, double dMetTempBase,
                                                            double dMetPressObs, ref double pdAlphaBase, ref double pdMetDenBase, ref double pdCtl,
                                                            ref double pdCpl, ref double pdFp, ref double pdCtpl)
        {
            double dPressObsPSIG = 0.0;
            double dCplAlt = 0.0;
            double dFpAlt = 0.0;
            double dDenBase60 = 0.0;
            double dCtlBase = 0.0;
            double dFp = 0.0;
            double dCtl = 0.0;
            double dCpl = 0.0;
            double dCtpl = 0.0;
            double dMultPreRound = 0.0;
            short shConverge = 0;

            // Both temperatures and the pressure are converted before the solve, because
            // ComputeBaseCond and ComputeAltCond take °F and psig.
            dMetTempObs = ConversionDefines.C_TO_F(dMetTempObs);
            dMetTempBase = ConversionDefines.C_TO_F(dMetTempBase);
            dMetPressObs = ConversionDefines.KPA_TO_PSIG(dMetPressObs);
            // Dividing by 1.8 turns a per-°C coefficient into a per-°F one. The per-°C
            // special-applications limits 0.000414 and 0.001674 are exactly 1.8 times Table5Calc's
            // per-°F limits of 0.00023 and 0.00093.
            pdAlphaBase = pdAlphaBase / 1.8;

            // The observed density at the converted observed temperature yields the density at 60
            // °F. ComputeBaseCond's own range checks decide failure here.
            if (Table5Calc.ComputeBaseCond(iProductType, dMetDenObs, dMetTempObs, dMetPressObs, pdAlphaBase,
                    ref dDenBase60, ref dCtl, ref dCpl, ref dFp, ref dCtpl, ref shConverge) != ThermoConstants.TC_SUCCESS)
            {
                // Every output except alpha is marked missing on failure; pdAlphaBase keeps the
                // converted per-°F value.
                pdMetDenBase = ThermoConstants.TC_MISSING_DATA;
                pdCtl = ThermoConstants.TC_MISSING_DATA;
                pdCpl = ThermoConstants.TC_MISSING_DATA;
                pdFp = ThermoConstants.TC_MISSING_DATA;
                pdCtpl = ThermoConstants.TC_MISSING_DATA;

                return (ThermoConstants.TC_FAILURE);
            }

            // Runs at the base temperature and zero pressure. dMultPreRound receives the 60
            // °F-to-base factor, and dCtlBase receives the CTL used as divisor below.
            Table6Calc.ComputeAltCond(iProductType, dDenBase60, dMetTempBase, dPressObsPSIG,
                    ref pdAlphaBase, ref dCtlBase, ref dCplAlt, ref dFpAlt, ref dMultPreRound);

            // Density at the base temperature is the 60 °F density times the CTPL-slot factor from
            // the zero-pressure run at the base temperature.
            pdMetDenBase = dDenBase60 * dMultPreRound;
            pdCtl = dCtl / dCtlBase;
            pdCpl = dCpl;
            pdFp = ConversionDefines.KPA_TO_PSIG(dFp);
            // The combined factor uses the CTL ratio, not the raw observed CTL held in dCtl.
            pdCtpl = pdCtl * dCpl;

            return (ThermoConstants.TC_SUCCESS);
        }
        /// <summary>
        /// Temperature is checked first and product limits second, so a density or alpha failure
        /// replaces a temperature code. Special applications are judged on alpha, and the density
        /// argument is ignored for them. An unknown product type gets only the temperature check.
        /// </summary>
        static public int CheckTable53Input(int iProductType, double dDenObs, double dTempObs, double dAlphaBase)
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
                    if (dDenObs < 470.6)
                    {
                        iRetVal = ThermoConstants.TC_INPRODDENLOLIM;
                    }
                    else if (dDenObs > 1197.7)
                    {
                        iRetVal = ThermoConstants.TC_INPRODDENHILIM;
                    }
                    break;
                case ThermoConstants.TC_PROD_GENERAL_PRD:
                    if (dDenObs < 470.5)
                    {
                        iRetVal = ThermoConstants.TC_INPRODDENLOLIM;
                    }
                    else if (dDenObs > 1205.4)
                    {
                        iRetVal = ThermoConstants.TC_INPRODDENHILIM;
                    }
                    break;
                case ThermoConstants.TC_PROD_LUBE_OIL:
                    if (dDenObs < 714.5)
                    {
                        iRetVal = ThermoConstants.TC_INPRODDENLOLIM;
                    }
                    else if (dDenObs > 1204.1)
                    {
                        iRetVal = ThermoConstants.TC_INPRODDENHILIM;
                    }
                    break;
                // Special applications are limited on alpha per °C, not on density.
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
                default:
                    break;
            }
            return iRetVal;
        }
    }
}
