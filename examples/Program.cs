using System;
using System.Globalization;
using ThermoTabCalc.Header;
using ThermoTabCalc.Source;

// Example: API gravity at 60 °F (table 5A) and the volume correction factor (table 6A) for crude oil.
if (args.Length < 2)
{
    Console.WriteLine("usage: Example <observed temperature °F> <observed API gravity>");
    return;
}

double dTempObs = double.Parse(args[0], CultureInfo.InvariantCulture);
double dAPIObs = double.Parse(args[1], CultureInfo.InvariantCulture);

int iRetVal = Table5Calc.CheckTable5AInput(dTempObs, dAPIObs);
if (iRetVal != ThermoConstants.TC_SUCCESS)
{
    Console.WriteLine($"input status: {iRetVal}");
    return;
}

double dAPI60 = Table5Calc.Table5A(dTempObs, dAPIObs);
Console.WriteLine($"API gravity at 60 °F: {dAPI60.ToString("F1", CultureInfo.InvariantCulture)}");
Console.WriteLine($"volume correction factor: {Table6Calc.Table6A(dTempObs, dAPI60).ToString("F5", CultureInfo.InvariantCulture)}");
