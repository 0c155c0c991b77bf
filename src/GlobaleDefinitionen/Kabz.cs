/*
 * Represents a record of the kabz table for the cash area, with one typed property per column, a
 * composite key, validation hooks and fixed empty display values. Each column setter passes its
 * column name, backing field and new value to CheckPropertyChanged instead of assigning the field
 * itself. _ErmittleID supplies the key columns to the base class. The IDataErrorInfo members Error
 * and the indexer both ask ErmittleFehlermeldung for messages using one static KabzPruefung
 * instance. Kennzeichen, Schluessel and Bezeichnung always return String.Empty and are marked
 * IgnoreDataMember.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using GlobaleDefinitionen.Interfaces;
using GlobaleDefinitionen.Objekte;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Abbildung f&#252;r den Kassenbereich
    /// </summary>
	public class Kabz : AbbildungBasis, IAbbildung, IDataErrorInfo
	{
	    /// <summary>
	    /// Zustand-Id des Objektes.
		/// </summary>
        [IgnoreDataMember]
        public override IComparable Kennzeichen => String.Empty;

	    /// <summary>
	    /// Schl&#252;ssel des Objektes
		/// </summary>
        [IgnoreDataMember]
		public override object Schluessel => String.Empty;

        /// <summary>
	    /// Bezeichnung des Objektes
		/// </summary>
        [IgnoreDataMember]
		public override string Bezeichnung => String.Empty;

        /// <summary>
        /// Ermittelt die ID aus den Schlüsseln.
        /// </summary>
        /// <returns>Dictionary mit den Schlüsseln der primary_key_member und ihren Werten.</returns>
        protected override System.Collections.Generic.Dictionary<string, object> _ErmittleID()
        {
            // The key columns are passed as column name followed by current value, in the order
            // posnr, bonnr, key_kast, kasse, key_fili. kabz_mandant is not among these five.
            return ErzeugeID(
    "kabz_posnr", kabz_posnr,
    "kabz_bonnr", kabz_bonnr,
    "kabz_key_kast", kabz_key_kast,
    "kabz_kasse", kabz_kasse,
    "kabz_key_fili", kabz_key_fili); 
        }

        /// <summary>
        /// Being static readonly, this validator is created once per type and shared by every Kabz,
        /// so any state it held would be shared across all of them. Each call passes the object to
        /// check as this.
        /// </summary>
        private static readonly IPruefung _Pruefung = new KabzPruefung();
        /// <summary>
        /// Mandantennummer der Datenhaltung (mit einer Datenbank können mehrere Mandanten verwaltet werden)
        /// </summary>
        public byte Mandant { get { return this.kabz_mandant; } set { this.kabz_mandant = value; } }
	    
		/// <summary>
		/// Every column follows one pattern: a private backing field plus a property whose setter
		/// calls CheckPropertyChanged with the column name as a string literal and both field and
		/// value by ref. The compiler does not tie that literal to the property, so a rename does
		/// not update it; keep both in step.
		/// </summary>
		private short _kabz_posnr;
        /// <remarks>Schl&#252;sselfeld der Datenbank Tabelle kabz.</remarks>
		public short kabz_posnr { get { return _kabz_posnr; } set { CheckPropertyChanged("kabz_posnr", ref _kabz_posnr, ref value); } }
		private int _kabz_bonnr;
        /// <remarks>Schl&#252;sselfeld der Datenbank Tabelle kabz.</remarks>
		public int kabz_bonnr { get { return _kabz_bonnr; } set { CheckPropertyChanged("kabz_bonnr", ref _kabz_bonnr, ref value); } }
		private int _kabz_key_kast;
        /// <remarks>Schl&#252;sselfeld der Datenbank Tabelle kabz.</remarks>
		public int kabz_key_kast { get { return _kabz_key_kast; } set { CheckPropertyChanged("kabz_key_kast", ref _kabz_key_kast, ref value); } }
		/// <summary>
		/// Byte columns hold 0 to 255. Assigning a larger int needs an explicit cast, which wraps
		/// silently outside a checked context: (byte)300 gives 44.
		/// </summary>
		private byte _kabz_kasse;
        /// <remarks>Schl&#252;sselfeld der Datenbank Tabelle kabz.</remarks>
		public byte kabz_kasse { get { return _kabz_kasse; } set { CheckPropertyChanged("kabz_kasse", ref _kabz_kasse, ref value); } }
		/// <summary>
		/// Mandant reads and writes through this property, so both names share one backing field
		/// and go through the same change check.
		/// </summary>
		private byte _kabz_mandant;
        /// <remarks>Schl&#252;sselfeld der Datenbank Tabelle kabz.</remarks>
		public byte kabz_mandant { get { return _kabz_mandant; } set { CheckPropertyChanged("kabz_mandant", ref _kabz_mandant, ref value); } }
		private int _kabz_key_fili;
        /// <remarks>Schl&#252;sselfeld der Datenbank Tabelle kabz.</remarks>
		public int kabz_key_fili { get { return _kabz_key_fili; } set { CheckPropertyChanged("kabz_key_fili", ref _kabz_key_fili, ref value); } }
		private byte _kabz_zahlungsart;
		public byte kabz_zahlungsart { get { return _kabz_zahlungsart; } set { CheckPropertyChanged("kabz_zahlungsart", ref _kabz_zahlungsart, ref value); } }
		/// <summary>
		/// Nullable amount: null means no value and is distinct from 0. kabz_waer_betrag,
		/// kabz_kurs, kabz_mwst_betrag and kabz_mwst follow the same rule.
		/// </summary>
		private decimal? _kabz_betrag;
		public decimal? kabz_betrag { get { return _kabz_betrag; } set { CheckPropertyChanged("kabz_betrag", ref _kabz_betrag, ref value); } }
		/// <summary>
		/// StringLaenge attaches a length to this text column, here 20. kartentyp, waer and the two
		/// dt_satz columns carry 3, 4 and 128.
		/// </summary>
		private string _kabz_belegnr;
        [StringLaenge(20)]
		public string kabz_belegnr { get { return _kabz_belegnr; } set { CheckPropertyChanged("kabz_belegnr", ref _kabz_belegnr, ref value); } }
		/// <summary>
		/// Nullable, unlike kabz_editdat and kabz_anlagedatum, which hold default(DateTime) until
		/// they are assigned.
		/// </summary>
		private DateTime? _kabz_belegdatum;
		public DateTime? kabz_belegdatum { get { return _kabz_belegdatum; } set { CheckPropertyChanged("kabz_belegdatum", ref _kabz_belegdatum, ref value); } }
		private string _kabz_kartentyp;
        [StringLaenge(3)]
		public string kabz_kartentyp { get { return _kabz_kartentyp; } set { CheckPropertyChanged("kabz_kartentyp", ref _kabz_kartentyp, ref value); } }
		private string _kabz_waer;
        [StringLaenge(4)]
		public string kabz_waer { get { return _kabz_waer; } set { CheckPropertyChanged("kabz_waer", ref _kabz_waer, ref value); } }
		private decimal? _kabz_waer_betrag;
		public decimal? kabz_waer_betrag { get { return _kabz_waer_betrag; } set { CheckPropertyChanged("kabz_waer_betrag", ref _kabz_waer_betrag, ref value); } }
		/// <summary>
		/// byte? lets a missing status be told apart from status 0.
		/// </summary>
		private byte? _kabz_status;
		public byte? kabz_status { get { return _kabz_status; } set { CheckPropertyChanged("kabz_status", ref _kabz_status, ref value); } }
		private string _kabz_dt_satzc1;
        [StringLaenge(128)]
		public string kabz_dt_satzc1 { get { return _kabz_dt_satzc1; } set { CheckPropertyChanged("kabz_dt_satzc1", ref _kabz_dt_satzc1, ref value); } }
		private string _kabz_dt_satzc2;
        [StringLaenge(128)]
		public string kabz_dt_satzc2 { get { return _kabz_dt_satzc2; } set { CheckPropertyChanged("kabz_dt_satzc2", ref _kabz_dt_satzc2, ref value); } }
		private byte _kabz_transfer;
		public byte kabz_transfer { get { return _kabz_transfer; } set { CheckPropertyChanged("kabz_transfer", ref _kabz_transfer, ref value); } }
		private DateTime? _kabz_transdat;
		public DateTime? kabz_transdat { get { return _kabz_transdat; } set { CheckPropertyChanged("kabz_transdat", ref _kabz_transdat, ref value); } }
		private short _kabz_editor;
		public short kabz_editor { get { return _kabz_editor; } set { CheckPropertyChanged("kabz_editor", ref _kabz_editor, ref value); } }
		private DateTime _kabz_editdat;
		public DateTime kabz_editdat { get { return _kabz_editdat; } set { CheckPropertyChanged("kabz_editdat", ref _kabz_editdat, ref value); } }
		/// <summary>
		/// Nullable int: null when nothing is assigned, which is a different value from 0.
		/// </summary>
		private int? _kabz_key_guts;
		public int? kabz_key_guts { get { return _kabz_key_guts; } set { CheckPropertyChanged("kabz_key_guts", ref _kabz_key_guts, ref value); } }
		private decimal? _kabz_kurs;
		public decimal? kabz_kurs { get { return _kabz_kurs; } set { CheckPropertyChanged("kabz_kurs", ref _kabz_kurs, ref value); } }
		private decimal? _kabz_mwst_betrag;
		public decimal? kabz_mwst_betrag { get { return _kabz_mwst_betrag; } set { CheckPropertyChanged("kabz_mwst_betrag", ref _kabz_mwst_betrag, ref value); } }
		private decimal? _kabz_mwst;
		public decimal? kabz_mwst { get { return _kabz_mwst; } set { CheckPropertyChanged("kabz_mwst", ref _kabz_mwst, ref value); } }
		/// <summary>
		/// Non-nullable, so a new object holds default(DateTime) here until a value is assigned.
		/// </summary>
		private DateTime _kabz_anlagedatum;
		public DateTime kabz_anlagedatum { get { return _kabz_anlagedatum; } set { CheckPropertyChanged("kabz_anlagedatum", ref _kabz_anlagedatum, ref value); } }
		#region Error-Handling
            
        /// <summary>
        /// Ermittelt die Fehlermeldung
        /// </summary>
        public string Error
        {
            // Object-level IDataErrorInfo message. It passes string.Empty where the indexer passes
            // a column name, together with the shared validator and this object.
            get { return ErmittleFehlermeldung(string.Empty, _Pruefung, this); }
        }

        /// <summary>
        /// Ermittelt die Fehlermeldung
        /// </summary>
        /// <param name="columnName">Spaltenname, für den die Fehlermeldung zurückgegeben werden soll.</param>
        /// <returns>Liefert die Fehlermeldung für die angegebene Eigenschaft.</returns>
        public string this[string columnName]
        {
            // Per-column message for data binding. columnName is the property name as the binding
            // supplies it, e.g. "kabz_belegnr", and is handed unchanged to ErmittleFehlermeldung.
            get { return ErmittleFehlermeldung(columnName, _Pruefung, this); }
        }
		#endregion
	}
}
