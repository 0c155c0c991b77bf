using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using GlobaleDefinitionen.Interfaces;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Basisklasse aller Abbildungen (Datensaetze).
	/// </summary>
	public abstract class AbbildungBasis : IAbbildung, IAbbildungBasis, INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>Zustand gegenueber der Datenbank.</summary>
		public ElementStatus Status { get; set; }

		[IgnoreDataMember]
		public virtual IComparable Kennzeichen { get { return string.Empty; } }

		[IgnoreDataMember]
		public virtual object Schluessel { get { return string.Empty; } }

		[IgnoreDataMember]
		public virtual string Bezeichnung { get { return string.Empty; } }

		/// <summary>Die Schluesselfelder des Elements mit ihren Werten.</summary>
		protected virtual Dictionary<string, object> _ErmittleID()
		{
			return new Dictionary<string, object>();
		}

		/// <summary>
		/// Erzeugt die ID aus Name/Wert-Paaren; ein einzelner Wert ohne Namen steht unter "ID".
		/// </summary>
		protected Dictionary<string, object> ErzeugeID(params object[] nameWertPaare)
		{
			var id = new Dictionary<string, object>();
			if (nameWertPaare == null)
				return id;
			if (nameWertPaare.Length % 2 == 1)
			{
				id["ID"] = nameWertPaare.Last();
				nameWertPaare = nameWertPaare.Take(nameWertPaare.Length - 1).ToArray();
			}
			for (var i = 0; i < nameWertPaare.Length; i += 2)
				id[Convert.ToString(nameWertPaare[i])] = nameWertPaare[i + 1];
			return id;
		}

		protected void CheckPropertyChanged<T>(string propertyName, ref T feld, ref T wert)
		{
			if (EqualityComparer<T>.Default.Equals(feld, wert))
				return;
			feld = wert;
			OnPropertyChanged(propertyName);
		}

		protected void CheckPropertyChanged<T>(string propertyName, ref T feld, T wert)
		{
			CheckPropertyChanged(propertyName, ref feld, ref wert);
		}

		protected virtual void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Die Fehlermeldungen der Pruefung fuer eine Eigenschaft (oder fuer alle, wenn leer).
		/// </summary>
		protected string ErmittleFehlermeldung(string propertyName, IPruefung pruefung, object element)
		{
			if (pruefung == null)
				return string.Empty;
			return pruefung.Pruefe(element, propertyName).ToString();
		}
	}
}
