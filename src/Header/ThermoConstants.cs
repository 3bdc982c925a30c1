namespace ThermoTabCalc.Header
{
  /// <summary>
  /// Status codes, product types, units and limits shared by the table calculations.
  /// </summary>
  public static class ThermoConstants
  {
    #region Status Codes
    /// <summary>
    /// Enumeration for calculation or input ok
    /// </summary>
    public const int TC_SUCCESS = 0;
    /// <summary>
    /// Enumeration for calculation failed
    /// </summary>
    public const int TC_FAILURE = -1;
    /// <summary>
    /// Enumeration for input temperature low
    /// </summary>
    public const int TC_INTEMPLOLIM = 1;
    /// <summary>
    /// Enumeration for input temperature high
    /// </summary>
    public const int TC_INTEMPHILIM = 2;
    /// <summary>
    /// Enumeration for input pressure low
    /// </summary>
    public const int TC_INPRESSLOLIM = 3;
    /// <summary>
    /// Enumeration for input pressure high
    /// </summary>
    public const int TC_INPRESSHILIM = 4;
    /// <summary>
    /// Enumeration for input product density low
    /// </summary>
    public const int TC_INPRODDENLOLIM = 5;
    /// <summary>
    /// Enumeration for input product density high
    /// </summary>
    public const int TC_INPRODDENHILIM = 6;
    /// <summary>
    /// Enumeration for input alpha low
    /// </summary>
    public const int TC_INALPHALOLIM = 7;
    /// <summary>
    /// Enumeration for input alpha high
    /// </summary>
    public const int TC_INALPHAHILIM = 8;
    #endregion

    #region Product Types
    /// <summary>
    /// Enumeration for crude oil (tables A)
    /// </summary>
    public const int TC_PROD_CRUDE_OIL = 0;
    /// <summary>
    /// Enumeration for general products (tables B)
    /// </summary>
    public const int TC_PROD_GENERAL_PRD = 1;
    /// <summary>
    /// Enumeration for lubricating oils (tables D)
    /// </summary>
    public const int TC_PROD_LUBE_OIL = 2;
    /// <summary>
    /// Enumeration for special applications by alpha (tables C)
    /// </summary>
    public const int TC_PROD_SPECIAL_APPS = 3;
    #endregion

    #region Units and Limits
    /// <summary>
    /// Enumeration for fahrenheit
    /// </summary>
    public const int TC_UNITS_FAHR = 0;
    /// <summary>
    /// Lowest observed temperature in celsius
    /// </summary>
    public const int TC_MIN_TEMP_C = -50;
    /// <summary>
    /// Highest observed temperature in celsius
    /// </summary>
    public const int TC_MAX_TEMP_C = 150;
    /// <summary>
    /// Lowest gauge pressure in psi
    /// </summary>
    public const int TC_MIN_PSI = 0;
    /// <summary>
    /// Highest gauge pressure in psi
    /// </summary>
    public const int TC_MAX_PSI = 1500;
    /// <summary>
    /// Lowest density at 60 °F in kg/m3 for crude oil and general products
    /// </summary>
    public const double TC_MIN_BASE_DEN = 610.6;
    /// <summary>
    /// Highest density at 60 °F in kg/m3
    /// </summary>
    public const double TC_MAX_BASE_DEN = 1163.5;
    /// <summary>
    /// Lowest density at 60 °F in kg/m3 for lubricating oils
    /// </summary>
    public const double TC_MIN_BASE_DEN_LUBE_OIL = 800.9;
    /// <summary>
    /// Value returned for missing or invalid data
    /// </summary>
    public const double TC_MISSING_DATA = -999.0;
    #endregion
  }
}
