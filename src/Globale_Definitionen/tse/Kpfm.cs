/*
 * Describes one kpfm record: client, branch, register, register record key, receipt number, a
 * request text and a response text with its response code, a status byte and an edit date. The
 * record is identified by kpfm_key_kpfm alone. Each column property stores through
 * CheckPropertyChanged under its own name, and Mandant is a second name for kpfm_mandant. Field
 * checks for data binding go through IDataErrorInfo to a single KpfmPruefung shared by all
 * instances.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

// ReSharper disable InconsistentNaming

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Kopfmodule
	/// </summary>
	public class Kpfm : AbbildungBasis, IAbbildung, IDataErrorInfo
	{
		#region unbenutzte Funktionen

		[IgnoreDataMember]
		public override IComparable Kennzeichen
		{
			get { return string.Empty; }
		}

		[IgnoreDataMember]
		public override object Schluessel
		{
			get { return string.Empty; }
		}

		[IgnoreDataMember]
		public override string Bezeichnung
		{
			get { return string.Empty; }
		} 
		#endregion

		/// <summary>
		/// The ID uses only kpfm_key_kpfm; client, branch and register take no part in it.
		/// </summary>
		protected override System.Collections.Generic.Dictionary<string, object> _ErmittleID()
		{
			return ErzeugeID(
				"kpfm_key_kpfm", kpfm_key_kpfm);
		}

		#region öffentliche Properties

		/// <summary>
		/// Gibt den Mandanten an
		/// </summary>
		public byte Mandant { get { return kpfm_mandant; } set { kpfm_mandant = value; } }

		public int kpfm_key_kpfm
		{
			get { return _kpfm_key_kpfm; }
			// The setter hands the property name, the backing field by reference and the new value
			// to CheckPropertyChanged instead of assigning the field itself. Every property below
			// follows this pattern, and a new one should too.
			set { CheckPropertyChanged("kpfm_key_kpfm", ref _kpfm_key_kpfm, ref value); }
		}

		public byte kpfm_mandant
		{
			get { return _kpfm_mandant; }
			set { CheckPropertyChanged("kpfm_mandant", ref _kpfm_mandant, ref value); }
		}

		/// <summary>
		/// Schlüssel der Filiale
		/// </summary>
		public int kpfm_key_fili
		{
			get { return _kpfm_key_fili; }
			set { CheckPropertyChanged("kpfm_key_fili", ref _kpfm_key_fili, ref value); }
		}

		/// <summary>
		/// Kassennummer
		/// </summary>
		public byte kpfm_kasse
		{
			get { return _kpfm_kasse; }
			set { CheckPropertyChanged("kpfm_kasse", ref _kpfm_kasse, ref value); }
		}

		/// <summary>
		/// Schlüssel des Kassendatensatzes
		/// </summary>
		public int kpfm_key_kast
		{
			get { return _kpfm_key_kast; }
			set { CheckPropertyChanged("kpfm_key_kast", ref _kpfm_key_kast, ref value); }
		}

		/// <summary>
		/// Bonnummer des Kassenvorgangs
		/// </summary>
		public int kpfm_bonnr
		{
			get { return _kpfm_bonnr; }
			set { CheckPropertyChanged("kpfm_bonnr", ref _kpfm_bonnr, ref value); }
		}

		/// <summary>
		/// Request-Objekt
		/// </summary>
		public string kpfm_request
		{
			get { return _kpfm_request; }
			set { CheckPropertyChanged("kpfm_request", ref _kpfm_request, ref value); }
		}

		/// <summary>
		/// Response-Objekt
		/// </summary>
		public string kpfm_response
		{
			get { return _kpfm_response; }
			set { CheckPropertyChanged("kpfm_response", ref _kpfm_response, ref value); }
		}

		/// <summary>
		/// Response-Code
		/// </summary>
		[StringLaenge(30)]
		public string kpfm_responsecode
		{
			get { return _kpfm_responsecode; }
			set { CheckPropertyChanged("kpfm_responsecode", ref _kpfm_responsecode, ref value); }
		}

		/// <summary>
		/// Status
		/// </summary>
		public byte kpfm_status
		{
			get { return _kpfm_status; }
			set { CheckPropertyChanged("kpfm_status", ref _kpfm_status, ref value); }
		}

		/// <summary>
		/// Änderungsdatum
		/// </summary>
		public DateTime kpfm_editdat
		{
			get { return _kpfm_editdat; }
			set { CheckPropertyChanged("kpfm_editdat", ref _kpfm_editdat, ref value); }
		}

		#endregion

		#region IDataErrorInfo Members

		/// <summary>
		/// Asks for the messages of the whole object by passing an empty column name.
		/// </summary>
		public string Error
		{
			get { return this.ErmittleFehlermeldung(string.Empty, Kpfm._Pruefung, this); }
		}

		/// <summary>
		/// Returns the messages for one property, named as it is in this class, for example
		/// kpfm_responsecode.
		/// </summary>
		public string this[string columnName]
		{
			get { return this.ErmittleFehlermeldung(columnName, Kpfm._Pruefung, this); }
		}

		#endregion

		/// <summary>
		/// Static and readonly, so one KpfmPruefung instance serves every Kpfm; it is created when
		/// the type is initialized and must not keep per-element state.
		/// </summary>
		private static readonly IPruefung _Pruefung = new GlobaleDefinitionen.KpfmPruefung();
		#region private Felder
		private int _kpfm_key_kpfm;
		private byte _kpfm_mandant;
		private int _kpfm_key_fili;
		private byte _kpfm_kasse;
		private int _kpfm_key_kast;
		private int _kpfm_bonnr;
		private string _kpfm_request;
		private string _kpfm_response;
		private string _kpfm_responsecode;
		private byte _kpfm_status;
		private DateTime _kpfm_editdat;
		#endregion
	}
}
