/*
 * Kdep is a data record in which fifteen private fields back kdep_ properties. Their setters call
 * the base class's CheckPropertyChanged, the string columns carry StringLaenge limits, and the
 * amounts are decimals. The ID combines kdep_key_fili, kdep_kasse, kdep_key_kast, kdep_bonnr and
 * kdep_bonpos. Mandant exposes the int kdep_mandant as a byte. Validation messages go through
 * ErmittleFehlermeldung with one shared KdepPruefung.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using GlobaleDefinitionen.Interfaces;

namespace GlobaleDefinitionen
{
	public class Kdep : AbbildungBasis, IAbbildung
	{
		#region Properties

		/// <summary>
		/// Kennzeichen, Schluessel and Bezeichnung are empty for every Kdep and are excluded from
		/// data-contract serialization.
		/// </summary>
		[IgnoreDataMember]
		public override IComparable Kennzeichen => string.Empty;

		[IgnoreDataMember]
		public override object Schluessel => string.Empty;

		[IgnoreDataMember]
		public override string Bezeichnung => string.Empty;
		#endregion

		#region IAbbildungBasis

		#region private protected-Member

		protected override Dictionary<string, object> _ErmittleID()
		{
			// The record is identified by alternating name and value pairs. kdep_mandant and
			// kdep_id are not among them, so records that differ only in those share an ID.
			return ErzeugeID(new object[]
				{
					"kdep_key_fili", kdep_key_fili,
					"kdep_kasse", kdep_kasse,
					"kdep_key_kast", kdep_key_kast,
					"kdep_bonnr", kdep_bonnr,
					"kdep_bonpos", kdep_bonpos
				});
		}
		#endregion

		#endregion IAbbildungBasis

		#region CRUD Properties

		/// <summary>
		/// All key fields are int here, unlike the byte kasse field of Kaut. Decimal fields default
		/// to 0 and strings to null until set.
		/// </summary>
		private int _kdep_mandant;
		private int _kdep_key_fili;
		private int _kdep_kasse;
		private int _kdep_key_kast;
		private int _kdep_bonnr;
		private int _kdep_bonpos;
		private int _kdep_id;
		private string _kdep_anr;
		private string _kdep_modell;
		private string _kdep_lianr;
		private string _kdep_groesse;
		private int _kdep_menge;
		private decimal _kdep_vkist_gesamt;
		private decimal _kdep_mwst_proz;
		private decimal _kdep_mwst_gesamt;

		/// <summary>
		/// "kdep_mandant" (DATATYPE=int,ISREQUIRED=True,ISKEY=True,DBTYPE=integer,DBSIZE=4)
		/// </summary>
		/// <regexp>^.{0,255}$</regexp>
		///<maxlength>0</maxlength>
		/// optional
		public byte Mandant
		{
			// The int is cast to byte, so only values from 0 to 255 come back unchanged; in the
			// default unchecked context, 300 reads back as 44.
			get { return (byte)kdep_mandant; }
			// A byte widens to int without loss, so writing through Mandant always stores the
			// exact value.
			set { kdep_mandant = value; }
		}

		/// <summary>
		/// "kdep_mandant" (DATATYPE=int,ISREQUIRED=True,ISKEY=True,DBTYPE=integer,DBSIZE=4)
		/// </summary>
		/// <regexp>^.{0,255}$</regexp>
		///<maxlength>0</maxlength>
		/// optional
		public int kdep_mandant
		{
			get { return _kdep_mandant; }
			// As with every setter here, the literal must match the property name, because it is
			// passed as text rather than taken from nameof.
			set { CheckPropertyChanged("kdep_mandant", ref _kdep_mandant, value); }
		}

        /// <summary>
        /// "kdep_key_fili" (DATATYPE=int,ISREQUIRED=True,ISKEY=True,DBTYPE=integer,DBSIZE=4)
        /// </summary>
        /// <regexp>^.{0,255}$</regexp>
        ///<maxlength>0</maxlength>
        /// optional
		public int kdep_key_fili
		{
			get { return _kdep_key_fili; }
			set { CheckPropertyChanged("kdep_key_fili", ref _kdep_key_fili, value); }
		}

        /// <summary>
        /// "kdep_kasse" (DATATYPE=int,ISREQUIRED=True,ISKEY=True,DBTYPE=integer,DBSIZE=4)
        /// </summary>
        /// <regexp>^.{0,255}$</regexp>
        ///<maxlength>0</maxlength>
        /// optional
		public int kdep_kasse
		{
			get { return _kdep_kasse; }
			set { CheckPropertyChanged("kdep_kasse", ref _kdep_kasse, value); }
		}

        /// <summary>
        /// "kdep_key_kast" (DATATYPE=int,ISREQUIRED=True,ISKEY=True,DBTYPE=integer,DBSIZE=4)
        /// </summary>
        /// <regexp>^.{0,255}$</regexp>
        ///<maxlength>0</maxlength>
        /// optional
		public int kdep_key_kast
		{
			get { return _kdep_key_kast; }
			set { CheckPropertyChanged("kdep_key_kast", ref _kdep_key_kast, value); }
		}

        /// <summary>
        /// "kdep_bonnr" (DATATYPE=int,ISREQUIRED=True,ISKEY=True,DBTYPE=integer,DBSIZE=4)
        /// </summary>
        /// <regexp>^.{0,255}$</regexp>
        ///<maxlength>0</maxlength>
        /// optional
		public int kdep_bonnr
		{
			get { return _kdep_bonnr; }
			set { CheckPropertyChanged("kdep_bonnr", ref _kdep_bonnr, value); }
		}

        /// <summary>
        /// "kdep_bonpos" (DATATYPE=int,ISREQUIRED=True,ISKEY=True,DBTYPE=integer,DBSIZE=4)
        /// </summary>
        /// <regexp>^.{0,255}$</regexp>
        ///<maxlength>0</maxlength>
        /// optional
		public int kdep_bonpos
		{
			get { return _kdep_bonpos; }
			set { CheckPropertyChanged("kdep_bonpos", ref _kdep_bonpos, value); }
		}

        /// <summary>
        /// "kdep_id" (DATATYPE=int,ISREQUIRED=True,ISKEY=False,DBTYPE=integer,DBSIZE=4)
        /// </summary>
        /// <regexp>^.{0,255}$</regexp>
        ///<maxlength>0</maxlength>
        /// optional
		public int kdep_id
		{
			get { return _kdep_id; }
			// kdep_id is required but is not part of the ID, so changing it does not alter the
			// value _ErmittleID returns.
			set { CheckPropertyChanged("kdep_id", ref _kdep_id, value); }
		}

        /// <summary>
        /// "kdep_anr" (DATATYPE=string,ISREQUIRED=False,ISKEY=False,DBTYPE=nvarchar,DBSIZE=16)
        /// </summary>
        /// <regexp>^.{0,255}$</regexp>
        ///<maxlength>0</maxlength>
        /// optional
        [StringLaenge(0016)]
		public string kdep_anr
		{
			// StringLaenge(0016) means 16; C# integer literals are decimal unless prefixed, so the
			// leading zeros have no effect.
			get { return _kdep_anr; }
			set { CheckPropertyChanged("kdep_anr", ref _kdep_anr, value); }
		}

        /// <summary>
        /// "kdep_modell" (DATATYPE=string,ISREQUIRED=False,ISKEY=False,DBTYPE=nvarchar,DBSIZE=30)
        /// </summary>
        /// <regexp>^.{0,255}$</regexp>
        ///<maxlength>0</maxlength>
        /// optional
        [StringLaenge(0030)]
		public string kdep_modell
		{
			get { return _kdep_modell; }
			set { CheckPropertyChanged("kdep_modell", ref _kdep_modell, value); }
		}

        /// <summary>
        /// "kdep_lianr" (DATATYPE=string,ISREQUIRED=False,ISKEY=False,DBTYPE=nvarchar,DBSIZE=30)
        /// </summary>
        /// <regexp>^.{0,255}$</regexp>
        ///<maxlength>0</maxlength>
        /// optional
        [StringLaenge(0030)]
		public string kdep_lianr
		{
			get { return _kdep_lianr; }
			set { CheckPropertyChanged("kdep_lianr", ref _kdep_lianr, value); }
		}

        /// <summary>
        /// "kdep_groesse" (DATATYPE=string,ISREQUIRED=False,ISKEY=False,DBTYPE=nvarchar,DBSIZE=7)
        /// </summary>
        /// <regexp>^.{0,255}$</regexp>
        ///<maxlength>0</maxlength>
        /// optional
        [StringLaenge(0007)]
		public string kdep_groesse
		{
			// At 7 characters, kdep_groesse is the shortest string column.
			get { return _kdep_groesse; }
			set { CheckPropertyChanged("kdep_groesse", ref _kdep_groesse, value); }
		}

        /// <summary>
        /// "kdep_menge" (DATATYPE=int,ISREQUIRED=True,ISKEY=False,DBTYPE=integer,DBSIZE=4)
        /// </summary>
        /// <regexp>^.{0,255}$</regexp>
        ///<maxlength>0</maxlength>
        /// optional
		public int kdep_menge
		{
			get { return _kdep_menge; }
			// kdep_menge is an int, so the quantity holds whole numbers only.
			set { CheckPropertyChanged("kdep_menge", ref _kdep_menge, value); }
		}

        /// <summary>
        /// "kdep_vkist_gesamt" (DATATYPE=num,ISREQUIRED=True,ISKEY=False,DBTYPE=money,DBSIZE=8)
        /// </summary>
        /// <regexp>^.{0,255}$</regexp>
        ///<maxlength>0</maxlength>
        /// optional
		public decimal kdep_vkist_gesamt
		{
			get { return _kdep_vkist_gesamt; }
			// The three money columns are plain decimals that are never null, and they read as 0
			// when unset.
			set { CheckPropertyChanged("kdep_vkist_gesamt", ref _kdep_vkist_gesamt, value); }
		}

        /// <summary>
        /// "kdep_mwst_proz" (DATATYPE=num,ISREQUIRED=True,ISKEY=False,DBTYPE=money,DBSIZE=8)
        /// </summary>
        /// <regexp>^.{0,255}$</regexp>
        ///<maxlength>0</maxlength>
        /// optional
		public decimal kdep_mwst_proz
		{
			get { return _kdep_mwst_proz; }
			set { CheckPropertyChanged("kdep_mwst_proz", ref _kdep_mwst_proz, value); }
		}

        /// <summary>
        /// "kdep_mwst_gesamt" (DATATYPE=num,ISREQUIRED=True,ISKEY=False,DBTYPE=money,DBSIZE=8)
        /// </summary>
        /// <regexp>^.{0,255}$</regexp>
        ///<maxlength>0</maxlength>
        /// optional
		public decimal kdep_mwst_gesamt
		{
			get { return _kdep_mwst_gesamt; }
			set { CheckPropertyChanged("kdep_mwst_gesamt", ref _kdep_mwst_gesamt, value); }
		}
		#endregion CRUD Properties


		#region IDataErrorInfo

		/// <summary>
		/// A single static KdepPruefung checks every instance, and its FuehrePruefungenDurch
		/// returns an empty FehlerObjekt for any element and property.
		/// </summary>
		private static readonly IPruefung _Pruefung = new KdepPruefung();

		public string Error
		{
			// Error passes an empty column name where the indexer below passes the one asked for;
			// both use the shared _Pruefung and this instance.
			get { return ErmittleFehlermeldung(string.Empty, _Pruefung, this); }
		}

		public string this[string columnName]
		{
			get { return ErmittleFehlermeldung(columnName, _Pruefung, this); }
		}
		#endregion
	}
}
