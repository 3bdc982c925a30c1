namespace ThermoTabCalc.Header
{
  /// <summary>
  /// Many of these constants share values: TAB_6A equals GEN_CRUDE_OIL (0), and TAB_6B equals
  /// GEN_PROD (1). A switch or if statement on product type cannot tell such pairs apart, and two
  /// of them in the same switch would not compile.
  /// </summary>
  public static class Defines
  {
    /// <summary>
    /// Enumeration for invalid calculation
    /// </summary>
    public const double INVALID_OUTPUT = -999;
    /// <summary>
    /// Enumeration for fahrenheit
    /// </summary>
    public const int FAHRENHEIT = 0;
    /// <summary>
    /// Enumeration for celsius
    /// </summary>
    public const int CELSIUS = 1;

    #region Table Error Defines
    /// <summary>
    /// Enumeration for table input ok
    /// </summary>
    public const int TABLE_INPUT_OK = 0;
    /// <summary>
    /// Enumeration for table input temperature low
    /// </summary>
    public const int TABLE_INPUT_TEMP_LOW = 1;
    /// <summary>
    /// Enumeration for table input temperature high
    /// </summary>
    public const int TABLE_INPUT_TEMP_HIGH = 2;
    /// <summary>
    /// Enumeration for table input pressure low
    /// </summary>
    public const int TABLE_INPUT_PRESS_LOW = 3;
    /// <summary>
    /// Enumeration for table input pressure high
    /// </summary>
    public const int TABLE_INPUT_PRESS_HIGH = 4;
    /// <summary>
    /// Enumeration for table input density low
    /// </summary>
    public const int TABLE_INPUT_DEN_LOW = 5;
    /// <summary>
    /// Enumeration for table input density high
    /// </summary>
    public const int TABLE_INPUT_DEN_HIGH = 6;
    /// <summary>
    /// Enumeration for table input alpha low
    /// </summary>
    public const int TABLE_INPUT_ALPHA_LOW = 7;
    /// <summary>
    /// Enumeration for table input alpha high
    /// </summary>
    public const int TABLE_INPUT_ALPHA_HIGH = 8;
    #endregion

    #region Table6 Error Defines
    /// <summary>
    /// Enumeration for table input ok
    /// </summary>
    public const int TAB6_INPUT_OK = 0;
    /// <summary>
    /// Enumeration for table input temperature low
    /// </summary>
    public const int TAB6_INPUT_TEMP_LOW = 1;
    /// <summary>
    /// Enumeration for table input temperature high
    /// </summary>
    public const int TAB6_INPUT_TEMP_HIGH = 2;
    /// <summary>
    /// Enumeration for table input pressure low
    /// </summary>
    public const int TAB6_INPUT_PRESS_LOW = 3;
    /// <summary>
    /// Enumeration for table input pressure high
    /// </summary>
    public const int TAB6_INPUT_PRESS_HIGH = 4;
    /// <summary>
    /// Enumeration for table input density low
    /// </summary>
    public const int TAB6_INPUT_DEN_LOW = 5;
    /// <summary>
    /// Enumeration for table input density high
    /// </summary>
    public const int TAB6_INPUT_DEN_HIGH = 6;
    /// <summary>
    /// Enumeration for table input alpha low
    /// </summary>
    public const int TAB6_INPUT_ALPHA_LOW = 7;
    /// <summary>
    /// Enumeration for table input alpha high
    /// </summary>
    public const int TAB6_INPUT_ALPHA_HIGH = 8;
    #endregion

    #region Table5 Error Defines
    /// <summary>
    /// Enumeration for table input ok
    /// </summary>
    public const int TAB5_INPUT_OK = 0;
    /// <summary>
    /// Enumeration for table input temperature low
    /// </summary>
    public const int TAB5_INPUT_TEMP_LOW = 1;
    /// <summary>
    /// Enumeration for table input temperature high
    /// </summary>
    public const int TAB5_INPUT_TEMP_HIGH = 2;
    /// <summary>
    /// Enumeration for table input pressure low
    /// </summary>
    public const int TAB5_INPUT_PRESS_LOW = 3;
    /// <summary>
    /// Enumeration for table input pressure high
    /// </summary>
    public const int TAB5_INPUT_PRESS_HIGH = 4;
    /// <summary>
    /// Enumeration for table input density low
    /// </summary>
    public const int TAB5_INPUT_DEN_LOW = 5;
    /// <summary>
    /// Enumeration for table input density high
    /// </summary>
    public const int TAB5_INPUT_DEN_HIGH = 6;
    /// <summary>
    /// Enumeration for table input alpha low
    /// </summary>
    public const int TAB5_INPUT_ALPHA_LOW = 7;
    /// <summary>
    /// Enumeration for table input alpha high
    /// </summary>
    public const int TAB5_INPUT_ALPHA_HIGH = 8;
    #endregion

    #region Tables 23 and 24 Defines
    /// <summary>
    /// Enumeration for table input ok
    /// </summary>
    public const int TAB23_INPUT_OK = 0;
    /// <summary>
    /// Enumeration for table input temperature low
    /// </summary>
    public const int TAB23_INPUT_TEMP_LOW = 1;
    /// <summary>
    /// Enumeration for table input temperature high
    /// </summary>
    public const int TAB23_INPUT_TEMP_HIGH = 2;
    /// <summary>
    /// Enumeration for table input density low
    /// </summary>
    public const int TAB23_INPUT_DEN_LOW = 5;
    /// <summary>
    /// Enumeration for table input density high
    /// </summary>
    public const int TAB23_INPUT_DEN_HIGH = 6;

    /// <summary>
    /// Enumeration for table input ok
    /// </summary>
    public const int TAB24_INPUT_OK = 0;
    /// <summary>
    /// Enumeration for table input temperature low
    /// </summary>
    public const int TAB24_INPUT_TEMP_LOW = 1;
    /// <summary>
    /// Enumeration for table input temperature high
    /// </summary>
    public const int TAB24_INPUT_TEMP_HIGH = 2;
    /// <summary>
    /// Enumeration for table input density low
    /// </summary>
    public const int TAB24_INPUT_DEN_LOW = 5;
    /// <summary>
    /// Enumeration for table input density high
    /// </summary>
    public const int TAB24_INPUT_DEN_HIGH = 6;

    #endregion

    #region Enumerations
    /// <summary>
    /// Enumeration for table type
    /// </summary>
    public const int GEN_CRUDE_OIL = 0;
    /// <summary>
    /// Enumeration for table type
    /// </summary>
    public const int GEN_PROD = 1;
    /// <summary>
    /// Enumeration for table type
    /// </summary>
    public const int GEN_LUBE_OIL = 2;
    /// <summary>
    /// Enumeration for table type
    /// </summary>
    public const int SPECIAL_APPS = 3;
    /// <summary>
    /// Enumeration for table type
    /// </summary>
    public const int TAB_6A = 0;
    /// <summary>
    /// Enumeration for table type
    /// </summary>
    public const int TAB_6B = 1;
    /// <summary>
    /// Enumeration for table type
    /// </summary>
    public const int TAB_5A = 0;
    /// <summary>
    /// Enumeration for table type
    /// </summary>
    public const int TAB_5B = 1;
    /// <summary>
    /// Enumeration for densitiy in api
    /// </summary>
    public const int ROUND_DEN_API = 0;
    /// <summary>
    /// Enumeration for density ratio
    /// </summary>
    public const int ROUND_DEN_REL = 1;
    /// <summary>
    /// Enumeration for densitiy in Kgm3
    /// </summary>
    public const int ROUND_DEN_KG_M = 2;
    /// <summary>
    /// Enumeration for fahrenheit
    /// </summary>
    public const int ROUND_TEMP_F = 3;
    /// <summary>
    /// Enumeration for celsius
    /// </summary>
    public const int ROUND_TEMP_C = 4;
    /// <summary>
    /// Enumeration for pressure guage
    /// </summary>
    public const int ROUND_PRESS_PSIG = 5;
    /// <summary>
    /// Enumeration for pressure in kilo pascals
    /// </summary>
    public const int ROUND_PRESS_KPA = 6;
    /// <summary>
    /// Enumeration for pressure in bar
    /// </summary>
    public const int ROUND_PRESS_BAR = 7;
    /// <summary>
    /// Enumeration for expansion fahrenheit
    /// </summary>
    public const int ROUND_EXPAN_F = 8;
    /// <summary>
    /// Enumeration for expansion celsius
    /// </summary>
    public const int ROUND_EXPAN_C = 9;
    /// <summary>
    /// Enumeration for volume correction
    /// </summary>
    public const int ROUND_CORR_CTL = 10;
    /// <summary>
    /// Enumeration for compressibility factor
    /// </summary>
    public const int ROUND_COMP_PSI = 11;
    /// <summary>
    /// Enumeration for compressibility factor
    /// </summary>
    public const int ROUND_COMP_KPA = 12;
    /// <summary>
    /// Enumeration for compressibility factor
    /// </summary>
    public const int ROUND_COMP_BAR = 13;
    /// <summary>
    /// Enumeration for pressure correction
    /// </summary>
    public const int ROUND_CORR_CPL = 14;
    /// <summary>
    /// Enumeration for pressure and temperature correction
    /// </summary>
    public const int ROUND_CORR_CTPL = 15;
    #endregion

  }
}
