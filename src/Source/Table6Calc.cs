using System;
using ThermoTabCalc.Header;

namespace ThermoTabCalc.Source
{
  /// <summary>
  /// Performs all computation for API Table 6
  /// </summary>
  public static class Table6Calc
  {

    /// <summary>
    /// Checks the input to table 6A.
    ///
    /// Produces an error if the input does not meet the requirements of table 6A.
    /// </summary>
    /// <param name="dTempObs">Observed temperature in fahrenheit</param>
    /// <param name="dAPI60">observed density in api</param>
    /// <returns>integer indicates the status</returns>
    public static int CheckTable6AInput(double dTempObs, double dAPI60)
    {
      // Pressure is always zero here, so the pressure checks in CheckComputeAltCondInput never
      // fire for table 6A, and alpha is unused for this product type.
      double dPressAlt = 0, dDen60 = 0, dAlpha60 = 0;
      int iProdType = Defines.TAB_6A, iRet = 0;

      // The range check compares density in kg/m3, so the API gravity is converted first. For
      // example, 30 API gives 141.5 / 161.5 * 999.016, about 875.3 kg/m3.
      dDen60 = ConversionDefines.API_TO_DEN(dAPI60);

      // The status from the checker is passed back unchanged. Zero (TAB6_INPUT_OK) means the input
      // can be computed, and any other value names the last range that failed.
      iRet = CheckComputeAltCondInput(iProdType, dDen60, dTempObs,
                                      dPressAlt, dAlpha60);
      return iRet;
    } /* End CheckTable6AInput */


    /// <summary>
    /// Checks the input to table 6B.
    ///
    /// Produces an error if the input does not meet the requirements of table 6B.
    /// </summary>
    /// <param name="dTempObs">Observed temperature in Celsius</param>
    /// <param name="dAPI60">observed density in api</param>
    /// <returns>integer indicates the status</returns>
    public static int CheckTable6BInput(double dTempObs, double dAPI60)
    {
      // Pressure is fixed at zero and alpha is not checked for table 6B. Only the temperature and
      // the 6A/6B density band of 610.6 to 1163.5 kg/m3 apply.
      double dPressAlt = 0, dDen60 = 0, dAlpha60 = 0;
      int iProdType = Defines.TAB_6B, iRet = 0;

      dDen60 = ConversionDefines.API_TO_DEN(dAPI60);
      iRet = CheckComputeAltCondInput(iProdType, dDen60, dTempObs,
                                      dPressAlt, dAlpha60);
      return iRet;
    } /* End CheckTable6BInput */


    /// <summary>
    /// Checks the input to table 6C.
    ///
    /// Produces an error if the input does not meet the requirements of table 6C.
    /// </summary>
    /// <param name="dTempObs">Observed temperature in Celsius or Fahrenheit</param>
    /// <param name="dAlpha60">Thermal Expansion Coefficient</param>
    /// <returns>integer indicates the status</returns>
    public static int CheckTable6CInput(double dTempObs, double dAlpha60)
    {
      // For table 6C the density does not matter to the check, because the SPECIAL_APPS branch
      // tests alpha only. The fixed 10 API just gives a defined density value.
      double dPressAlt = 0, dDen60 = 0, dAPI60 = 10;
      int iRet = 0, iProdType = Defines.SPECIAL_APPS;

      dDen60 = ConversionDefines.API_TO_DEN(dAPI60);
      iRet = CheckComputeAltCondInput(iProdType, dDen60, dTempObs,
                                      dPressAlt, dAlpha60);
      return iRet;
    } /* End CheckTable6CInput */


    /// <summary>
    /// Checks the input to table 6D.
    ///
    /// Produces an error if the input does not meet the requirements of table 6D.
    /// </summary>
    /// <param name="dTempObs">Observed temperature in Celsius or Fahrenheit</param>
    /// <param name="dAPI60">observed density in api</param>
    /// <returns>integer indicates the status</returns>
    public static int CheckTable6DInput(double dTempObs, double dAPI60)
    {
      // Table 6D maps to GEN_LUBE_OIL, so the density floor is 800.9 kg/m3 and not the 610.6 used
      // by 6A and 6B.
      double dPressAlt = 0, dDen60 = 0, dAlpha60 = 0;
      int iRet = 0, iProdType = Defines.GEN_LUBE_OIL;

      dDen60 = ConversionDefines.API_TO_DEN(dAPI60);
      iRet = CheckComputeAltCondInput(iProdType, dDen60, dTempObs,
                                      dPressAlt, dAlpha60);
      return iRet;
    } /* End CheckTable6DInput */


    /// <summary>
    /// Returns volume correction factor calculation according to the API standard
    /// for 1980 table 6A.   Returns -999.0 on error
    /// </summary>
    /// <param name="dTempObs">Temperature in fahrenheit</param>
    /// <param name="dAPI60">Density of the oil in api</param>
    /// <returns>volume correction factor</returns>
    public static double Table6A(double dTempObs, double dAPI60)
    {
      double dAlpha60 = 0.0;
      double dVCF = 0;
      // TAB_6A has the same value (0) as GEN_CRUDE_OIL. The product type switch in the checker and
      // in the coefficient selection therefore treats them the same.
      int iProdType = Defines.TAB_6A;

      dVCF = Table6(dTempObs, dAPI60, dAlpha60, iProdType);
      return dVCF;
    } /* End Table6A */


    /// <summary>
    /// Returns volume correction factor calculation according to the API standard
    /// for 1980 table 6B.   Returns -999.0 on error
    /// </summary>
    /// <param name="dTempObs">temperature in Celsius</param>
    /// <param name="dAPI60">Density of the oil in api</param>
    /// <returns>volume correction factor</returns>
    public static double Table6B(double dTempObs, double dAPI60)
    {
      double dAlpha60 = 0.0;
      double dVCF = 0;
      int iProdType = Defines.TAB_6B;

      dVCF = Table6(dTempObs, dAPI60, dAlpha60, iProdType);
      return dVCF;
    } /* End Table6B */


    /// <summary>
    /// Returns volume correction factor calculation according to the API standard
    /// for 1980 table 6C.   Returns -999.0 on error
    /// </summary>
    /// <param name="dTempObs">temperature in Celsius or fahrenheit</param>
    /// <param name="dAlpha60">thermal expansion coefficient</param>
    /// <returns>volume correction factor</returns>
    public static double Table6C(double dTempObs, double dAlpha60)
    {
      // This value is passed in the API position of Table6, so it is treated as 10 API and
      // converted to a density. That density then only feeds the compressibility term, which does
      // not reach the returned CTL.
      double dAPI60 = 10.0; /* Default sent to function, used for special applications */
      double dVCF = 0;
      int iProdType = Defines.SPECIAL_APPS;

      dVCF = Table6(dTempObs, dAPI60, dAlpha60, iProdType);
      return dVCF;
    } /* End Table6C */


    /// <summary>
    /// Returns volume correction factor calculation according to the API standard
    /// for 1980 table 6D.   Returns -999.0 on error
    /// </summary>
    /// <param name="dTempObs">temperature in Celsius or fahrenheit</param>
    /// <param name="dAPI60">Density of the oil</param>
    /// <returns>volume correction factor</returns>
    public static double Table6D(double dTempObs, double dAPI60)
    {
      double dAlpha60 = 0.0;
      double dVCF = 0;
      // GEN_LUBE_OIL (2) reaches the final else branch of the coefficient selection, which is
      // where the table 6D coefficients are set.
      int iProdType = Defines.GEN_LUBE_OIL;

      dVCF = Table6(dTempObs, dAPI60, dAlpha60, iProdType);
      return dVCF;
    } /* End Table6D */


    /// <summary>
    /// Performs the common tasks required for implementing tables 6
    /// </summary>
    /// <param name="dTempObs">temperature in Celsius or fahrenheit</param>
    /// <param name="dAPI60">observed density of the oil in api</param>
    /// <param name="dAlpha60">thermal expansion coefficient</param>
    /// <param name="iProductType">enumeration identifying the table</param>
    /// <returns>volume correction factor</returns>
    public static double Table6(double dTempObs, double dAPI60, double dAlpha60, int iProductType)
    {
      // dPressAlt stays zero, so every computation is done at zero gauge pressure. The returned
      // value is the temperature factor CTL, not CTPL.
      double dDen60 = 0, dPressAlt = 0, pdCtl = 0, pdCpl = 0, pdFp = 0, pdCtpl = 0;
      int iRet = 0;

      dDen60 = ConversionDefines.API_TO_DEN(dAPI60);
      iRet = CheckComputeAltCondInput(iProductType, dDen60, dTempObs,
                                      dPressAlt, dAlpha60);
      // A pressure-low status cannot arise while dPressAlt is zero. If it ever did, pdCtl would
      // stay 0 and 0 would be returned rather than INVALID_OUTPUT.
      switch (iRet)
      {
        case Defines.TAB6_INPUT_PRESS_LOW:
          dPressAlt = 0;
          break;
        case Defines.TAB6_INPUT_OK:
          // dAlpha60 is passed by ref, and for 6A, 6B and 6D it is overwritten with the alpha
          // derived from density. Only for 6C is the caller's alpha used as given.
          ComputeAltCond(iProductType, dDen60, dTempObs, dPressAlt, ref dAlpha60, ref pdCtl, ref pdCpl, ref pdFp, ref pdCtpl);
          // Rounding is applied only on success. INVALID_OUTPUT (-999) is returned unrounded, so
          // callers can compare it exactly.
          pdCtl = Conversion.RoundCh11(Defines.ROUND_CORR_CTL, pdCtl);
          break;
        default:
          pdCtl = Defines.INVALID_OUTPUT;
          break;
      }
      return pdCtl;
    } /* End Table6 */


    /// <summary>
    /// Performs the general calculations required to compute
    /// volume corrections according to the API standard 1980 for tables 6
    /// </summary>
    /// <param name="iProdType">specifies the table (A - D)</param>
    /// <param name="dDen60">density of the oil (for 6D and 6C, this is set to the default of 10 api</param>
    /// <param name="dAltTemp">temperature in Celsius or fahrenheit</param>
    /// <param name="dAltPSIG">given pressure in psi</param>
    /// <param name="pdAlpha60">thermal expansion coefficient</param>
    /// <param name="pdCtl">Volume Correction Factor</param>
    /// <param name="pdCpl">Pressure Correction factor</param>
    /// <param name="pdFp">ratio of combined pressure and temperature correction to pressure correction</param>
    /// <param name="pdCtpl">Pressure and temperature volume correction factor</param>
    public static void ComputeAltCond(int iProdType, double dDen60, double dAltTemp, double dAltPSIG,
                                      ref double pdAlpha60, ref double pdCtl, ref double pdCpl,
                                      ref double pdFp, ref double pdCtpl)
    {
      // The steps must run in this order. CTL needs the alpha produced by the density step, Fp
      // needs the density, CPL needs Fp, and CTPL needs both CTL and CPL.
      double dAltTempIPTS68 = 0, dDen = 0;

      /** Convert DAlt temp from 90 to 68 **/
      dAltTempIPTS68 = Conversion.ITS90ToIPTS68(dAltTemp, Defines.FAHRENHEIT, Defines.FAHRENHEIT);

      // For non-special products, this replaces pdAlpha60 with a value derived from dDen60. Any
      // alpha the caller passed in is discarded.
      ComputeIPTS68DenAndAlpha60Tab6(iProdType, dDen60, ref dDen, ref pdAlpha60);


      pdCtl = ComputeCtl(dAltTempIPTS68, pdAlpha60);

      pdFp = CalculateScaledCompressibility(dAltTempIPTS68, dDen);

      pdCpl = CalculateCpl(pdFp, dAltPSIG);

      pdCtpl = CalculateCtpl(pdCtl, pdCpl);
    } /* End ComputeAltCond */


    /// <summary>
    /// Ensures the input is within standard requirements
    /// </summary>
    /// <param name="iProdType">specifies the table (A - D)</param>
    /// <param name="dDen60">density of the oil (for 6D and 6C, this is set to the default of 10 api</param>
    /// <param name="dAltTemp">temperature in Celsius or fahrenheit</param>
    /// <param name="dAltPSIG">given pressure in psi</param>
    /// <param name="dAlpha60">thermal expansion coefficient</param>
    /// <returns>integer indicates the status</returns>
    private static int CheckComputeAltCondInput(int iProdType, double dDen60, double dAltTemp,
                                                double dAltPSIG, double dAlpha60)
    {
      // The checks run in sequence and each failing check overwrites iRet, so only one status is
      // returned. A density or alpha fault hides a temperature fault found earlier.
      int iRet = Defines.TAB6_INPUT_OK;

      // The temperature limits of -58 and 302 are applied whatever unit the caller used. A Celsius
      // input is therefore compared against the same numbers as a Fahrenheit input.
      if (dAltTemp < -58.0)
      {
        iRet = Defines.TAB6_INPUT_TEMP_LOW;
      }
      else if (dAltTemp > 302.0)
      {
        iRet = Defines.TAB6_INPUT_TEMP_HIGH;
      }
      if (dAltPSIG < ThermoConstants.TC_MIN_PSI)
      {
        iRet = Defines.TAB6_INPUT_PRESS_LOW;
      }
      else if (dAltPSIG > ThermoConstants.TC_MAX_PSI)
      {
        iRet = Defines.TAB6_INPUT_PRESS_HIGH;
      }
      // A product type not listed here skips the density and alpha checks entirely. It keeps
      // whatever temperature or pressure status was already set.
      switch (iProdType)
      {
        case Defines.TAB_6A:
        case Defines.TAB_6B:
          // Because TAB_6A equals GEN_CRUDE_OIL and TAB_6B equals GEN_PROD, these cases also cover
          // the general crude and products codes.
          if (dDen60 < ThermoConstants.TC_MIN_BASE_DEN)
          {
            iRet = Defines.TAB6_INPUT_DEN_LOW;
          }
          else if (dDen60 > ThermoConstants.TC_MAX_BASE_DEN)
          {
            iRet = Defines.TAB6_INPUT_DEN_HIGH;
          }
          break;
        case Defines.GEN_LUBE_OIL:
          if (dDen60 < ThermoConstants.TC_MIN_BASE_DEN_LUBE_OIL)
          {
            iRet = Defines.TAB6_INPUT_DEN_LOW;
          }
          else if (dDen60 > ThermoConstants.TC_MAX_BASE_DEN)
          {
            iRet = Defines.TAB6_INPUT_DEN_HIGH;
          }
          break;
        case Defines.SPECIAL_APPS:
          // Density is not checked for special applications. The accepted alpha range is 0.00023
          // to 0.00093, inclusive at both ends.
          if (dAlpha60 < 0.00023)
          {
            iRet = Defines.TAB6_INPUT_ALPHA_LOW;
          }
          else if (dAlpha60 > 0.00093)
          {
            iRet = Defines.TAB6_INPUT_ALPHA_HIGH;
          }
          break;
      }
      return iRet;
    } /* End CheckComputeAltCondInput */


    /// <summary>
    /// given density in kg_m at reference temp and pressure of the oil and given coefficient of expansion, calculates
    /// density of the oil at altitude temperature in kg_m (IPTS68), also provides the newly calculated coefficent of expansion
    /// </summary>
    /// <param name="iProdType">specifies the table (A - D)</param>
    /// <param name="dDen60">density of the oil (for 6D and 6C, this is set to the default of 10 api</param>
    /// <param name="pdDenIPTS68">newly calculated density (IPTS68)</param>
    /// <param name="pdAlpha60">coefficient of expansion computed in this function</param>
    private static void ComputeIPTS68DenAndAlpha60Tab6(int iProdType, double dDen60, ref double pdDenIPTS68,
                                                       ref double pdAlpha60)
    {
      double thermExpanCoeffK0, thermExpanCoeffK1, thermExpanCoeffK2, dAlphaC = 0, dDTemp = 0, dDenRatioAvg;
      double dDenIPTS68 = 0, dAlpha60 = 0;

      // The product type selects the coefficients K0, K1 and K2 in the relation alpha = (K0/rho +
      // K1)/rho + K2. SPECIAL_APPS leaves them at zero and uses the caller's alpha instead.
      if (iProdType == Defines.SPECIAL_APPS)
      {
        thermExpanCoeffK0 = 0;
        thermExpanCoeffK1 = 0;
        thermExpanCoeffK2 = 0;
      }
      else if (iProdType == Defines.TAB_6A)
      { // Table 6A
        thermExpanCoeffK0 = 341.0957;
        thermExpanCoeffK1 = 0;
        thermExpanCoeffK2 = 0;
      }
      else if (iProdType == Defines.TAB_6B)
      { // Table 6B
        // Table 6B uses four density bands, each with its own coefficients. The band edges are
        // exclusive upper limits, so a density exactly on an edge falls into the next band.
        if (dDen60 < 770.352)
        {
          thermExpanCoeffK0 = 192.4571;
          thermExpanCoeffK1 = 0.2438;
          thermExpanCoeffK2 = 0;
        }
        else if (dDen60 < 787.5195)
        {
          thermExpanCoeffK0 = 1489.067;
          thermExpanCoeffK1 = 0;
          thermExpanCoeffK2 = -0.0018684;
        }
        else if (dDen60 < 838.3127)
        {
          thermExpanCoeffK0 = 330.301;
          thermExpanCoeffK1 = 0;
          thermExpanCoeffK2 = 0;
        }
        else
        {   /* 838.3127 <= dDen60 */
          thermExpanCoeffK0 = 103.872;
          thermExpanCoeffK1 = 0.2701;
          thermExpanCoeffK2 = 0;
        }
      }
      else
      {         /* Table 6D */
        thermExpanCoeffK0 = 0;
        thermExpanCoeffK1 = 0.34878;
        thermExpanCoeffK2 = 0;
      }
      if (iProdType == Defines.SPECIAL_APPS)
      {
        dAlpha60 = pdAlpha60;
        // This shifts the base density by the small factor for the temperature-scale offset. With
        // alpha = 0.0005 the exponent is about 3.4e-6.
        dDenIPTS68 = dDen60 * System.Math.Exp(0.5 * dAlpha60 * 0.01374979547 *
                                              (1.0 + 0.4 * dAlpha60 * 0.01374979547));
      }
      else
      {
        /* Compute new alpha and thermal expansion coefficient */
        dAlphaC = 0.006874897735 * ((thermExpanCoeffK0 / dDen60 + thermExpanCoeffK1) *
                                    1.0 / dDen60 + thermExpanCoeffK2);
        // This is the ratio used in the correction denominator below. It equals 2 for 6A, where K1
        // and K2 are both zero.
        dDenRatioAvg = (2 * thermExpanCoeffK0 + thermExpanCoeffK1 * dDen60)
                      / (thermExpanCoeffK0 + (thermExpanCoeffK1 + thermExpanCoeffK2 * dDen60) * dDen60);
        /* Adjust Temp */
        dDTemp = System.Math.Exp(dAlphaC * (1.0 + 0.8 * dAlphaC));
        dDenIPTS68 = dDen60 * (1.0 + (dDTemp - 1.0) / (1.0 + dAlphaC * (1.0 + 1.6 * dAlphaC) * dDenRatioAvg));
        // Alpha is recomputed from the shifted density using the same K0, K1 and K2. It is this
        // value, not the one based on dDen60, that feeds ComputeCtl.
        dAlpha60 = (thermExpanCoeffK0 / dDenIPTS68 + thermExpanCoeffK1) * 1.0 / dDenIPTS68 + thermExpanCoeffK2;
      }
      pdAlpha60 = dAlpha60;
      pdDenIPTS68 = dDenIPTS68;
    } /* End ComputeIPTS68DenAndAlpha60Tab6 */


    /// <summary>
    /// computes volume correction factor needed to adjust the given volume of oil to standard temperature (If volume is temperature "V" the
    /// CTL with the above computed values ('Alpha60' and 'dAltTempIPTS68') to find the corrected volume "V@60" in barrels.
    /// </summary>
    /// <param name="dAltTempIPTS68">altitude temperature (IPTS68)</param>
    /// <param name="dAlpha60">thermal expansion coefficient</param>
    /// <returns>volume correction factor</returns>
    private static double ComputeCtl(double dAltTempIPTS68, double dAlpha60)
    {
      double dCtl = 0, dTempDiff;

      // The reference temperature is slightly offset from 60 to put it on the same temperature
      // scale as the converted input.
      dTempDiff = dAltTempIPTS68 - 60.0068749;
      // CTL equals exactly 1.0 when dTempDiff is 0. It falls below 1 above the reference temperature
      // and rises above 1 below it.
      dCtl = System.Math.Exp(-1.0 * dAlpha60 * dTempDiff * (1.0 + 0.8 * dAlpha60 * (dTempDiff + 0.01374979547)));

      return dCtl;
    } /* End ComputeCtl */


    /// <summary>
    ///  computes ratio of combined pressure and temperature correction to pressure correction at the altitude temperature and density
    /// </summary>
    /// <param name="dAltTempIPTS68">altitude temperature (IPTS68)</param>
    /// <param name="dDenIPTS68">density in kg_m3 IPTS68</param>
    /// <returns>ratio of combined pressure and temperature correction to pressure correction at the altitude temperature and density</returns>
    private static double CalculateScaledCompressibility(double dAltTempIPTS68, double dDenIPTS68)
    {
      double fp;

      // The result is the scaled compressibility, later multiplied by 1e-5 in CalculateCpl. A
      // density of zero would divide by zero here.
      fp = System.Math.Exp(-1.9947 + 0.00013427 * dAltTempIPTS68 +

           (793920 + 2326 * dAltTempIPTS68) / (dDenIPTS68 * dDenIPTS68));

      return fp;
    } /* End CalculateScaledCompressibility */


    /// <summary>
    ///  computes the pressure correction factor needed to adjust the given volume of oil to standard pressure Note: The correction factor is only valid in the region
    ///  found in table 6. The function provides no other testing.
    /// </summary>
    /// <param name="dFp">ratio of combined pressure and temperature correction to pressure correction at the altitude temperature and density</param>
    /// <param name="dPressAlt">given pressure in psi</param>
    /// <returns>pressure correction factor</returns>
    private static double CalculateCpl(double dFp, double dPressAlt)
    {
      double cpl;
      // At zero pressure the denominator is 1, so CPL is 1. Large dFp times pressure near 1e5
      // would drive the denominator to zero.
      cpl = 1.0 / (1.0 - 0.00001 * dFp * dPressAlt);

      return cpl;
    } /* End CalculateCpl */


    /// <summary>
    ///  computes the combined temperature and pressure correction factor for volume at temperature in degrees Fahrenheit and pressure in PSIA given
    ///  crude oil of density given in API gravity units. Uses the volume correction factors provided in API standard 1980 for
    ///  pressure volume correction factors "CPL", and temperature correction factors for temperatures box "CTLbox" and "CTPL"
    /// </summary>
    /// <param name="dCtl">volume correction factor</param>
    /// <param name="dCpl">pressure correction factor</param>
    /// <returns>combined temperature and pressure correction factor</returns>
    private static double CalculateCtpl(double dCtl, double dCpl)
    {
      double ctpl;
      ctpl = dCtl * dCpl;

      return ctpl;
    } /* End CalculateCtpl */


  }
}
