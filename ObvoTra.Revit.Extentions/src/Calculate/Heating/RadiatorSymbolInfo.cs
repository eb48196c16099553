/*
 * Pairs a Revit family symbol with power and length values, and formats all three as one
 * semicolon-separated text keyed by the symbol's element id.
 */
using Autodesk.Revit.DB;

namespace ObvoTra.Revit.Extentions.Calculate.Heating
{
    public class RadiatorSymbolInfo
    {
        public FamilySymbol symbol;
        public double Power ;
        public double Length;
        public RadiatorSymbolInfo(FamilySymbol symbol, double Power, double Length)
        {
            this.symbol = symbol;
            this.Power = Power;
            this.Length = Length;
        }
        public override string ToString()
        {
            // The numbers use the current culture's default formatting, so the decimal separator
            // can vary between machines.
            return "symbolId=" + symbol.Id.ToString() 
                + ";Power=" + Power.ToString() + ";Length=" + Length.ToString();
        }
    }
}
