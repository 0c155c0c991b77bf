/*
 * Reads rows with a non-NULL kajt_tse_log for an export. HoleAlleFuer checks a table name, puts it
 * into the select text, builds branch and till filters from the export parameters and lets the
 * base class run the query. Each row becomes a DsFinVkExportTseLog carrying branch and till keys,
 * branch number, id and raw log bytes. Saving, deleting and key checks are not supported and
 * throw.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse.Datenzugriff
{
    public class DsFinVkKassenabschlussLogdateiExportiererMapper : DatenMapper<DsFinVkExportTseLog>, IDsFinVkKassenabschlussLogdateiExportiererMapper

    {
        public IList<DsFinVkExportTseLog> HoleAlleFuer(IDsFinVkParameter exportParameter, string tabellenname)
        {
            // Every exception inside, including a rejected table name, is caught and its message
            // added to AktuelleFehlermeldungen, and an empty list is returned. An empty result can
            // therefore mean either no rows or a failure.
            try
            {
                // nur einfache Tabellennamen zulassen
                if (tabellenname == null || !Regex.IsMatch(tabellenname, "^[A-Za-z0-9_]+$"))
                {
                    // The pattern needs at least one letter, digit or underscore and nothing else,
                    // so null, "" and "dbo.kajs" are rejected; the schema comes from the statement
                    // text.
                    throw new ArgumentException("Ungültiger Tabellenname.");
                }

                // Tabellennamen ersetzen
                string statement = string.Format(_SqlSelectAlle, tabellenname);

                // Filterkriterien mitgeben
                IList<Filterkriterium> filterkriterium = this._ErstelleFilterAus(exportParameter);

                // The name replaces {0} in dbo.{0}, so the named table must have the kajs_ columns
                // the joins use. Literal braces added to _SqlSelectAlle would make string.Format
                // fail.
                return this._HoleAlleFuerFilter(exportParameter.ServerParameter, filterkriterium, statement).ToList();                
            }            
            catch (Exception ex)
            {
                AktuelleFehlermeldungen.Add(ex.Message);
            }


            return new List<DsFinVkExportTseLog>();
        }

        #region Methoden, die von der Basisklasse überschrieben werden

        public override DsFinVkExportTseLog ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // fili_fili is read as decimal and converted with Convert.ToInt32, so 12.0 becomes 12.
            // Fractions round to the nearest even integer (12.5 gives 12), and values outside int
            // range throw OverflowException.
            return new DsFinVkExportTseLog
            {
                Keyfili = _ErmittleWert<int>(datensatz, "kajt_key_fili"),
                Filiale = Convert.ToInt32(_ErmittleWert<decimal>(datensatz, "fili_fili")),
                Kasse = _ErmittleWert<byte>(datensatz, "kajt_kasse"),
                Keykast = _ErmittleWert<int>(datensatz, "kajt_key_kast"),
                Id = _ErmittleWert<int>(datensatz, "kajt_id"),
                Log = _ErmittleWert<byte[]>(datensatz, "kajt_tse_log")
            };
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"
SELECT kajt_key_fili, kajt_kasse, kajt_key_kast, fili_fili, kajt_id, kajt_tse_log 
  FROM dbo.{0} WITH (NOLOCK)
  JOIN dbo.kajt WITH (NOLOCK) ON kajt_mandant = kajs_mandant AND kajt_key_fili = kajs_key_fili AND kajt_kasse = kajs_kasse AND kajt_key_kast = kajs_key_kast
  JOIN dbo.fili WITH (NOLOCK) ON fili_mandant = kajs_mandant AND fili_key_fili = kajs_key_fili 
 <<PlatzhalterWhere>>
";
        }

        #endregion

        #region Helferfunktionen

        /// <summary>
        /// Erstellt die Filterliste für den Datenabruf
        /// </summary>
        /// <param name="exportParameter"></param>
        /// <returns></returns>
        private IList<Filterkriterium> _ErstelleFilterAus(IDsFinVkParameter exportParameter)
        {
            var filter = new List<Filterkriterium>();

            // Filiale
            if (exportParameter.KeyFili > 0)
            {
                // A KeyFili or Kasse of 0 or less adds no condition, so all branches or tills are
                // included.
                filter.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Keiner, Operator.Gleich, "kajs_key_fili",
                                                             exportParameter.KeyFili));
            }
            
            // Kasse
            if (exportParameter.Kasse > 0)
            {
                filter.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Keiner, Operator.Gleich, "kajs_kasse",
                                                             exportParameter.Kasse));
            }

            // nur Einträge mit TSE-Log (Einträge mit 'NULL'-Wert im Log können ignoriert werden)
            filter.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Keiner, Operator.IstNichtNull, "kajt_tse_log", null));

            return filter;
        }

        #endregion

        #region Nicht unterstützte Methoden

        protected override void _PruefeSchluesselFelder(DsFinVkExportTseLog element)
        {
            // This override and the two below it throw, so any save or delete path that reaches
            // them fails.
            throw new NotSupportedException();
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(DsFinVkExportTseLog element)
        {
            throw new NotSupportedException();
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(DsFinVkExportTseLog element)
        {
            throw new NotSupportedException();
        }

        #endregion


    }
}
