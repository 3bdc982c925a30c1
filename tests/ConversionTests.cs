/*
 * Checks the conversion helpers against fixed values: the ITS-90 to IPTS-68 temperature change in
 * both units, rounding on exact ties, and unit-conversion pairs that must undo each other.
 */
using ThermoTabCalc.Header;
using ThermoTabCalc.Source;
using Xunit;

namespace ThermoTabCalc.Tests
{
    public class ConversionTests
    {
        [Fact]
        public void ITS90ToIPTS68InBothUnits()
        {
            // The scale shift is zero at 0 °C and +0.026 at 100 °C; the last two arguments pick
            // input and output units, so 212 °F in with Celsius out gives 100.026.
            Assert.Equal(0.0, Conversion.ITS90ToIPTS68(0.0, Defines.CELSIUS, Defines.CELSIUS), 12);
            Assert.Equal(100.026, Conversion.ITS90ToIPTS68(100.0, Defines.CELSIUS, Defines.CELSIUS), 3);
            Assert.Equal(32.0, Conversion.ITS90ToIPTS68(32.0, Defines.FAHRENHEIT, Defines.FAHRENHEIT), 12);
            Assert.Equal(ConversionDefines.C_TO_F(100.026),
                Conversion.ITS90ToIPTS68(212.0, Defines.FAHRENHEIT, Defines.FAHRENHEIT), 2);
            Assert.Equal(100.026, Conversion.ITS90ToIPTS68(212.0, Defines.FAHRENHEIT, Defines.CELSIUS), 3);
        }

        [Fact]
        public void RoundCh11GoesToEvenOnTies()
        {
            // With first argument 0 the result keeps one decimal and ties go to the even digit:
            // 2.25 gives 2.2 and 2.35 gives 2.4, while 2.26 rounds up.
            Assert.Equal(2.2, Conversion.RoundCh11(0, 2.25), 12);
            Assert.Equal(2.4, Conversion.RoundCh11(0, 2.35), 12);
            Assert.Equal(-2.2, Conversion.RoundCh11(0, -2.25), 12);
            Assert.Equal(2.3, Conversion.RoundCh11(0, 2.26), 12);
            Assert.Equal(-2.3, Conversion.RoundCh11(0, -2.26), 12);
            // ROUND_CORR_CTL keeps five decimals; 0.982715 is a tie on the odd digit 1, so it goes
            // up to 0.98272.
            Assert.Equal(0.98272, Conversion.RoundCh11(Defines.ROUND_CORR_CTL, 0.982715), 12);
        }

        [Fact]
        public void UnitConversionsUndoEachOther()
        {
            Assert.Equal(212.0, ConversionDefines.C_TO_F(100.0), 12);
            Assert.Equal(100.0, ConversionDefines.F_TO_C(212.0), 12);
            Assert.Equal(999.016, ConversionDefines.API_TO_DEN(10.0), 12);
            Assert.Equal(10.0, ConversionDefines.DEN60_TO_API(999.016), 12);
            Assert.Equal(30.0, ConversionDefines.DEN60_TO_API(ConversionDefines.API_TO_DEN(30.0)), 12);
            Assert.Equal(999.016, ConversionDefines.REL_DEN60_TO_DEN60(1.0), 12);
            Assert.Equal(0.85, ConversionDefines.DEN60_TO_REL_DEN60(ConversionDefines.REL_DEN60_TO_DEN60(0.85)), 12);
            // One psi is 6.894757 kPa or 0.06894757 bar; an alpha per °F times 1.8 gives alpha per
            // °C.
            Assert.Equal(1.0, ConversionDefines.KPA_TO_PSIG(6.894757), 12);
            Assert.Equal(1.0, ConversionDefines.BAR_TO_PSIG(0.06894757), 12);
            Assert.Equal(0.0009, ConversionDefines.EXPANSION60_F_TO_C(0.0005), 12);
            Assert.Equal(0.0005, ConversionDefines.EXPANSION60_C_TO_F(0.0009), 12);
        }
    }
}
