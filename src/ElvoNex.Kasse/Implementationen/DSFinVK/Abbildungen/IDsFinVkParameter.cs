/*
 * Settable parameter set for a DSFinV-K export: server parameters, mandant, KeyFili and Filiale,
 * kasse, date range, target path, decimal separator and a KeyKast bound.
 */
using GlobaleDefinitionen;
using System;

namespace ElvoNex.Kasse.Abbildungen
{
    public interface IDsFinVkParameter
    {
        ServerParameter ServerParameter { get; set; }
        
        byte Mandant { get; set; }

        int KeyFili { get; set; }

        decimal Filiale { get; set; }
        
        byte Kasse { get; set; }
        
        DateTime DatumVon { get; set; }
        
        DateTime DatumBis { get; set; }
        
        string Pfad { get; set; }
        
        string DezimalTrennzeichen { get; set; }
        
        /// <summary>
        /// The name marks this as a greater-or-equal bound on KeyKast.
        /// </summary>
        int GroesserGleichKeyKast { get; set; }
    }
}
