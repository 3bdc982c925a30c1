namespace ThermoTabCalc.Header
{
  /// <summary>
  /// These are fixed-factor unit conversions, and none of them checks its input for range or for
  /// zero.
  /// </summary>
  public static class ConversionDefines
  {
    /// <summary>
    /// Converts celsius to fahrenheit
    /// </summary>
    /// <param name="C">temperature in celsius</param>
    /// <returns>temperature in fahrenheit</returns>
    public static double C_TO_F(double C)
    {
      return 1.8 * C + 32;
    }


    /// <summary>
    /// Converts fahrenheit to celsius
    /// </summary>
    /// <param name="F">temperature in fahrenheit</param>
    /// <returns>temperature in celsius</returns>
    public static double F_TO_C(double F)
    {
      return (F - 32) / 1.8;
    }

    /// <summary>
    /// Converts kilo pascals to pounds per square inch
    /// </summary>
    /// <param name="KPA">value in kilo pascals</param>
    /// <returns>value in pounds per square inch</returns>
    public static double KPA_TO_PSIG(double KPA)
    {
      return KPA / 6.894757;
    }


    /// <summary>
    /// Converts bar to pounds per square inch
    /// </summary>
    /// <param name="BAR">value in bar</param>
    /// <returns>value in pounds per square inch</returns>
    public static double BAR_TO_PSIG(double BAR)
    {
      return BAR / 0.06894757;
    }


    /// <summary>
    /// Converts relative density to oil density
    /// </summary>
    /// <param name="REL">Relative density</param>
    /// <returns>Oil density</returns>
    public static double REL_DEN60_TO_DEN60(double REL)
    {
      return REL * 999.016;
    }


    /// <summary>
    /// Converts oil density to relative density
    /// </summary>
    /// <param name="DEN">oil density</param>
    /// <returns>Relative Density</returns>
    public static double DEN60_TO_REL_DEN60(double DEN)
    {
      return DEN / 999.016;
    }


    /// <summary>
    /// Converts API to oil density
    /// </summary>
    /// <param name="API">API</param>
    /// <returns>oil density</returns>
    public static double API_TO_DEN(double API)
    {
      // Here 999.016 is the water density in kg/m3 used as the reference. An input of -131.5 API
      // divides by zero.
      return (141.5 / (API + 131.5)) * 999.016;
    }


    /// <summary>
    /// Converts oil density to API
    /// </summary>
    /// <param name="DEN">oil density</param>
    /// <returns>API</returns>
    public static double DEN60_TO_API(double DEN)
    {
      // A density of zero causes a division by zero. This function is the inverse of API_TO_DEN.
      return ((141.5 * 999.016) / DEN) - 131.5;
    }



    /// <summary>
    /// Converts temperature in fahrenheit to celsius for measure of expansion
    /// </summary>
    /// <param name="F">temperature in fahrenheit</param>
    /// <returns>temperature in celsius</returns>
    public static double EXPANSION60_F_TO_C(double F)
    {
      // This scales an expansion coefficient, not a temperature. A per-degree-F coefficient times
      // 1.8 gives the per-degree-C coefficient.
      return F * 1.8;
    }

    /// <summary>
    /// Converts temperature in celsius to fahrenheit for measure of expansion
    /// </summary>
    /// <param name="C">temperature in celsius</param>
    /// <returns>temperature in fahrenheit</returns>
    public static double EXPANSION60_C_TO_F(double C)
    {
      // This divides by 1.8, the inverse of EXPANSION60_F_TO_C, taking a per-degree-C coefficient
      // back to per-degree-F.
      return C / 1.8;
    }


  }
}
