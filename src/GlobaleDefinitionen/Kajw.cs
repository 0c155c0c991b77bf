using System;
using System.Collections.Generic;
using ElvoNex.Kasse;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Abbildung/Tabelle/Model KAJW (Kasse Additional Info Waehrungen)
    /// </summary>
    public class Kajw : AbbildungBasis, IAbbildung
    {
        /// <summary>
        /// The checksum builder is passed in so it can be replaced. ToString depends entirely on
        /// it.
        /// </summary>
        private readonly IKajwPruefsummenErsteller _KajwPruefsummenErsteller;
        private byte _kajw_mandant;
        private Int32 _kajw_key_fili;
        private byte _kajw_kasse;
        private string _kajw_kasse_id;
        private Int32 _kajw_key_kast;
        private string _kajw_waehr;
        private decimal? _kajw_betrag;
        private DateTime _kajw_anlagedatum;
        private string _kajw_pruefsumme;
        private string _kajw_vergleich;
        private Boolean _kajw_abweichung;

        #region #### abstract Basis override ####

        /// <inheritdoc />
        [System.Runtime.Serialization.IgnoreDataMember]
        public override IComparable Kennzeichen
        {
            // All three members return an empty string for every record, so none of them
            // identifies a row. The key lives in _ErmittleID.
            get { return string.Empty; }
        }

        /// <inheritdoc />
        [System.Runtime.Serialization.IgnoreDataMember]
        public override Object Schluessel
        {
            get { return string.Empty; }
        }

        /// <inheritdoc />
        [System.Runtime.Serialization.IgnoreDataMember]
        public override String Bezeichnung
        {
            get { return string.Empty; }
        }

        #endregion
        #region #### Konstrukor ####

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public Kajw()
            :this(new KajwPruefsummenErsteller())
        {
        }

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public Kajw(IKajwPruefsummenErsteller kajwPruefsummenErsteller)
        {
            // The argument is stored as given. ToString calls it, so it must not be null if
            // ToString is to work.
            _KajwPruefsummenErsteller = kajwPruefsummenErsteller;
        }

        #endregion
        #region #### ToString() ####

        /// <summary>
        /// überschreibt den Standard ToString()-Befehl und gibt die Prüfsumme des Datensatzes zurück
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            // This returns the record's checksum, not a readable text. Any string conversion or
            // debugger display of a Kajw shows the checksum, and it changes whenever the fields
            // used by the builder change.
            return _KajwPruefsummenErsteller.ErstellePruefsummeFuer(this);
        }

        #endregion
        #region #### _ErmittleID ####

        /// <inheritdoc />
        protected override Dictionary<string, object> _ErmittleID()
        {
            // The ID is branch, register, session and currency. Amount, date and checksum are not
            // part of it, so two rows in the same currency for one session and register share an
            // ID.
            return ErzeugeID
            (
                nameof(kajw_key_fili), kajw_key_fili,
                nameof(kajw_kasse), kajw_kasse,
                nameof(kajw_key_kast), kajw_key_kast,
                nameof(kajw_waehr), kajw_waehr
            );
        }

        #endregion
        #region #### Mandant ####

        /// <summary>
        /// zum Erzeugen der Uebergabeparameter
        /// </summary>
        public Byte Mandant
        {
            // Mandant is an alias that goes through kajw_mandant's setter, so the change notice is
            // raised under the name kajw_mandant, never Mandant.
            get { return kajw_mandant; }
            set { kajw_mandant = value; }
        }

        /// <summary>
        /// This single validator is shared by all Kajw instances because it is static, so it must
        /// not keep state for one record.
        /// </summary>
        private static readonly IPruefung _Pruefung = new KajwPruefung();

        /// <inheritdoc />
        public String Error
        {
            // An empty column name asks for the message covering the whole record. The indexer
            // below passes a single column name instead.
            get { return ErmittleFehlermeldung(string.Empty, _Pruefung, this); }
        }

        /// <inheritdoc />
        public String this[string columnName]
        {
            // The column name has to match a property name the validator knows, for example
            // nameof(kajw_waehr).
            get { return ErmittleFehlermeldung(columnName, _Pruefung, this); }
        }

        #endregion
        #region #### Properties ####

        /// <summary>
        /// gibt den Filialmandant zurück
        /// </summary>
        public Byte kajw_mandant
        {
            get { return _kajw_mandant; }
            set { CheckPropertyChanged(nameof(kajw_mandant), ref _kajw_mandant, ref value); }
        }

        /// <summary>
        /// gibt den Schlüssel der Filiale zurück (Referential Integrity) KAJW.KEY_FILI = FILIALE.KEY_FILI
        /// </summary>
        public Int32 kajw_key_fili
        {
            get { return _kajw_key_fili; }
            set { CheckPropertyChanged(nameof(kajw_key_fili), ref _kajw_key_fili, ref value); }
        }

        /// <summary>
        /// gibt die Kasse zurück
        /// </summary>
        public Byte kajw_kasse
        {
            get { return _kajw_kasse; }
            set { CheckPropertyChanged(nameof(kajw_kasse), ref _kajw_kasse, ref value); }
        }

        /// <summary>
        /// gibt die Kassen-ID zurück
        /// </summary>
        [StringLaenge(40)]
        public string kajw_kasse_id
        {
            get { return _kajw_kasse_id; }
            set { CheckPropertyChanged(nameof(kajw_kasse_id), ref _kajw_kasse_id, ref value); }
        }

        /// <summary>
        /// gibt den Schlüssel der Kassensitzung zurück (Referential Integrity) KAJW.KEY_KAST = KASSENSITZUNG.KEY_KAST
        /// </summary>
        public Int32 kajw_key_kast
        {
            get { return _kajw_key_kast; }
            set { CheckPropertyChanged(nameof(kajw_key_kast), ref _kajw_key_kast, ref value); }
        }

        /// <summary>
        /// gibt die Währung zurück
        /// </summary>
        [StringLaenge(3)]
        public string kajw_waehr
        {
            get { return _kajw_waehr; }
            set { CheckPropertyChanged(nameof(kajw_waehr), ref _kajw_waehr, ref value); }
        }

        /// <summary>
        /// gibt den Betrag in der Währung zurück
        /// </summary>
        public decimal? kajw_betrag
        {
            // The value is nullable, so null means no amount is set, which is different from an
            // amount of 0.
            get { return _kajw_betrag; }
            set { CheckPropertyChanged(nameof(kajw_betrag), ref _kajw_betrag, ref value); }
        }

        /// <summary>
        /// gibt das Anlagedatum zurück
        /// </summary>
        public DateTime kajw_anlagedatum
        {
            // A default DateTime stays DateTime.MinValue until this is set. Nothing here fills it
            // in automatically.
            get { return _kajw_anlagedatum; }
            set { CheckPropertyChanged(nameof(kajw_anlagedatum), ref _kajw_anlagedatum, ref value); }
        }

        /// <summary>
        /// gibt die Prüfsumme des Datensatzes zurück
        /// </summary>
        [StringLaenge(254)]
        public string kajw_pruefsumme
        {
            get { return _kajw_pruefsumme; }
            set { CheckPropertyChanged(nameof(kajw_pruefsumme), ref _kajw_pruefsumme, ref value); }
        }

        /// <summary>
        /// gibt die Vergleichsprüfsumme des Datensatzes zurück
        /// </summary>
        public string kajw_vergleich
        {
            get { return _kajw_vergleich; }
            set { CheckPropertyChanged(nameof(kajw_vergleich), ref _kajw_vergleich, ref value); }
        }

        /// <summary>
        /// gibt true zurück, wenn eine Abweichung in der DatenbankPrüfsumme und der übergebenen Prüfsumme vorliegt
        /// </summary>
        public bool kajw_abweichung
        {
            get { return _kajw_abweichung; }
            set { CheckPropertyChanged(nameof(kajw_abweichung), ref _kajw_abweichung, ref value); }
        }

        #endregion
    }
}
