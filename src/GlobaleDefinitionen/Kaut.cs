/*
 * Kaut is a data record whose kaut_ properties mirror the columns described in their doc comments.
 * Each setter stores into a private field through the base class's CheckPropertyChanged, and the
 * string columns carry a StringLaenge length. The record's identity is built from kaut_key_fili,
 * kaut_kasse and kaut_karte. Kennzeichen, Schluessel and Bezeichnung are fixed empty strings.
 * Validation messages come from ErmittleFehlermeldung, using one KautPruefung shared by all
 * instances.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using GlobaleDefinitionen.Interfaces;

namespace GlobaleDefinitionen
{
	public class Kaut : AbbildungBasis, IAbbildung
	{
		#region Properties

		/// <summary>
		/// These three members return an empty string for every record, and IgnoreDataMember keeps
		/// them out of data-contract serialization.
		/// </summary>
		[IgnoreDataMember]
		public override IComparable Kennzeichen => string.Empty;

		[IgnoreDataMember]
		public override object Schluessel => string.Empty;

		[IgnoreDataMember]
		public override string Bezeichnung => string.Empty;

		/// <summary>
		/// Shows the three ID parts plus kaut_aes and kaut_certificate_serial_hex. A null string
		/// field appears as nothing after its label, since interpolation writes null as empty.
		/// </summary>
		public override string ToString()
		{
			return $"KeyFili {kaut_key_fili}, Kasse {kaut_kasse}, Karte {kaut_karte}, AES {kaut_aes}, SerialHex {kaut_certificate_serial_hex}";
		}

    #endregion

    #region IAbbildungBasis

    /// <summary>
    /// ErzeugeID receives alternating column names and values. kaut_mandant is not among them, so
    /// two records that differ only in kaut_mandant get the same ID.
    /// </summary>
    protected override System.Collections.Generic.Dictionary<string, object> _ErmittleID()
    {
      return ErzeugeID(new object[] { "kaut_key_fili", kaut_key_fili, "kaut_kasse", kaut_kasse, "kaut_karte", kaut_karte });
    }

    #endregion IAbbildungBasis

    #region CRUD Properties

		/// <summary>
		/// Backing fields, written only through the CheckPropertyChanged calls in the setters
		/// below.
		/// </summary>
		private byte _kaut_mandant;
		private int _kaut_key_fili;
		private byte _kaut_kasse;
		private int _kaut_karte;
		private string _kaut_zda_id;
		private string _kaut_certificate_serial;
		private string _kaut_certificate_serial_hex;
		private string _kaut_certificate;
		private string _kaut_issuer_certificate;
		private string _kaut_aes;
		private string _kaut_status;
		private DateTime _kaut_anlagedatum;
		private string _kaut_kassen_id;

		/// <summary>
		/// "kaut_mandant" (DATATYPE=byte,ISREQUIRED=True,ISKEY=True,DBTYPE=small integer,DBSIZE=2)
		/// </summary>
		/// <regexp>^.{0,255}$</regexp>
		///<maxlength>0</maxlength>
		/// optional
		public byte Mandant
		{
			// Mandant forwards to kaut_mandant, so both names read and write the same field, and
			// changes made through Mandant pass through the same check.
			get { return kaut_mandant; }
			set { kaut_mandant = value; }
		}

    /// <summary>
    /// "kaut_mandant" (DATATYPE=byte,ISREQUIRED=True,ISKEY=True,DBTYPE=small integer,DBSIZE=2)
    /// </summary>
    /// <regexp>^.{0,255}$</regexp>
    ///<maxlength>0</maxlength>
    /// optional
    public byte kaut_mandant
		{
			get { return _kaut_mandant; }
			// The string passed here matches the property name. It is a literal rather than a
			// nameof, so renaming the property means changing this text too.
			set { CheckPropertyChanged("kaut_mandant", ref _kaut_mandant, value); }
		}

		/// <summary>
		/// "kaut_key_fili" (DATATYPE=int,ISREQUIRED=True,ISKEY=True,DBTYPE=integer,DBSIZE=4)
		/// </summary>
		/// <regexp>^.{0,255}$</regexp>
		///<maxlength>0</maxlength>
		/// optional
		public int kaut_key_fili
		{
			get { return _kaut_key_fili; }
			set { CheckPropertyChanged("kaut_key_fili", ref _kaut_key_fili, value); }
		}

		/// <summary>
		/// "kaut_kasse" (DATATYPE=byte,ISREQUIRED=True,ISKEY=True,DBTYPE=small integer,DBSIZE=2)
		/// </summary>
		/// <regexp>^.{0,255}$</regexp>
		///<maxlength>0</maxlength>
		/// optional
		public byte kaut_kasse
		{
			get { return _kaut_kasse; }
			set { CheckPropertyChanged("kaut_kasse", ref _kaut_kasse, value); }
		}

		/// <summary>
		/// "kaut_karte" (DATATYPE=int,ISREQUIRED=True,ISKEY=True,DBTYPE=integer,DBSIZE=4)
		/// </summary>
		/// <regexp>^.{0,255}$</regexp>
		///<maxlength>0</maxlength>
		/// optional
		public int kaut_karte
		{
			get { return _kaut_karte; }
			set { CheckPropertyChanged("kaut_karte", ref _kaut_karte, value); }
		}

		/// <summary>
		/// "kaut_zda_id" (DATATYPE=string,ISREQUIRED=False,ISKEY=False,DBTYPE=nvarchar,DBSIZE=100)
		/// </summary>
		/// <regexp>^.{0,255}$</regexp>
		///<maxlength>0</maxlength>
		/// optional
		[StringLaenge(0100)]
		public string kaut_zda_id
		{
			// StringLaenge(0100) is the decimal 100, because C# has no octal literals and the
			// leading zero changes nothing.
			get { return _kaut_zda_id; }
			set { CheckPropertyChanged("kaut_zda_id", ref _kaut_zda_id, value); }
		}

		/// <summary>
		/// "kaut_certificate_serial" (DATATYPE=string,ISREQUIRED=False,ISKEY=False,DBTYPE=nvarchar,DBSIZE=100)
		/// </summary>
		/// <regexp>^.{0,255}$</regexp>
		///<maxlength>0</maxlength>
		/// optional
		[StringLaenge(0100)]
		public string kaut_certificate_serial
		{
			get { return _kaut_certificate_serial; }
			set { CheckPropertyChanged("kaut_certificate_serial", ref _kaut_certificate_serial, value); }
		}

		/// <summary>
		/// "kaut_certificate_serial_hex" (DATATYPE=string,ISREQUIRED=False,ISKEY=False,DBTYPE=nvarchar,DBSIZE=100)
		/// </summary>
		/// <regexp>^.{0,255}$</regexp>
		///<maxlength>0</maxlength>
		/// optional
		[StringLaenge(0100)]
		public string kaut_certificate_serial_hex
		{
			get { return _kaut_certificate_serial_hex; }
			set { CheckPropertyChanged("kaut_certificate_serial_hex", ref _kaut_certificate_serial_hex, value); }
		}

		/// <summary>
		/// "kaut_certificate" (DATATYPE=string,ISREQUIRED=False,ISKEY=False,DBTYPE=nvarchar,DBSIZE=4000)
		/// </summary>
		/// <regexp>^.{0,255}$</regexp>
		///<maxlength>0</maxlength>
		/// optional
		[StringLaenge(4000)]
		public string kaut_certificate
		{
			// The two certificate columns allow 4000 characters, against 100 for the identifier
			// columns and 250 for kaut_status.
			get { return _kaut_certificate; }
			set { CheckPropertyChanged("kaut_certificate", ref _kaut_certificate, value); }
		}

		/// <summary>
		/// "kaut_issuer_certificate" (DATATYPE=string,ISREQUIRED=False,ISKEY=False,DBTYPE=nvarchar,DBSIZE=4000)
		/// </summary>
		/// <regexp>^.{0,255}$</regexp>
		///<maxlength>0</maxlength>
		/// optional
		[StringLaenge(4000)]
		public string kaut_issuer_certificate
		{
			get { return _kaut_issuer_certificate; }
			set { CheckPropertyChanged("kaut_issuer_certificate", ref _kaut_issuer_certificate, value); }
		}

		/// <summary>
		/// "kaut_aes" (DATATYPE=string,ISREQUIRED=False,ISKEY=False,DBTYPE=nvarchar,DBSIZE=100)
		/// </summary>
		/// <regexp>^.{0,255}$</regexp>
		///<maxlength>0</maxlength>
		/// optional
		[StringLaenge(0100)]
		public string kaut_aes
		{
			get { return _kaut_aes; }
			set { CheckPropertyChanged("kaut_aes", ref _kaut_aes, value); }
		}

		/// <summary>
		/// "kaut_status" (DATATYPE=string,ISREQUIRED=False,ISKEY=False,DBTYPE=nvarchar,DBSIZE=250)
		/// </summary>
		/// <regexp>^.{0,255}$</regexp>
		///<maxlength>0</maxlength>
		/// optional
		[StringLaenge(0250)]
		public string kaut_status
		{
			get { return _kaut_status; }
			set { CheckPropertyChanged("kaut_status", ref _kaut_status, value); }
		}

		/// <summary>
		/// "kaut_anlagedatum" (DATATYPE=DateTime,ISREQUIRED=True,ISKEY=False,DBTYPE=smalldatetime,DBSIZE=4)
		/// </summary>
		/// <regexp>^.{0,255}$</regexp>
		///<maxlength>0</maxlength>
		/// optional
		public DateTime kaut_anlagedatum
		{
			get { return _kaut_anlagedatum; }
			// kaut_anlagedatum is a non-nullable DateTime, so a record where it was never set
			// still holds DateTime.MinValue.
			set { CheckPropertyChanged("kaut_anlagedatum", ref _kaut_anlagedatum, value); }
		}

		/// <summary>
		/// "kaut_kassen_id" (DATATYPE=string,ISREQUIRED=False,ISKEY=False,DBTYPE=nvarchar,DBSIZE=50)
		/// </summary>
		/// <regexp>^.{0,255}$</regexp>
		///<maxlength>0</maxlength>
		/// optional
		[StringLaenge(0050)]
		public string kaut_kassen_id
		{
			get { return _kaut_kassen_id; }
			set { CheckPropertyChanged("kaut_kassen_id", ref _kaut_kassen_id, value); }
		}

		#endregion CRUD Properties

		#region IDataErrorInfo

		/// <summary>
		/// One static KautPruefung serves every Kaut instance, and its FuehrePruefungenDurch
		/// returns an empty FehlerObjekt for any element.
		/// </summary>
		private static readonly IPruefung _Pruefung = new KautPruefung();

		/// <summary>
		/// Error passes an empty column name where the indexer below passes the requested one; both
		/// use the shared _Pruefung and this instance.
		/// </summary>
		public string Error => ErmittleFehlermeldung(string.Empty, _Pruefung, this);

		public string this[string columnName] => ErmittleFehlermeldung(columnName, _Pruefung, this);

		#endregion IDataErrorInfo
	}
}
