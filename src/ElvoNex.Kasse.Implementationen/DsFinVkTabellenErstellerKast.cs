/*
 * Creates a per-export work table with one client's cash closings (kajs rows) for a period, and
 * drops it again. ErstelleUndFuelleTemporaereTabelle builds the filter, picks a fresh name and
 * runs SELECT INTO. LoescheTabelle drops that table. Tabellenname is the only state shared between
 * the two, so the drop must go through the instance that created the table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse.Implementationen
{
    /// <summary>
    /// Legt die Tabelle der Kassenabschlüsse (kajs) des Exportzeitraums an, mit der jede Abfrage des DSFinV-K-Exports
    /// als dbo.{0} verbunden wird, und löscht sie wieder. Der Name ist je Export neu.
    /// </summary>
    public class DsFinVkTabellenErstellerKast : IDsFinVkTabellenErstellerKast
    {
        /// <summary>
        /// {0} is the generated table name and {1} the optional branch and register conditions.
        /// DatumVon is inclusive and DatumBis exclusive, so a closing stamped exactly at DatumBis
        /// belongs to the next period.
        /// </summary>
        private const string _SqlErstelleTabelle = @"
SELECT kajs_mandant, kajs_key_fili, kajs_kasse, kajs_key_kast, kajs_kasse_id, kajs_erstellung
  INTO dbo.{0}
  FROM dbo.kajs WITH (NOLOCK)
 WHERE kajs_mandant = @Mandant
   AND kajs_erstellung >= @DatumVon
   AND kajs_erstellung < @DatumBis
   AND kajs_key_kast >= @GroesserGleichKeyKast{1}";

        private const string _SqlLoescheTabelle = "DROP TABLE dbo.{0}";

        /// <summary>
        /// Runs without a given database access until Initialisiere replaces it.
        /// </summary>
        private IAbfragenAusfuehrer _Abfragen = new AbfragenAusfuehrer();

        public string Tabellenname { get; private set; }

        public void Initialisiere(IDbZugriff dbZugriff)
        {
            _Abfragen = new AbfragenAusfuehrer(dbZugriff);
        }

        public void ErstelleUndFuelleTemporaereTabelle(IDsFinVkParameter exportParameter)
        {
            var parameter = new List<IDataParameter>
            {
                _Abfragen.ErzeugeParameter("@Mandant", exportParameter.Mandant),
                _Abfragen.ErzeugeParameter("@DatumVon", exportParameter.DatumVon),
                _Abfragen.ErzeugeParameter("@DatumBis", exportParameter.DatumBis),
                _Abfragen.ErzeugeParameter("@GroesserGleichKeyKast", exportParameter.GroesserGleichKeyKast)
            };
            var bedingung = string.Empty;

            // Zero or less means no branch filter. Only fixed text naming the parameter is
            // appended; the value travels as a parameter.
            if (exportParameter.KeyFili > 0)
            {
                bedingung += " AND kajs_key_fili = @KeyFili";
                parameter.Add(_Abfragen.ErzeugeParameter("@KeyFili", exportParameter.KeyFili));
            }

            if (exportParameter.Kasse > 0)
            {
                bedingung += " AND kajs_kasse = @Kasse";
                parameter.Add(_Abfragen.ErzeugeParameter("@Kasse", exportParameter.Kasse));
            }

            // Format N gives 32 hex digits without hyphens, so the name is a valid identifier and
            // differs on every call. A second call replaces the first table's name.
            Tabellenname = "DsFinVkKast" + Guid.NewGuid().ToString("N");
            _Abfragen.FuehreStatementAus(exportParameter.ServerParameter,
                string.Format(_SqlErstelleTabelle, Tabellenname, bedingung), parameter.ToArray());
        }

        public void LoescheTabelle(ServerParameter serverParameter)
        {
            if (Tabellenname == null)
            {
                return;
            }

            _Abfragen.FuehreStatementAus(serverParameter, string.Format(_SqlLoescheTabelle, Tabellenname),
                new IDataParameter[0]);
            // Cleared after the drop, so a second call returns at the null check instead of
            // dropping again.
            Tabellenname = null;
        }
    }
}
