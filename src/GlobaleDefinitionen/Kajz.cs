using System;
using System.Collections.Generic;
using ElvoNex.Kasse;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Abbildung/Tabelle/Model KAJZ (Kasse Additional Info Zahlungsweisen)
    /// </summary>
    public class Kajz : AbbildungBasis, IAbbildung
    {
        /// <summary>
        /// The checksum builder is passed in, and ToString relies on it completely.
        /// </summary>
        private readonly IKajzPruefsummenErsteller _KajzPruefsummenErsteller;
        private byte _kajz_mandant;
        private Int32 _kajz_key_fili;
        private byte _kajz_kasse;
        private string _kajz_kasse_id;
        private Int32 _kajz_key_kast;
        private string _kajz_zahlart_typ;
        private string _kajz_zahlart_name;
        private decimal? _kajz_zahlart_betrag;
        private DateTime _kajz_anlagedatum;
        private string _kajz_pruefsumme;
        private string _kajz_vergleich;
        private Boolean _kajz_abweichung;

        #region #### abstract Basis override ####

        /// <inheritdoc />
        [System.Runtime.Serialization.IgnoreDataMember]
        public override IComparable Kennzeichen
        {
            // All three members return an empty string for every record, so they never separate
            // rows. The key comes from _ErmittleID.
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
        public Kajz()
            :this(new KajzPruefsummenErsteller())
        {
        }

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public Kajz(IKajzPruefsummenErsteller kajzPruefsummenErsteller)
        {
            // The builder is stored unchecked. It must be non-null for ToString to work.
            _KajzPruefsummenErsteller = kajzPruefsummenErsteller;
        }

        #endregion
        #region #### ToString() ####

        /// <summary>
        /// überschreibt den Standard ToString()-Befehl und gibt die Prüfsumme des Datensatzes zurück
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            // This returns the checksum rather than a description. String conversion and debugger
            // output therefore show the checksum, and it changes when the fields used by the
            // builder change.
            return _KajzPruefsummenErsteller.ErstellePruefsummeFuer(this);
        }

        #endregion
        #region #### _ErmittleID ####

        /// <inheritdoc />
        protected override Dictionary<string, object> _ErmittleID()
        {
            // The ID is branch, register, session and payment type only. kajz_zahlart_name is not
            // part of it, so two payment methods of the same type but with different names in one
            // session share an ID.
            return ErzeugeID
            (
                nameof(kajz_key_fili), kajz_key_fili,
                nameof(kajz_kasse), kajz_kasse,
                nameof(kajz_key_kast), kajz_key_kast,
                nameof(kajz_zahlart_typ), kajz_zahlart_typ
            );
        }

        #endregion
        #region #### Mandant ####

        /// <summary>
        /// zum Erzeugen der Uebergabeparameter
        /// </summary>
        public Byte Mandant
        {
            // Mandant only forwards to kajz_mandant, so any change notice carries the name
            // kajz_mandant.
            get { return kajz_mandant; }
            set { kajz_mandant = value; }
        }

        /// <summary>
        /// This validator is static and shared by every Kajz, so it must not hold state for one
        /// record.
        /// </summary>
        private static readonly IPruefung _Pruefung = new KajzPruefung();

        /// <inheritdoc />
        public String Error
        {
            // The empty column name requests the record-level message. The indexer below narrows
            // the check to one column.
            get { return ErmittleFehlermeldung(string.Empty, _Pruefung, this); }
        }

        /// <inheritdoc />
        public String this[string columnName]
        {
            // The column name must match a property name the validator knows, for example
            // nameof(kajz_zahlart_typ).
            get { return ErmittleFehlermeldung(columnName, _Pruefung, this); }
        }

        #endregion
        #region #### Properties ####

        /// <summary>
        /// gibt den Filialmandant zurück
        /// </summary>
        public Byte kajz_mandant
        {
            get { return _kajz_mandant; }
            set { CheckPropertyChanged(nameof(kajz_mandant), ref _kajz_mandant, ref value); }
        }

        /// <summary>
        /// gibt den Schlüssel der Filiale zurück (Referential Integrity) KAJZ.KEY_FILI = FILIALE.KEY_FILI
        /// </summary>
        public Int32 kajz_key_fili
        {
            get { return _kajz_key_fili; }
            set { CheckPropertyChanged(nameof(kajz_key_fili), ref _kajz_key_fili, ref value); }
        }

        /// <summary>
        /// gibt die Kasse zurück
        /// </summary>
        public Byte kajz_kasse
        {
            get { return _kajz_kasse; }
            set { CheckPropertyChanged(nameof(kajz_kasse), ref _kajz_kasse, ref value); }
        }

        /// <summary>
        /// gibt die Kassen-ID zurück
        /// </summary>
        [StringLaenge(40)]
        public string kajz_kasse_id
        {
            get { return _kajz_kasse_id; }
            set { CheckPropertyChanged(nameof(kajz_kasse_id), ref _kajz_kasse_id, ref value); }
        }

        /// <summary>
        /// gibt den Schlüssel der Kassensitzung zurück (Referential Integrity) KASSENSITZUNG.KEY_KAST = KAJZ.KEY_KAST
        /// </summary>
        public Int32 kajz_key_kast
        {
            get { return _kajz_key_kast; }
            set { CheckPropertyChanged(nameof(kajz_key_kast), ref _kajz_key_kast, ref value); }
        }

        /// <summary>
        /// gibt den Zahlungsweisen-Typ zurück
        /// </summary>
        [StringLaenge(25)]
        public string kajz_zahlart_typ
        {
            get { return _kajz_zahlart_typ; }
            set { CheckPropertyChanged(nameof(kajz_zahlart_typ), ref _kajz_zahlart_typ, ref value); }
        }

        /// <summary>
        /// gibt den Zahlungsweisen-Namen zurück
        /// </summary>
        [StringLaenge(60)]
        public string kajz_zahlart_name
        {
            get { return _kajz_zahlart_name; }
            set { CheckPropertyChanged(nameof(kajz_zahlart_name), ref _kajz_zahlart_name, ref value); }
        }

        /// <summary>
        /// gibt den Betrag der Zahlungsweise zurück
        /// </summary>
        public decimal? kajz_zahlart_betrag
        {
            // The amount is nullable, so null means no amount was given, which is not the same as
            // 0.
            get { return _kajz_zahlart_betrag; }
            set { CheckPropertyChanged(nameof(kajz_zahlart_betrag), ref _kajz_zahlart_betrag, ref value); }
        }

        /// <summary>
        /// gibt das Anlagedatum zurück
        /// </summary>
        public DateTime kajz_anlagedatum
        {
            // This stays DateTime.MinValue until it is set. It is never filled in here.
            get { return _kajz_anlagedatum; }
            set { CheckPropertyChanged(nameof(kajz_anlagedatum), ref _kajz_anlagedatum, ref value); }
        }

        /// <summary>
        /// gibt die Prüfsumme des Datensatzes zurück
        /// </summary>
        [StringLaenge(254)]
        public string kajz_pruefsumme
        {
            get { return _kajz_pruefsumme; }
            set { CheckPropertyChanged(nameof(kajz_pruefsumme), ref _kajz_pruefsumme, ref value); }
        }

        /// <summary>
        /// gibt die Vergleichsprüfsumme des Datensatzes zurück
        /// </summary>
        public string kajz_vergleich
        {
            get { return _kajz_vergleich; }
            set { CheckPropertyChanged(nameof(kajz_vergleich), ref _kajz_vergleich, ref value); }
        }

        /// <summary>
        /// gibt true zurück, wenn eine Abweichung in der DatenbankPrüfsumme und der übergebenen Prüfsumme vorliegt
        /// </summary>
        public bool kajz_abweichung
        {
            get { return _kajz_abweichung; }
            set { CheckPropertyChanged(nameof(kajz_abweichung), ref _kajz_abweichung, ref value); }
        }

        #endregion
    }
}
