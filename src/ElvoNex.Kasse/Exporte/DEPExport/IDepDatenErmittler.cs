/*
 * Collects DepData for one mandant, keyFili and kasse. Two methods use an explicit date range, and
 * two serve a quarterly backup that needs only an end date. Each pair has a variant that also
 * loads sales data.
 */
using GlobaleDefinitionen;
using System;

namespace ElvoNex.Kasse
{
    public interface IDepDatenErmittler
    {
        DepDaten ErmittleFuerZeitraum(byte mandant, int keyFili, byte kasse, DateTime datumVon, 
                                      DateTime datumBis);

        DepDaten ErmittleFuerZeitraumMitVerkaufsdaten(byte mandant, int keyFili, byte kasse,
                                                      DateTime datumVon, DateTime datumBis);

        DepDaten ErmittleFuerQuartalssicherung(byte mandant, int keyFili, byte kasse,
                                               DateTime datumBis); 

        DepDaten ErmittleFuerQuartalssicherungMitVerkaufsdaten(byte mandant, int keyFili, byte kasse,
                                                               DateTime datumBis);
    }
}
