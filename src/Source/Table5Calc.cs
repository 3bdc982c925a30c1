/*
 * Solves for density at 60 °F from an observed density, temperature and pressure, and wraps that
 * solve to convert an observed API gravity into a rounded API gravity at 60 °F. ComputeBaseCond
 * validates the inputs and clamps a starting guess into the product's base-density range. It then
 * repeatedly asks Table6Calc.ComputeAltCond for the correction factors at the current guess,
 * revising the guess until guess times CTPL matches the observed density. Table23Calc, Table53Calc
 * and Table54Calc call ComputeBaseCond directly and test its status for failure. CLOSE_TO_BOUNDARY
 * is static state shared by every call.
 */
using System;
using ThermoTabCalc.Header;

namespace ThermoTabCalc.Source
{
    static public class Table5Calc
    {
        static public int CheckTable5AInput(double dTempObs, double dAPIObs)
        {
            double dDenObs = 0.0;
            double dPSIGObs = 0.0;
            double dAlphaBase = 0.0;
            int iProductType = ThermoConstants.TC_PROD_CRUDE_OIL;
            int iRetVal = ThermoConstants.TC_SUCCESS;

            // The range checks work on density, so the API value goes through the same conversion
            // Table5 uses, with zero pressure and zero alpha.
            dDenObs = ConversionDefines.API_TO_DEN(dAPIObs);

            iRetVal = CheckComputeBaseCondInput(iProductType, dDenObs, dTempObs, dPSIGObs, dAlphaBase);

            return iRetVal;
        }
        static public int CheckTable5BInput(double dTempObs, double dAPIObs)
        {
            double dDenObs = 0.0;
            double dPSIGObs = 0.0;
            double dAlphaBase = 0.0;
            int iProductType = ThermoConstants.TC_PROD_GENERAL_PRD;
            int iRetVal = ThermoConstants.TC_SUCCESS;

            dDenObs = ConversionDefines.API_TO_DEN(dAPIObs);

            iRetVal = CheckComputeBaseCondInput(iProductType, dDenObs, dTempObs, dPSIGObs, dAlphaBase);

            return iRetVal;
        }
        static public int CheckTable5DInput(double dTempObs, double dAPIObs)
        {
            double dDenObs = 0.0;
            double dPSIGObs = 0.0;
            double dAlphaBase = 0.0;
            int iProductType = ThermoConstants.TC_PROD_LUBE_OIL;
            int iRetVal = ThermoConstants.TC_SUCCESS;

            dDenObs = ConversionDefines.API_TO_DEN(dAPIObs);

            iRetVal = CheckComputeBaseCondInput(iProductType, dDenObs, dTempObs, dPSIGObs, dAlphaBase);

            return iRetVal;
        }
        static public double Table5A(double dTempObs, double dAPIObs)
        {
            double dAlpha60 = 0.0;

            double dAPI60;
            int iProdType = ThermoConstants.TC_PROD_CRUDE_OIL;

            dAPI60 = Table5(dTempObs, dAPIObs, dAlpha60, iProdType);

            return dAPI60;
        }
        static public double Table5B(double dTempObs, double dAPIObs)
        {
            double dAlpha60 = 0.0;

            double dAPI60;
            int iProdType = ThermoConstants.TC_PROD_GENERAL_PRD;

            dAPI60 = Table5(dTempObs, dAPIObs, dAlpha60, iProdType);

            return dAPI60;
        }
        static public double Table5D(double dTempObs, double dAPIObs)
        {
            double dAlpha60 = 0.0;

            double dAPI60;
            int iProdType = ThermoConstants.TC_PROD_LUBE_OIL;

            dAPI60 = Table5(dTempObs, dAPIObs, dAlpha60, iProdType);

            return dAPI60;
        }
        /// <summary>
        /// Returns TC_MISSING_DATA unrounded when the solve fails. Otherwise the 60 °F density is
        /// converted back to API and rounded to the ROUND_DEN_API increment, with exact halves
        /// going to the even multiple.
        /// </summary>
        static public double Table5(double dTempObs, double dAPIObs, double dAlpha60, int iProdType)
        {
            double dDenObs;
            double dDen60 = 0.0;
            double dCtl = 0.0;
            double dCpl = 0.0;
            double dFp = 0.0;
            double dCtpl = 0.0;
            double dAPI60 = 0.0;
            double dPSIGObs = 0.0;

            short shConverge = 0;

            dDenObs = ConversionDefines.API_TO_DEN(dAPIObs);

            if (ComputeBaseCond(iProdType, dDenObs, dTempObs, dPSIGObs, dAlpha60, ref dDen60,
               ref dCtl, ref dCpl, ref dFp, ref dCtpl, ref shConverge) != ThermoConstants.TC_SUCCESS)
            {
                return ThermoConstants.TC_MISSING_DATA;
            }

            dAPI60 = ConversionDefines.DEN60_TO_API(dDen60);

            dAPI60 = Conversion.RoundCh11(Defines.ROUND_DEN_API, dAPI60);

            return dAPI60;
        }


        /// <summary>
        /// Returns TC_SUCCESS or TC_FAILURE. On failure every ref output except pshConverge holds
        /// TC_MISSING_DATA, and pshConverge stays 0. On success pshConverge is 1 when the residual
        /// test passed, and 0 when an unconverged result was accepted next to one of the band edges
        /// tested below.
        /// </summary>
        static public int ComputeBaseCond(int iProdType, double dDenObs, double dTempObs, double dPSIGObs, double dAlpha60,
                                                    ref double pdDen60, ref double pdCtl, ref double pdCpl, ref double pdFp, ref double pdCtpl, ref short pshConverge)
        {
            double dDen60Guess = 0.0;

            double dCtlTmp = 0.0;
            double dDenTestVal = 0.0;
            double dCpl60Tmp = 0.0;
            double dFpTmp = 0.0;
            double dCtplTmp = 0.0;
            double dCtlSwitch = CLOSE_TO_BOUNDARY;

            int iRetVal;

            short shIterCnt = 0;
            short shConvergeTmp = 0;

            // pshConverge is cleared first so that every early return reports no convergence.
            pshConverge = 0;


            // Only a low-pressure code is tolerated: the pressure is reset to zero and the solve
            // continues, while any other code ends with missing outputs. The check's later tests
            // overwrite earlier codes, so the last failing test decides which branch runs.
            iRetVal = CheckComputeBaseCondInput(iProdType, dDenObs, dTempObs, dPSIGObs, dAlpha60);


            switch (iRetVal)
            {
                case ThermoConstants.TC_INPRESSLOLIM:
                    dPSIGObs = 0.0;

                    break;
                case ThermoConstants.TC_SUCCESS:



                    break;
                default:
                    pdDen60 = ThermoConstants.TC_MISSING_DATA;
                    pdCtl = ThermoConstants.TC_MISSING_DATA;
                    pdCpl = ThermoConstants.TC_MISSING_DATA;
                    pdFp = ThermoConstants.TC_MISSING_DATA;
                    pdCtpl = ThermoConstants.TC_MISSING_DATA;

                    return (ThermoConstants.TC_FAILURE);
            }

            // The starting guess is the observed density clamped to the product's base range. An
            // unknown product type fails here.
            if (GetInitialGuessDen60(iProdType, dDenObs, out dDen60Guess) != ThermoConstants.TC_SUCCESS)
            {
                pdDen60 = ThermoConstants.TC_MISSING_DATA;
                pdCtl = ThermoConstants.TC_MISSING_DATA;
                pdCpl = ThermoConstants.TC_MISSING_DATA;
                pdFp = ThermoConstants.TC_MISSING_DATA;
                pdCtpl = ThermoConstants.TC_MISSING_DATA;

                return (ThermoConstants.TC_FAILURE);
            }

            // Each pass evaluates the factors at the current guess, so after the loop dDenTestVal
            // and the Tmp factors belong to the same density. The counter is tested after it is
            // incremented, so at most 16 passes run.
            do
            {
                dDenTestVal = dDen60Guess;

                /* compute table 6 values */
                Table6Calc.ComputeAltCond(iProdType, dDenTestVal, dTempObs, dPSIGObs, ref dAlpha60, ref dCtlTmp,
                         ref dCpl60Tmp, ref dFpTmp, ref dCtplTmp);

                // The pass converges when the density times CTPL reproduces the observed density
                // to within 0.000001.
                if (CheckDen60Results(dDenTestVal, dDenObs, dCtplTmp) == 0)
                {
                    shConvergeTmp = 1;
                }
                else
                {
                    // dAlpha60 was passed by ref to ComputeAltCond, so whatever alpha that call
                    // left is the one this revision uses.
                    dDen60Guess = ReviseDen60Estimate(iProdType, dAlpha60, dTempObs, dCpl60Tmp,
                                            dPSIGObs, dFpTmp, dDenObs, dCtlTmp, dDenTestVal);
                }
                shIterCnt++;
                if (shIterCnt > 15)
                {
                    break;
                }
            } while (shConvergeTmp == 0);

            // Outputs are marked missing before the acceptance tests, so every later failure
            // return leaves them missing.
            pdCtl = ThermoConstants.TC_MISSING_DATA;
            pdCpl = ThermoConstants.TC_MISSING_DATA;
            pdFp = ThermoConstants.TC_MISSING_DATA;
            pdCtpl = ThermoConstants.TC_MISSING_DATA;
            pdDen60 = ThermoConstants.TC_MISSING_DATA;


            // An unconverged result is still accepted when the last tested density lies within
            // CLOSE_TO_BOUNDARY (0.1) of 838.3127, 787.5195 or 770.3520, the general-product band
            // edges in ReviseDen60Estimate; this test is applied for every product type. The empty
            // branch falls through to the range check. For example, 787.45 is 0.0695 away and
            // passes, while 787.3 is 0.2195 away and fails.
            if (shConvergeTmp == 0)
            {
                dCtlSwitch = CLOSE_TO_BOUNDARY;

                if ((Math.Abs(dDenTestVal - 838.3127) < dCtlSwitch) ||
                    (Math.Abs(dDenTestVal - 787.5195) < dCtlSwitch) ||
                    (Math.Abs(dDenTestVal - 770.3520) < dCtlSwitch))
                {
                }
                else
                {
                    return (ThermoConstants.TC_FAILURE);
                }
            }

            // The final estimate must lie within the base density range for its product. Special
            // applications have no density limit.
            switch (iProdType)
            {
                case ThermoConstants.TC_PROD_CRUDE_OIL:
                case ThermoConstants.TC_PROD_GENERAL_PRD:
                    if (dDenTestVal < ThermoConstants.TC_MIN_BASE_DEN)
                    {
                        return (ThermoConstants.TC_FAILURE);
                    }
                    else if (dDenTestVal > ThermoConstants.TC_MAX_BASE_DEN)
                    {
                        return (ThermoConstants.TC_FAILURE);
                    }
                    break;
                case ThermoConstants.TC_PROD_LUBE_OIL:
                    if (dDenTestVal < ThermoConstants.TC_MIN_BASE_DEN_LUBE_OIL)
                    {
                        return (ThermoConstants.TC_FAILURE);
                    }
                    else if (dDenTestVal > ThermoConstants.TC_MAX_BASE_DEN)
                    {
                        return (ThermoConstants.TC_FAILURE);
                    }
                    break;
                case ThermoConstants.TC_PROD_SPECIAL_APPS:
                    break;
                default:
                    return (ThermoConstants.TC_FAILURE);
            }

            // Results are published only after every test passes. They come from the last tested
            // density and its factors, not from the guess revised on the final pass.
            pdCtpl = dCtplTmp;
            pdCtl = dCtlTmp;
            pdCpl = dCpl60Tmp;
            pdFp = dFpTmp;
            pdDen60 = dDenTestVal;
            pshConverge = shConvergeTmp;

            return (ThermoConstants.TC_SUCCESS);
        }
        /// <summary>
        /// Tests run in the order temperature, pressure, density, alpha, and each failure
        /// overwrites iRetVal, so only the last failing test's code is returned. For the three
        /// density-limited types, the min and max arrays are indexed by product type. Special
        /// applications are limited on per-°F alpha only; for example, 0.000414 / 1.8 = 0.00023.
        /// </summary>
        static private int CheckComputeBaseCondInput(int iProdType, double dDenObs, double dTempObs, double dPSIGObs,
                                             double dAlpha60)
        {
            int iRetVal = ThermoConstants.TC_SUCCESS;

            double[] dMinDenObs = { 470.5, 470.4, 714.3 };
            double[] dMaxDenObs = { 1201.8, 1209.5, 1208.3 };

            // These are the same -58 to 302 temperature limits that the Table 23 and Table 24
            // checks use.
            if (dTempObs < -58.0)
            {
                iRetVal = ThermoConstants.TC_INTEMPLOLIM;
            }
            else if (dTempObs > 302.0)
            {
                iRetVal = ThermoConstants.TC_INTEMPHILIM;
            }

            if (dPSIGObs < ThermoConstants.TC_MIN_PSI)
            {
                iRetVal = ThermoConstants.TC_INPRESSLOLIM;
            }
            else if (dPSIGObs > ThermoConstants.TC_MAX_PSI)
            {
                iRetVal = ThermoConstants.TC_INPRESSHILIM;
            }

            if (iProdType != ThermoConstants.TC_PROD_SPECIAL_APPS)
            {
                if (dDenObs < dMinDenObs[iProdType])
                {
                    iRetVal = ThermoConstants.TC_INPRODDENLOLIM;
                }
                else if (dDenObs > dMaxDenObs[iProdType])
                {
                    iRetVal = ThermoConstants.TC_INPRODDENHILIM;
                }
            }

            if (iProdType == ThermoConstants.TC_PROD_SPECIAL_APPS)
            {
                if (dAlpha60 < 0.00023)
                {
                    iRetVal = ThermoConstants.TC_INALPHALOLIM;
                }
                else if (dAlpha60 > 0.00093)
                {
                    iRetVal = ThermoConstants.TC_INALPHAHILIM;
                }
            }


            return (iRetVal);
        }
        /// <summary>
        /// Returns TC_SUCCESS with the observed density clamped into the product's base range:
        /// crude oil and general products share one range, and lube oil uses its own lower bound.
        /// Special applications take the density as given. An unknown product type gets a guess of
        /// 0 and TC_FAILURE.
        /// </summary>
        static private int GetInitialGuessDen60(int iProdType, double dDenObs, out double dDen60Guess)
        {
            int iRetVal = ThermoConstants.TC_SUCCESS;

            switch (iProdType)
            {
                case ThermoConstants.TC_PROD_CRUDE_OIL:
                case ThermoConstants.TC_PROD_GENERAL_PRD:
                    if (dDenObs < ThermoConstants.TC_MIN_BASE_DEN)
                    {
                        dDen60Guess = ThermoConstants.TC_MIN_BASE_DEN;
                    }
                    else if (dDenObs > ThermoConstants.TC_MAX_BASE_DEN)
                    {
                        dDen60Guess = ThermoConstants.TC_MAX_BASE_DEN;
                    }
                    else
                    {
                        dDen60Guess = dDenObs;
                    }
                    break;
                case ThermoConstants.TC_PROD_LUBE_OIL:
                    if (dDenObs < ThermoConstants.TC_MIN_BASE_DEN_LUBE_OIL)
                    {
                        dDen60Guess = ThermoConstants.TC_MIN_BASE_DEN_LUBE_OIL;
                    }
                    else if (dDenObs > ThermoConstants.TC_MAX_BASE_DEN)
                    {
                        dDen60Guess = ThermoConstants.TC_MAX_BASE_DEN;
                    }
                    else
                    {
                        dDen60Guess = dDenObs;
                    }
                    break;
                case ThermoConstants.TC_PROD_SPECIAL_APPS:
                    dDen60Guess = dDenObs;
                    break;
                default:
                    dDen60Guess = 0.0;
                    iRetVal = ThermoConstants.TC_FAILURE;
                    break;
            }

            return iRetVal;
        }
        /// <summary>
        /// Returns 0 when |dDenObs - dDen60·dCtpl| is below 0.000001, and 1 otherwise. For example,
        /// 800 × 0.99 = 792, so an observed 792.0000005 differs by 0.0000005 and returns 0.
        /// </summary>
        static private int CheckDen60Results(double dDen60, double dDenObs, double dCtpl)
        {
            double dResult = 0.0;
            int iRetVal = 1;

            dResult = dDenObs - (dDen60 * dCtpl);

            if (dResult < 0.0)
            {
                dResult *= -1.0;
            }

            if (dResult < 0.000001)
            {
                iRetVal = 0;
            }
            else
            {
                iRetVal = 1;
            }

            return iRetVal;
        }
        /// <summary>
        /// Moves the last guess by the residual dT3 = dDenObs/(dCtl·dCpl) - guess, divided by 1 +
        /// dT1 + dT2. dT1 depends on alpha and the temperature offset from 60, and dT2 depends on
        /// pressure. At zero pressure dT2 is 0, and for special applications dM is 0 so dT1 is 0.
        /// That makes the new guess exactly dDenObs/(dCtl·dCpl).
        /// </summary>
        static private double  ReviseDen60Estimate(int iProdType, double dAlpha60, double dTempObs, double dCpl, double dPo,
                                          double dFp, double dDenObs, double dCtl, double dDen60LstGuess)
        {
            double dDen60 = 0.0;
            double dM = 0.0;
            double dT1 = 0.0;
            double dT2 = 0.0;
            double dT3 = 0.0;
            double dDenFactor = 0.0;
            double dDenChange = 0.0;
            double dTemp60Diff = 0.0;

            switch (iProdType)
            {
                case ThermoConstants.TC_PROD_CRUDE_OIL:
                    dM = 2;
                    break;
                // General products pick the multiplier from the band the last guess falls in. A
                // guess of 800 is at or above 787.5195 and below 838.3127, so dM is 2.0. Below
                // TC_MIN_BASE_DEN, dM stays 0.
                case ThermoConstants.TC_PROD_GENERAL_PRD:

                    if (dDen60LstGuess >= 838.3127)
                    {
                        dM = 1.3;
                    }
                    else if (dDen60LstGuess >= 787.5195)
                    {
                        dM = 2.0;
                    }
                    else if (dDen60LstGuess >= 770.3520)
                    {
                        dM = 8.5;
                    }
                    else if (dDen60LstGuess >= ThermoConstants.TC_MIN_BASE_DEN)
                    {
                        dM = 1.5;
                    }
                    break;
                case ThermoConstants.TC_PROD_LUBE_OIL:
                    dM = 1;
                    break;
                case ThermoConstants.TC_PROD_SPECIAL_APPS:
                    dM = 0;
                    break;
                default:
                    return 1;
            }

            // At 60 °F the offset is 0, so dT1 vanishes for every product type.
            dTemp60Diff = dTempObs - 60.0;

            dT1 = dM * dAlpha60 * dTemp60Diff * (1.0 + 1.6 * dAlpha60 * dTemp60Diff);
            // dT2 scales with dPo, so at zero gauge pressure it is 0 whatever the other factors
            // are.
            dT2 = -2.0 * dCpl * dPo * dFp * (7.9392 + 0.02326 * dTempObs) / (dDen60LstGuess * dDen60LstGuess);
            dT3 = (dDenObs / (dCtl * dCpl)) - dDen60LstGuess;

            dDenFactor = 1.0 + dT1 + dT2;
            dDenChange = dT3 / dDenFactor;
            dDen60 = dDen60LstGuess + dDenChange;

            // The new estimate is clamped to the same product range as the initial guess, so the
            // iteration stays inside it; special applications are not clamped.
            switch (iProdType)
            {
                case ThermoConstants.TC_PROD_CRUDE_OIL:
                case ThermoConstants.TC_PROD_GENERAL_PRD:
                    if (dDen60 < ThermoConstants.TC_MIN_BASE_DEN)
                    {
                        dDen60 = ThermoConstants.TC_MIN_BASE_DEN;
                    }
                    else if (dDen60 > ThermoConstants.TC_MAX_BASE_DEN)
                    {
                        dDen60 = ThermoConstants.TC_MAX_BASE_DEN;
                    }
                    break;
                case ThermoConstants.TC_PROD_LUBE_OIL:
                    if (dDen60 < ThermoConstants.TC_MIN_BASE_DEN_LUBE_OIL)
                    {
                        dDen60 = ThermoConstants.TC_MIN_BASE_DEN_LUBE_OIL;
                    }
                    else if (dDen60 > ThermoConstants.TC_MAX_BASE_DEN)
                    {
                        dDen60 = ThermoConstants.TC_MAX_BASE_DEN;
                    }
                    break;
                case ThermoConstants.TC_PROD_SPECIAL_APPS:
                    break;
                default:
                    return (ThermoConstants.TC_MISSING_DATA);
            }
            return dDen60;
        }
        /// <summary>
        /// Tolerance for accepting an unconverged solve near a general-product band edge. It is a
        /// mutable static shared by every call to ComputeBaseCond.
        /// </summary>
        private static double CLOSE_TO_BOUNDARY = 0.1;
    }
}
