using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Abbildung/Tabelle/Model KAST (Kassensitzung)
    /// </summary>
    public class Kast : AbbildungBasis, IAbbildung
    {
        private Int32 _kast_key_kast;
        private byte _kast_kasse;
        private byte _kast_mandant;
        private Int32 _kast_key_fili;
        private DateTime _kast_datum_ab;
        private DateTime? _kast_datum_bis;
        private Int32? _kast_bonnr;
        private Int16 _kast_editor;
        private DateTime _kast_editdat;

        #region #### abstract Basis override ####

        /// <inheritdoc />
        [IgnoreDataMember]
        public override IComparable Kennzeichen
        {
            // These return an empty string for every session, so they cannot identify one.
            // _ErmittleID provides the key.
            get { return string.Empty; }
        }

        /// <inheritdoc />
        [IgnoreDataMember]
        public override Object Schluessel
        {
            get { return string.Empty; }
        }

        /// <inheritdoc />
        [IgnoreDataMember]
        public override String Bezeichnung
        {
            get { return string.Empty; }
        }

        #endregion

        #region #### _ErmittleID ####

        /// <inheritdoc />
        protected override Dictionary<string, object> _ErmittleID()
        {
            // The ID is session key, register and branch. Mandant, the dates and the receipt
            // number are not part of it, so they can change without changing the ID.
            return ErzeugeID
            (
                nameof(kast_key_kast), kast_key_kast,
                nameof(kast_kasse), kast_kasse,
                nameof(kast_key_fili), kast_key_fili
            );
        }

        #endregion

        #region #### Mandant ####
        /// <summary>
        /// zum Erzeugen der Uebergabeparameter
        /// </summary>
        public Byte Mandant
        {
            // Mandant is an alias for kast_mandant, so change notices are raised under the name
            // kast_mandant.
            get { return kast_mandant; }
            set { kast_mandant = value; }
        }

        #endregion

        #region #### Properties ####

        /// <summary>
        /// gibt die Key_Kast-Nummer zurück
        /// </summary>
        public Int32 kast_key_kast
        {
            get { return _kast_key_kast; }
            set { CheckPropertyChanged(nameof(kast_key_kast), ref _kast_key_kast, ref value); }
        }
        /// <summary>
        /// gibt die Kassennummer zurück
        /// </summary>
        public byte kast_kasse
        {
            get { return _kast_kasse; }
            set { CheckPropertyChanged(nameof(kast_kasse), ref _kast_kasse, ref value); }
        }

        /// <summary>
        /// gibt den Filialmandanten zurück
        /// </summary>
        public Byte kast_mandant
        {
            get { return _kast_mandant; }
            set { CheckPropertyChanged(nameof(kast_mandant), ref _kast_mandant, ref value); }
        }
        /// <summary>
        /// gibt den Schlüssel der Filiale zurück (Referential Integrity) KASSENSITZUNG.KEY_FILI = FILIALE.KEY_FILI
        /// </summary>
        public Int32 kast_key_fili
        {
            get { return _kast_key_fili; }
            set { CheckPropertyChanged(nameof(kast_key_fili), ref _kast_key_fili, ref value); }
        }
        /// <summary>
        /// gibt das Beginndatum der Kassensitzung zurück
        /// </summary>
        public DateTime kast_datum_ab
        {
            get { return _kast_datum_ab; }
            set { CheckPropertyChanged(nameof(kast_datum_ab), ref _kast_datum_ab, ref value); }
        }

        /// <summary>
        /// gibt das Enddatum der Kassensitzung zurück
        /// </summary>
        public DateTime? kast_datum_bis
        {
            // The value is nullable and stays null until an end date is set, while kast_datum_ab
            // is always a DateTime.
            get { return _kast_datum_bis; }
            set { CheckPropertyChanged(nameof(kast_datum_bis), ref _kast_datum_bis, ref value); }
        }
        /// <summary>
        /// gibt die letzte verwendete Bonnummer zurück
        /// </summary>
        public Int32? kast_bonnr
        {
            // This holds the last receipt number used. It is null when no number is recorded,
            // which is different from 0.
            get { return _kast_bonnr; }
            set { CheckPropertyChanged(nameof(kast_bonnr), ref _kast_bonnr, ref value); }
        }

        /// <summary>
        /// gibt die Editornummer, welche die Änderung vornahm zurück
        /// </summary>
        public Int16 kast_editor
        {
            get { return _kast_editor; }
            set { CheckPropertyChanged(nameof(kast_editor), ref _kast_editor, ref value); }
        }

        /// <summary>
        /// gibt das Editdatum der letzten Änderung eines Datensatzes zurück
        /// </summary>
        public DateTime kast_editdat
        {
            // Like every non-nullable date here, this defaults to DateTime.MinValue until it is
            // assigned.
            get { return _kast_editdat; }
            set { CheckPropertyChanged(nameof(kast_editdat), ref _kast_editdat, ref value); }
        }

        #endregion


        /// <summary>
        /// This validator is static and shared by all Kast instances, so it must not keep state for
        /// one session.
        /// </summary>
        private static readonly IPruefung _Pruefung = new KastPruefung();

        /// <inheritdoc />
        public String Error
        {
            // An empty column name asks for the message covering the whole record.
            get { return ErmittleFehlermeldung(string.Empty, _Pruefung, this); }
        }

        /// <inheritdoc />
        public String this[string columnName]
        {
            // The column name must match a property name the validator knows, for example
            // nameof(kast_datum_ab).
            get { return ErmittleFehlermeldung(columnName, _Pruefung, this); }
        }
    }
}
