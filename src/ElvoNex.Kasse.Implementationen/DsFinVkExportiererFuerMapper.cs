using System;
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using GlobaleDefinitionen;

namespace ElvoNex.Kasse.Implementationen
{
    /// <summary>
    /// Exportiert die DSFinV-K-Dateien eines Mappers, der keinen eigenen Exportierer hat (nach dem Muster von
    /// DsFinVkExportiererUst): der Mapper ermittelt und schreibt die Daten, eine Ausnahme kommt als FehlerObjekt zurück.
    /// </summary>
    public class DsFinVkExportiererFuerMapper<T> : IDsFinVkExportierer where T : class
    {
        private readonly IDatenMapper<T> _Mapper;
        private readonly Func<IDsFinVkParameter, string, FehlerObjekt> _ErmittleUndSchreibeDaten;
        private readonly string _FehlermeldungExportierer;

        /// <param name="mapper">Der Mapper.</param>
        /// <param name="ermittleUndSchreibeDaten">Seine Methode ErmittleUndSchreibeDaten.</param>
        /// <param name="teil">Was exportiert wird, für die Fehlermeldung (z.B. "die Bonpositionen").</param>
        public DsFinVkExportiererFuerMapper(IDatenMapper<T> mapper,
            Func<IDsFinVkParameter, string, FehlerObjekt> ermittleUndSchreibeDaten, string teil)
        {
            _Mapper = mapper;
            _ErmittleUndSchreibeDaten = ermittleUndSchreibeDaten;
            _FehlermeldungExportierer = "DSFinV-K: Fehler beim Erstellen der Exportdateien für " + teil + ".";
        }

        public void Initialisiere(IDbZugriff dbZugriff)
        {
            _Mapper.InitialisiereMapper(dbZugriff);
        }

        public FehlerObjekt Exportiere(IDsFinVkParameter exportParameter, string tabellenname)
        {
            try
            {
                return _ErmittleUndSchreibeDaten(exportParameter, tabellenname);
            }
            catch (Exception ex)
            {
                LogSchreiber.Schreibe(_FehlermeldungExportierer + " " + ex.Message);
                return new FehlerObjekt(ex.Message, _FehlermeldungExportierer);
            }
        }
    }
}
