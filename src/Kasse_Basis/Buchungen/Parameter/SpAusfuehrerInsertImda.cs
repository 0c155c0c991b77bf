/*
 * Writes one till receipt position as a record through the stored procedure dbo.SWR_Insert_Imda.
 * _ErzeugeParameter fills the procedure's parameters from ServerParameter, from fixed values, and
 * from one text built by _ErzeugeDatenString. That text flattens the whole Kabp into
 * comma-separated "@name=value" pairs that start with "@Object=kabp". Two helpers turn null values
 * into a ".NULL." marker for selected fields. BucherKassenbonPositionen calls this executor
 * through ISpAusfuehrerInsertImda for each position that needs it.
 */
using System.Data;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Kasse;
using System;
namespace ElvoNex.Kasse.Buchungen.Positionen
{
    public class SpAusfuehrerInsertImda :
        SpAusfuehrer<BuchungsparameterKassenbonPosition, Buchungsergebnis>,
        ISpAusfuehrerInsertImda
    {
        /// <summary>
        /// Uses a new AbfragenAusfuehrer. The overload below accepts any IAbfragenAusfuehrer.
        /// </summary>
        public SpAusfuehrerInsertImda()
            : base(new AbfragenAusfuehrer())
        {
        }

        public SpAusfuehrerInsertImda(IAbfragenAusfuehrer ausfuehrer)
            : base(ausfuehrer)
        {
        }

        /// <summary>
        /// Names the stored procedure that this executor calls.
        /// </summary>
        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.SWR_Insert_Imda";
        }

        /// <summary>
        /// ImportNr 0, Importtyp 1 and Status 0 are the same on every call, and Satznr and
        /// bkor_nummer are passed as null. Mandant and editor come from the server parameters.
        /// editdat is the clock time when the parameters are built, not the position's
        /// kabp_editdat.
        /// </summary>
        protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, BuchungsparameterKassenbonPosition parameter)
        {
            return new IDataParameter[]
            {
                _Abfrage.ErzeugeParameter("@imda_mandant", serverParameter.Mandant),
                _Abfrage.ErzeugeParameter("@imda_ImportNr", 0),
                _Abfrage.ErzeugeParameter("@imda_Importtyp", 1),
                _Abfrage.ErzeugeParameter("@imda_Satznr", null),
                _Abfrage.ErzeugeParameter("@imda_Daten", _ErzeugeDatenString(parameter.Position)),
                _Abfrage.ErzeugeParameter("@imda_Status", 0),
                _Abfrage.ErzeugeParameter("@imda_editor", serverParameter.Editor),
                _Abfrage.ErzeugeParameter("@imda_editdat", DateTime.Now),
                _Abfrage.ErzeugeParameter("@imda_bkor_nummer", null)
            };
        }


        private string _ErzeugeDatenString(Kabp pos)
        {
            var baue = new System.Text.StringBuilder();
            // Joins six key fields with dots. For example, kabp_mandant 1, kabp_key_fili 2,
            // kabp_kasse 3, kabp_key_kast 4, kabp_bonnr 100 and kabp_bonpos 5 give
            // "1.2.3.4.100.5".
            baue.Append($"{pos.kabp_mandant}." +
                        $"{pos.kabp_key_fili}." +
                        $"{pos.kabp_kasse}." +
                        $"{pos.kabp_key_kast}." +
                        $"{pos.kabp_bonnr}." +
                        $"{pos.kabp_bonpos}");
            var informationen = new System.Text.StringBuilder();
            // PadRight fills the key with spaces up to 40 characters, so "1.2.3.4.100.5" (13
            // characters) gets 27 trailing spaces, and a longer key is not cut. The "s" format
            // writes kabp_editdat in the sortable yyyy-MM-ddTHH:mm:ss pattern, whatever the
            // culture.
            informationen.Append($"") 
            .Append($"@Object=kabp") 
            .Append($", @kabp_referenz={baue.ToString().PadRight(40)}")
            .Append($", @kabp_status={pos.kabp_status}")
            .Append($", @kabp_mandant={pos.kabp_mandant}")
            .Append($", @kabp_key_fili={pos.kabp_key_fili}")
            .Append($", @kabp_kasse={pos.kabp_kasse}")
            .Append($", @kabp_key_kast={pos.kabp_key_kast}")
            .Append($", @kabp_bonnr={pos.kabp_bonnr}")
            .Append($", @kabp_bonpos={pos.kabp_bonpos}")
            .Append($", @kabp_key_pers={pos.kabp_key_pers}")
            .Append($", @kabp_bezeichnung={pos.kabp_bezeichnung}")
            .Append($", @kabp_posart={pos.kabp_posart}")
            .Append($", @kabp_warengrp={pos.kabp_warengrp}")
            .Append($", @kabp_anr={pos.kabp_anr}")
            .Append($", @kabp_key_agru={pos.kabp_key_agru}")
            .Append($", @kabp_key_aaus={pos.kabp_key_aaus}")
            .Append($", @kabp_pos_ref={pos.kabp_pos_ref}")
            .Append($", @kabp_groesse={pos.kabp_groesse}")
            .Append($", @kabp_menge={pos.kabp_menge}")
            .Append($", @kabp_vk_soll={pos.kabp_vk_soll}")
            .Append($", @kabp_vk_akt={pos.kabp_vk_akt}")
            .Append($", @kabp_rabatt={pos.kabp_rabatt}")
            .Append($", @kabp_mwst={pos.kabp_mwst}")
            .Append($", @kabp_gesamt={pos.kabp_gesamt}")
            .Append($", @kabp_redgru={pos.kabp_redgru}")
            .Append($", @kabp_reklgru={pos.kabp_reklgru}")
            .Append($", @kabp_set={_WandleBoolInString(pos.kabp_set)}")
            .Append($", @kabp_eingabe={pos.kabp_eingabe}")
            .Append($", @kabp_fehler={pos.kabp_fehler}")
            .Append($", @kabp_rabatt_betrag={pos.kabp_rabatt_betrag}")
            .Append($", @kabp_mwst_betrag={pos.kabp_mwst_betrag}")
            .Append($", @kabp_datumbis={pos.kabp_datumbis}")
            .Append($", @kabp_memo1={pos.kabp_memo1}")
            .Append($", @kabp_memo2={pos.kabp_memo2}")
            .Append($", @kabp_editor={pos.kabp_editor}")
            .Append($", @kabp_editdat={pos.kabp_editdat:s}")
            .Append($", @kabp_vkakt_hauswaer={pos.kabp_vkakt_hauswaer}")
            .Append($", @kabp_vksoll_hauswaer={pos.kabp_vksoll_hauswaer}")
            .Append($", @kabp_awal_key_fili={pos.kabp_awal_key_fili}")
            .Append($", @kabp_awal_kasse={pos.kabp_awal_kasse}")
            .Append($", @kabp_awal_key_kast={pos.kabp_awal_key_kast}")
            .Append($", @kabp_awal_bonnr={pos.kabp_awal_bonnr}")
            .Append($", @kabp_awal_bonpos={pos.kabp_awal_bonpos}")
            .Append($", @kabp_agru_prwert={pos.kabp_agru_prwert}")
            .Append($", @kabp_agru_prae={pos.kabp_agru_prae}")
            .Append($", @kabp_vk_ist={pos.kabp_vk_ist}")
            .Append($", @kabp_vkist_hauswaer={pos.kabp_vkist_hauswaer}")
            .Append($", @kabp_rundung={pos.kabp_rundung}")
            .Append($", @kabp_rundung_mwst={pos.kabp_rundung_mwst}")
            .Append($", @kabp_vk_vksoll={pos.kabp_vk_vksoll}")
            .Append($", @kabp_direktbuchung={_WandleBoolInString(pos.kabp_direktbuchung)}")
            .Append($", @kabp_zugabe={pos.kabp_zugabe}")
            .Append($", @kabp_tbst_was={_WandleNullWertInString(pos.kabp_tbst_was)}")
            .Append($", @kabp_tbst_wo={_WandleNullWertInString(pos.kabp_tbst_wo)}")
            .Append($", @kabp_hat_ersatz={_WandleBoolInString(pos.kabp_hat_ersatz)}")
            .Append($", @kabp_retourennummer={_WandleNullWertInString(pos.kabp_retourennummer)}")
            .Append($", @kabp_lagerretoure={_WandleBoolInString(pos.kabp_lagerretoure)}")
            .Append($", @kabp_gwv={_WandleBoolInString(pos.kabp_gwv)}")
            .Append($", @kabp_mwst_typ={pos.kabp_mwst_typ}")
            .Append($", @kabp_basispreis={pos.kabp_basispreis}")
            ;

            // The result is one line with no trailing separator. It starts with "@Object=kabp" and
            // ends with the kabp_basispreis pair.
            return informationen.ToString();
        }

        /// <summary>
        /// Maps null to ".NULL.", true to "1" and false to "0", so a missing flag can be told apart
        /// from false.
        /// </summary>
        private string _WandleBoolInString(bool? wert)
        {
            if (wert == null) return ".NULL.";
            if (wert == true) return "1";
            return "0";
        }

        /// <summary>
        /// Non-null values fall back to ToString, so they use that type's default formatting.
        /// </summary>
        private string _WandleNullWertInString(object wert)
        {
            if (wert == null)
            {
                return ".NULL.";
            }
            return wert.ToString();
        }
    }
}
