/*
 * Exercises the petroleum table functions for letters A, B, C and D. Most facts check that a
 * conversion at the base temperature returns its input or a factor of one, that a base-value table
 * followed by its correction-factor table gives back the observed value, and that input checks
 * return the expected status. Other facts drive the pressure solvers directly and confirm that bad
 * or unsolvable input yields -999 or an invalid-output marker.
 */
using ThermoTabCalc.Header;
using ThermoTabCalc.Source;
using Xunit;

namespace ThermoTabCalc.Tests
{
    public class TableTests
    {
        [Fact]
        public void Table5GivesApiAt60AndUndoesTable6()
        {
            // At 60 °F observed and base conditions coincide, so tables 5A, 5B and 5D return the
            // observed API unchanged.
            Assert.Equal(30.0, Table5Calc.Table5A(60.0, 30.0), 9);
            Assert.Equal(30.0, Table5Calc.Table5B(60.0, 30.0), 9);
            Assert.Equal(30.0, Table5Calc.Table5D(60.0, 30.0), 9);

            // Observed density = density at 60 °F times the table 6 factor, within the 0.1 API
            // rounding. The general products APIs fall in each of the four density bands.
            double dAPI60 = Table5Calc.Table5A(100.0, 30.0);
            // API goes through API_TO_DEN before multiplying, because the table 6 factor scales
            // density, not API gravity.
            Assert.Equal(ConversionDefines.API_TO_DEN(30.0),
                ConversionDefines.API_TO_DEN(dAPI60) * Table6Calc.Table6A(100.0, dAPI60), 0.5);
            foreach (double dAPIObs in new[] { 70.0, 50.0, 43.0, 25.0 })
            {
                dAPI60 = Table5Calc.Table5B(120.0, dAPIObs);
                Assert.Equal(ConversionDefines.API_TO_DEN(dAPIObs),
                    ConversionDefines.API_TO_DEN(dAPI60) * Table6Calc.Table6B(120.0, dAPI60), 0.5);
            }
            dAPI60 = Table5Calc.Table5D(0.0, 20.0);
            Assert.Equal(ConversionDefines.API_TO_DEN(20.0),
                ConversionDefines.API_TO_DEN(dAPI60) * Table6Calc.Table6D(0.0, dAPI60), 0.5);

            Assert.Equal(ThermoConstants.TC_SUCCESS, Table5Calc.CheckTable5AInput(100.0, 30.0));
            // -60 °F lies under the -50 °C (-58 °F) limit in ThermoConstants.
            Assert.Equal(ThermoConstants.TC_INTEMPLOLIM, Table5Calc.CheckTable5BInput(-60.0, 30.0));
            // 70 API is about 701 kg/m3, under the 800.9 kg/m3 floor for lubricating oils.
            Assert.Equal(ThermoConstants.TC_INPRODDENLOLIM, Table5Calc.CheckTable5DInput(60.0, 70.0));
        }

        [Fact]
        public void Table6GivesOneAtBaseAndLessAbove()
        {
            // Table 6 factors are exactly one at 60 °F; for 6C the second argument is an expansion
            // coefficient, not an API gravity.
            Assert.Equal(1.0, Table6Calc.Table6A(60.0, 30.0), 9);
            Assert.Equal(1.0, Table6Calc.Table6B(60.0, 30.0), 9);
            Assert.Equal(1.0, Table6Calc.Table6C(60.0, 0.0005), 9);
            Assert.Equal(1.0, Table6Calc.Table6D(60.0, 20.0), 9);
            // Warmer than base the factor drops below one; colder than base (0 °F) it rises above
            // one.
            Assert.True(Table6Calc.Table6A(100.0, 30.0) < 1.0);
            Assert.True(Table6Calc.Table6C(0.0, 0.0005) > 1.0);

            Assert.Equal(Defines.TAB6_INPUT_OK, Table6Calc.CheckTable6AInput(60.0, 30.0));
            Assert.Equal(Defines.TAB6_INPUT_OK, Table6Calc.CheckTable6BInput(60.0, 50.0));
            // 50 API is below the 800.9 kg/m3 floor of table 6D.
            Assert.Equal(Defines.TAB6_INPUT_DEN_LOW, Table6Calc.CheckTable6DInput(60.0, 50.0));
            Assert.Equal(Defines.TAB6_INPUT_ALPHA_HIGH, Table6Calc.CheckTable6CInput(60.0, 0.001));
        }

        [Fact]
        public void Table23GivesRelativeDensityAt60AndUndoesTable24()
        {
            Assert.Equal(0.85, Table23Calc.Table23A(60.0, 0.85), 5);
            Assert.Equal(0.75, Table23Calc.Table23B(60.0, 0.75), 5);
            Assert.Equal(0.90, Table23Calc.Table23D(60.0, 0.90), 5);

            double dRelDen60 = Table23Calc.Table23A(100.0, 0.85);
            // Relative density at 60 °F times the table 24 factor must give back the observed 0.85
            // to six decimals.
            Assert.Equal(0.85, dRelDen60 * Table24Calc.Table24A(100.0, dRelDen60), 6);
            dRelDen60 = Table23Calc.Table23B(150.0, 0.75);
            Assert.Equal(0.75, dRelDen60 * Table24Calc.Table24B(150.0, dRelDen60), 6);
            dRelDen60 = Table23Calc.Table23D(20.0, 0.90);
            Assert.Equal(0.90, dRelDen60 * Table24Calc.Table24D(20.0, dRelDen60), 6);

            Assert.Equal(ThermoConstants.TC_SUCCESS, Table23Calc.CheckTable23AInput(100.0, 0.85));
            // 1.3 times 999.016 is about 1298.7 kg/m3, above the 1163.5 ceiling; 0.7 in the next
            // line is about 699.3, below the 800.9 lubricating-oil floor.
            Assert.Equal(ThermoConstants.TC_INPRODDENHILIM, Table23Calc.CheckTable23BInput(100.0, 1.3));
            Assert.Equal(ThermoConstants.TC_INPRODDENLOLIM, Table23Calc.CheckTable23DInput(100.0, 0.7));
            // A failed solve gives the missing-data value, not a converted density.
            Assert.Equal(ThermoConstants.TC_MISSING_DATA, Table23Calc.Table23A(60.0, 0.3));
        }

        [Fact]
        public void Table24GivesOneAtBase()
        {
            // Factors are checked to five decimals for density input and to nine for the
            // alpha-based 24C.
            Assert.Equal(1.0, Table24Calc.Table24A(60.0, 0.85), 5);
            Assert.Equal(1.0, Table24Calc.Table24B(60.0, 0.75), 5);
            Assert.Equal(1.0, Table24Calc.Table24C(60.0, 0.0005), 9);
            Assert.Equal(1.0, Table24Calc.Table24D(60.0, 0.90), 5);

            // 24C answers through table 6; all letters give the numbering of Defines.
            Assert.Equal(Defines.TAB24_INPUT_OK, Table24Calc.CheckTable24AInput(100.0, 0.85));
            // A relative density of 0.6 is about 599.4 kg/m3, just under the 610.6 floor for
            // general products.
            Assert.Equal(Defines.TAB24_INPUT_DEN_LOW, Table24Calc.CheckTable24BInput(100.0, 0.6));
            Assert.Equal(Defines.TAB6_INPUT_ALPHA_LOW, Table24Calc.CheckTable24CInput(100.0, 0.0001));
            // -100 °F is about -73.3 °C and 400 °F about 204.4 °C, both outside the -50 to 150 °C
            // range.
            Assert.Equal(Defines.TAB24_INPUT_TEMP_LOW, Table24Calc.CheckTable24DInput(-100.0, 0.9));
            Assert.Equal(Defines.TAB24_INPUT_TEMP_HIGH, Table24Calc.CheckTable24CInput(400.0, 0.0005));
        }

        [Fact]
        public void Table53GivesDensityAt15AndUndoesTable54()
        {
            // Table 53 has a 15 °C base, so at 15 °C the A, B and D densities come back unchanged;
            // 53C takes an alpha and returns 999.0.
            Assert.Equal(850.0, Table53Calc.Table53A(15.0, 850.0), 9);
            Assert.Equal(750.0, Table53Calc.Table53B(15.0, 750.0), 9);
            Assert.Equal(999.0, Table53Calc.Table53C(15.0, 0.0009), 9);
            Assert.Equal(900.0, Table53Calc.Table53D(15.0, 900.0), 9);

            double dDenBase = Table53Calc.Table53A(40.0, 850.0);
            // Observed density is rebuilt from base density times the table 54 factor within 0.1
            // kg/m3, for warm and cold (-10 °C) cases alike.
            Assert.Equal(850.0, dDenBase * Table54Calc.Table54A(40.0, dDenBase), 0.1);
            dDenBase = Table53Calc.Table53B(-10.0, 750.0);
            Assert.Equal(750.0, dDenBase * Table54Calc.Table54B(-10.0, dDenBase), 0.1);
            dDenBase = Table53Calc.Table53C(60.0, 0.0009);
            // Table 54C takes the same alpha rather than the base density, and the product is held
            // to 999.016 within 0.1.
            Assert.Equal(999.016, dDenBase * Table54Calc.Table54C(60.0, 0.0009), 0.1);
            dDenBase = Table53Calc.Table53D(90.0, 900.0);
            Assert.Equal(900.0, dDenBase * Table54Calc.Table54D(90.0, dDenBase), 0.1);

            Assert.Equal(ThermoConstants.TC_SUCCESS, Table53Calc.CheckTable53AInput(40.0, 850.0));
            // 1300 exceeds 1163.5, 0.002 is above the alpha range, and 700 is under the 800.9
            // lubricating-oil floor.
            Assert.Equal(ThermoConstants.TC_INPRODDENHILIM, Table53Calc.CheckTable53BInput(40.0, 1300.0));
            Assert.Equal(ThermoConstants.TC_INALPHAHILIM, Table53Calc.CheckTable53CInput(40.0, 0.002));
            Assert.Equal(ThermoConstants.TC_INPRODDENLOLIM, Table53Calc.CheckTable53DInput(40.0, 700.0));

            // A failed solve gives the missing-data value and a failure status.
            Assert.Equal(ThermoConstants.TC_MISSING_DATA, Table53Calc.Table53A(20.0, 400.0));
            Assert.Equal(ThermoConstants.TC_MISSING_DATA, Table59Calc.Table59A(20.0, 400.0));
            double dAlpha = 0, dCtl = 0, dCpl = 0, dFp = 0, dCtpl = 0;
            // Called directly with 400 kg/m3 at 20 °C, a 15 °C base and zero pressure, the metric
            // solver returns TC_FAILURE.
            Assert.Equal(ThermoConstants.TC_FAILURE, Table53Calc.ComputeBaseCondMetric(ThermoConstants.TC_PROD_CRUDE_OIL,
                400.0, 20.0, 15.0, 0.0, ref dAlpha, ref dDenBase, ref dCtl, ref dCpl, ref dFp, ref dCtpl));
            // dDenBase still held the table 53D result from above, so this shows the failed solve
            // overwrites each listed ref output with -999; dAlpha is not asserted.
            Assert.All(new[] { dDenBase, dCtl, dCpl, dFp, dCtpl }, d => Assert.Equal(ThermoConstants.TC_MISSING_DATA, d));
        }

        [Fact]
        public void Table54GivesOneAtBase()
        {
            Assert.Equal(1.0, Table54Calc.Table54A(15.0, 850.0), 9);
            Assert.Equal(1.0, Table54Calc.Table54B(15.0, 750.0), 9);
            Assert.Equal(1.0, Table54Calc.Table54C(15.0, 0.0009), 9);
            Assert.Equal(1.0, Table54Calc.Table54D(15.0, 900.0), 9);
            Assert.True(Table54Calc.Table54A(40.0, 850.0) < 1.0);

            Assert.Equal(ThermoConstants.TC_SUCCESS, Table54Calc.CheckTable54AInput(40.0, 850.0));
            // 600 is under 610.6 for B, 0.0003 under the alpha range for C, and 800 under 800.9
            // for D.
            Assert.Equal(ThermoConstants.TC_INPRODDENLOLIM, Table54Calc.CheckTable54BInput(40.0, 600.0));
            Assert.Equal(ThermoConstants.TC_INALPHALOLIM, Table54Calc.CheckTable54CInput(40.0, 0.0003));
            Assert.Equal(ThermoConstants.TC_INPRODDENLOLIM, Table54Calc.CheckTable54DInput(40.0, 800.0));
            // A base density the solver rejects gives the missing-data value.
            Assert.Equal(ThermoConstants.TC_MISSING_DATA, Table54Calc.Table54A(20.0, 500.0));
        }

        [Fact]
        public void Table59GivesDensityAt20AndUndoesTable60()
        {
            // Table 59 uses a 20 °C base, so at 20 °C densities pass through unchanged.
            Assert.Equal(850.0, Table59Calc.Table59A(20.0, 850.0), 9);
            Assert.Equal(750.0, Table59Calc.Table59B(20.0, 750.0), 9);
            Assert.Equal(900.0, Table59Calc.Table59D(20.0, 900.0), 9);

            double dDenBase = Table59Calc.Table59A(40.0, 850.0);
            Assert.Equal(850.0, dDenBase * Table60Calc.Table60A(40.0, dDenBase), 0.1);
            dDenBase = Table59Calc.Table59B(0.0, 750.0);
            Assert.Equal(750.0, dDenBase * Table60Calc.Table60B(0.0, dDenBase), 0.1);
            dDenBase = Table59Calc.Table59D(90.0, 900.0);
            Assert.Equal(900.0, dDenBase * Table60Calc.Table60D(90.0, dDenBase), 0.1);

            Assert.Equal(ThermoConstants.TC_SUCCESS, Table59Calc.CheckTable59AInput(40.0, 850.0));
            Assert.Equal(ThermoConstants.TC_INTEMPHILIM, Table59Calc.CheckTable59BInput(160.0, 750.0));
            Assert.Equal(ThermoConstants.TC_INPRODDENLOLIM, Table59Calc.CheckTable59DInput(40.0, 700.0));
        }

        [Fact]
        public void Table60GivesOneAtBase()
        {
            // Table 60 factors are one at its 20 °C base, including 60C, which takes an alpha.
            Assert.Equal(1.0, Table60Calc.Table60A(20.0, 850.0), 9);
            Assert.Equal(1.0, Table60Calc.Table60B(20.0, 750.0), 9);
            Assert.Equal(1.0, Table60Calc.Table60C(20.0, 0.0009), 9);
            Assert.Equal(1.0, Table60Calc.Table60D(20.0, 900.0), 9);

            Assert.Equal(ThermoConstants.TC_SUCCESS, Table60Calc.CheckTable60AInput(40.0, 850.0));
            Assert.Equal(ThermoConstants.TC_INPRODDENHILIM, Table60Calc.CheckTable60BInput(40.0, 1161.0));
            Assert.Equal(ThermoConstants.TC_INALPHAHILIM, Table60Calc.CheckTable60CInput(40.0, 0.002));
            Assert.Equal(ThermoConstants.TC_INPRODDENLOLIM, Table60Calc.CheckTable60DInput(40.0, 798.0));
        }

        [Fact]
        public void SolversUnderPressureGiveConsistentFactors()
        {
            double dDen60 = 0, dCtl = 0, dCpl = 0, dFp = 0, dCtpl = 0, dAlpha = 0;
            short shConverge = 0;

            // Crude at 850 kg/m3 observed, 100 °F and 500 psi; the solver must report success and
            // fill every output through ref.
            Assert.Equal(ThermoConstants.TC_SUCCESS, Table5Calc.ComputeBaseCond(ThermoConstants.TC_PROD_CRUDE_OIL,
                850.0, 100.0, 500.0, 0.0, ref dDen60, ref dCtl, ref dCpl, ref dFp, ref dCtpl, ref shConverge));
            // shConverge is 1 after this solve, and density at 60 °F times CTPL gives the observed
            // 850 to six decimals.
            Assert.Equal(1, shConverge);
            Assert.Equal(850.0, dDen60 * dCtpl, 6);
            // CTPL is CTL times CPL, and CPL is 1/(1 − 0.00001·Fp·P) with P in psi, so an Fp of
            // 0.5 at 500 psi would give 1/0.9975 ≈ 1.002506.
            Assert.Equal(dCtl * dCpl, dCtpl, 12);
            Assert.Equal(1.0 / (1.0 - 0.00001 * dFp * 500.0), dCpl, 12);
            // Heating above 60 °F pushes CTL below one while pressure raises CPL above one.
            Assert.True(dCtl < 1.0 && dCpl > 1.0);

            double dCtlAlt = 0, dCplAlt = 0, dFpAlt = 0, dCtplAlt = 0;
            // Going the other way from the solved density at 60 °F must give the same CTPL and Fp
            // to twelve places, so both directions agree.
            Table6Calc.ComputeAltCond(ThermoConstants.TC_PROD_CRUDE_OIL, dDen60, 100.0, 500.0,
                ref dAlpha, ref dCtlAlt, ref dCplAlt, ref dFpAlt, ref dCtplAlt);
            Assert.Equal(dCtpl, dCtplAlt, 12);
            Assert.Equal(dFp, dFpAlt, 12);

            // 3447.3785 kPa is 500 psi. Fp comes back per kPa, so CPL follows from it in kPa.
            double dDenBase = 0, dPressKPA = 3447.3785;
            // Here the observed temperature is 40 °C and the base temperature 15 °C.
            Assert.Equal(ThermoConstants.TC_SUCCESS, Table53Calc.ComputeBaseCondMetric(ThermoConstants.TC_PROD_CRUDE_OIL,
                850.0, 40.0, 15.0, dPressKPA, ref dAlpha, ref dDenBase, ref dCtl, ref dCpl, ref dFp, ref dCtpl));
            Assert.Equal(850.0, dDenBase * dCtpl, 6);
            Assert.Equal(dCtl * dCpl, dCtpl, 12);
            Assert.Equal(1.0 / (1.0 - 0.00001 * dFp * dPressKPA), dCpl, 9);
        }

        [Fact]
        public void ComputeBaseCondRejectsHighPressureAndClampsNegative()
        {
            double dDen60 = 0, dCtl = 0, dCpl = 0, dFp = 0, dCtpl = 0;
            short shConverge = 0;

            // 1600 psi is over the 1500 psi maximum, so the solver fails and sets all five outputs
            // to -999.
            Assert.Equal(ThermoConstants.TC_FAILURE, Table5Calc.ComputeBaseCond(ThermoConstants.TC_PROD_CRUDE_OIL,
                850.0, 100.0, 1600.0, 0.0, ref dDen60, ref dCtl, ref dCpl, ref dFp, ref dCtpl, ref shConverge));
            Assert.All(new[] { dDen60, dCtl, dCpl, dFp, dCtpl }, d => Assert.Equal(ThermoConstants.TC_MISSING_DATA, d));

            // A gauge pressure of -10 psi still succeeds; CPL comes out exactly 1, so CTL alone
            // links density at 60 °F to the observed 850.
            Assert.Equal(ThermoConstants.TC_SUCCESS, Table5Calc.ComputeBaseCond(ThermoConstants.TC_PROD_CRUDE_OIL,
                850.0, 100.0, -10.0, 0.0, ref dDen60, ref dCtl, ref dCpl, ref dFp, ref dCtpl, ref shConverge));
            Assert.Equal(1.0, dCpl);
            Assert.Equal(850.0, dDen60 * dCtl, 6);
        }

        [Fact]
        public void OutOfRangeInputGivesStatusAndInvalidResult()
        {
            // Tables 23 and 24: the temperature code wins over the density code.
            Assert.Equal(ThermoConstants.TC_INTEMPHILIM, Table23Calc.CheckTable23AInput(400.0, 2.0));
            Assert.Equal(ThermoConstants.TC_INTEMPLOLIM, Table24Calc.CheckTable24AInput(-100.0, 0.1));
            // Tables 53, 54, 60 and the base solver's check: density or alpha wins.
            Assert.Equal(ThermoConstants.TC_INPRODDENHILIM, Table53Calc.CheckTable53AInput(200.0, 2000.0));
            // 200 °C is out of range as well, but the alpha code is returned; at the next line -60
            // °C with 500 kg/m3 likewise yields the density code.
            Assert.Equal(ThermoConstants.TC_INALPHALOLIM, Table54Calc.CheckTable54CInput(200.0, 0.0001));
            Assert.Equal(ThermoConstants.TC_INPRODDENLOLIM, Table60Calc.CheckTable60AInput(-60.0, 500.0));
            // -50 API is roughly 1734 kg/m3, over the 1163.5 ceiling, so the density code is
            // returned despite the 400 °F temperature.
            Assert.Equal(ThermoConstants.TC_INPRODDENHILIM, Table5Calc.CheckTable5AInput(400.0, -50.0));

            // 400 °F is beyond 150 °C, so 5A returns -999, the TC_MISSING_DATA value.
            Assert.Equal(-999.0, Table5Calc.Table5A(400.0, 30.0));
            // Both pass the observed density check, but their density at 60 °F is below the base
            // range (610.6 kg/m3 for B, 800.9 kg/m3 for D).
            Assert.Equal(-999.0, Table5Calc.Table5B(60.0, 120.0));
            Assert.Equal(-999.0, Table5Calc.Table5D(60.0, 50.0));
            // Table 6 signals bad input with Defines.INVALID_OUTPUT: here 400 °F is too hot, and
            // at the next line an alpha of 0.0001 is too low.
            Assert.Equal(Defines.INVALID_OUTPUT, Table6Calc.Table6A(400.0, 30.0));
            Assert.Equal(Defines.INVALID_OUTPUT, Table6Calc.Table6C(60.0, 0.0001));
        }
    }
}
