/*
 * Converts an observed density at a Celsius temperature to density at a 20 °C base for crude oil,
 * general products and lube oil. The input checks reuse Table53Calc.CheckTable53Input, so the
 * limits are those of the 15 °C table. The calculation reuses Table53Calc.ComputeBaseCondMetric
 * with the base temperature set to 20, then rounds with ROUND_DEN_KG_M. This class has no
 * special-applications variant.
 */
using ThermoTabCalc.Header;

namespace ThermoTabCalc.Source
{
    static public class Table59Calc
    {
        static public int CheckTable59AInput(double dTempObs, double dDenObs)
        {
            double dAlphaBase = 0.0;
            int iProductType = ThermoConstants.TC_PROD_CRUDE_OIL;
            int iRetVal = ThermoConstants.TC_SUCCESS;

            // The same observed-density limits as Table 53 apply, because only the base
            // temperature differs.
            iRetVal = Table53Calc.CheckTable53Input(iProductType, dDenObs, dTempObs, dAlphaBase);

            return iRetVal;
        }
        static public int CheckTable59BInput(double dTempObs, double dDenObs)
        {
            double dAlphaBase = 0.0;
            int iProductType = ThermoConstants.TC_PROD_GENERAL_PRD;
            int iRetVal = ThermoConstants.TC_SUCCESS;

            iRetVal = Table53Calc.CheckTable53Input(iProductType, dDenObs, dTempObs, dAlphaBase);

            return iRetVal;
        }
        static public int CheckTable59DInput(double dTempObs, double dDenObs)
        {
            double dAlphaBase = 0.0;
            int iProductType = ThermoConstants.TC_PROD_LUBE_OIL;
            int iRetVal = ThermoConstants.TC_SUCCESS;

            iRetVal = Table53Calc.CheckTable53Input(iProductType, dDenObs, dTempObs, dAlphaBase);

            return iRetVal;
        }
        static public double Table59A(double dTempObs, double dDenObs)
        {
            double dBaseDen = 0.0;
            double dAlphaBase = 0.0;
            // The base temperature is passed in °C; ComputeBaseCondMetric converts it to °F before
            // the solve.
            double dBaseTemp = 20.0;
            int iProductType = ThermoConstants.TC_PROD_CRUDE_OIL;


            dBaseDen = Table59(dTempObs, dDenObs, dAlphaBase, dBaseTemp, iProductType);

            return dBaseDen;
        }
        static public double Table59B(double dTempObs, double dDenObs)
        {
            double dBaseDen = 0.0;
            double dAlphaBase = 0.0;
            double dBaseTemp = 20.0;
            int iProductType = ThermoConstants.TC_PROD_GENERAL_PRD;


            dBaseDen = Table59(dTempObs, dDenObs, dAlphaBase, dBaseTemp, iProductType);

            return dBaseDen;
        }
        static public double Table59D(double dTempObs, double dDenObs)
        {
            double dBaseDen = 0.0;
            double dAlphaBase = 0.0;
            double dBaseTemp = 20.0;
            int iProductType = ThermoConstants.TC_PROD_LUBE_OIL;


            dBaseDen = Table59(dTempObs, dDenObs, dAlphaBase, dBaseTemp, iProductType);

            return dBaseDen;
        }
        static private double Table59(double dTempObs, double dDenObs, double dAlphaBase, double dBaseTemp, int iProductType)
        {
            double dPressObs = 0.0;
            double dFp = 0.0;
            double dCtl = 0.0;
            double dCpl = 0.0;
            double dCtpl = 0.0;
            double dMetDenBase = 0.0;


            // dAlphaBase is zero for these product types, and the per-°F copy written back through
            // ref is not used afterwards.
            Table53Calc.ComputeBaseCondMetric(iProductType, dDenObs, dTempObs, dBaseTemp,
                    dPressObs, ref dAlphaBase, ref dMetDenBase, ref dCtl, ref dCpl, ref dFp, ref dCtpl);


            // The result is rounded to the same kg/m³-named increment as Table 53, with exact
            // halves going to the even multiple.
            dMetDenBase = Conversion.RoundCh11(Defines.ROUND_DEN_KG_M, dMetDenBase);

            return dMetDenBase;
        }
    }
}
