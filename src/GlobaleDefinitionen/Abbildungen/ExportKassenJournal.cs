/*
 * Holds the parameters for one cash journal export as a bindable object. The parameters are a
 * branch key, a register number, a date range, the target file name and path, a decimal separator,
 * whether receipt text is exported, and KleinsterKeyKast. Each public property reads its backing
 * field and writes through the base class's CheckPropertyChanged, passing its own name and both
 * the field and the new value by reference. The three identity members inherited from the base
 * return the same empty string for every instance and are kept out of data contract serialization.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Parameter des Kassenjournal-Exports (keine Tabelle).
    /// </summary>
    public class ExportKassenJournal : AbbildungBasis, IAbbildung
    {
        private int _KeyFili;
        /// <summary>
        /// A byte, so a register number can only range from 0 to 255.
        /// </summary>
        private byte _KassenNr;
        /// <summary>
        /// DatumVon and DatumBis are plain DateTime values that stay DateTime.MinValue until set,
        /// and nothing in this class checks that DatumVon lies before DatumBis.
        /// </summary>
        private DateTime _DatumVon;
        private DateTime _DatumBis;
        private string _Dateiname;
        private string _Dateipfad;
        private string _Dezimaltrennzeichen;
        /// <summary>
        /// A non-nullable bool, so it reads false until it is set.
        /// </summary>
        private bool _ExportiereBonText;
        private int _KleinsterKeyKast;

        #region IObjektBasis

        /// <summary>Keine Bedeutung.</summary>
        [IgnoreDataMember]
        public override IComparable Kennzeichen { get { return string.Empty; } }

        /// <summary>Keine Bedeutung.</summary>
        [IgnoreDataMember]
        public override object Schluessel { get { return string.Empty; } }

        /// <summary>Keine Bedeutung.</summary>
        [IgnoreDataMember]
        public override string Bezeichnung { get { return string.Empty; } }

        #endregion

        /// <summary>
        /// Includes only KeyFili, KassenNr, the two dates and Dateiname, and leaves out Dateipfad,
        /// Dezimaltrennzeichen, ExportiereBonText and KleinsterKeyKast. No format provider is
        /// passed, so the dates use the current culture. For example, KeyFili 3 with KassenNr 2
        /// gives text starting "KeyFili 3, KassenNr 2, DatumVon ", and a null Dateiname prints as
        /// empty.
        /// </summary>
        public override string ToString()
        {
            return string.Format("KeyFili {0}, KassenNr {1}, DatumVon {2}, DatumBis {3}, Dateiname {4}", KeyFili, KassenNr, DatumVon, DatumBis, Dateiname);
        }

        /// <summary>"KeyFili"</summary>
        public int KeyFili { get { return _KeyFili; } set { CheckPropertyChanged("KeyFili", ref _KeyFili, ref value); } }

        /// <summary>"KassenNr"</summary>
        public byte KassenNr { get { return _KassenNr; } set { CheckPropertyChanged("KassenNr", ref _KassenNr, ref value); } }

        /// <summary>"DatumVon"</summary>
        public DateTime DatumVon { get { return _DatumVon; } set { CheckPropertyChanged("DatumVon", ref _DatumVon, ref value); } }

        /// <summary>"DatumBis"</summary>
        public DateTime DatumBis { get { return _DatumBis; } set { CheckPropertyChanged("DatumBis", ref _DatumBis, ref value); } }

        /// <summary>"Dateiname"</summary>
        [StringLaenge(100)]
        public string Dateiname { get { return _Dateiname; } set { CheckPropertyChanged("Dateiname", ref _Dateiname, ref value); } }

        /// <summary>"Dateipfad"</summary>
        [StringLaenge(50)]
        public string Dateipfad { get { return _Dateipfad; } set { CheckPropertyChanged("Dateipfad", ref _Dateipfad, ref value); } }

        /// <summary>"Dezimaltrennzeichen"</summary>
        [StringLaenge(50)]
        public string Dezimaltrennzeichen { get { return _Dezimaltrennzeichen; } set { CheckPropertyChanged("Dezimaltrennzeichen", ref _Dezimaltrennzeichen, ref value); } }

        /// <summary>"ExportiereBonText"</summary>
        public bool ExportiereBonText { get { return _ExportiereBonText; } set { CheckPropertyChanged("ExportiereBonText", ref _ExportiereBonText, ref value); } }

        /// <summary>"KleinsterKeyKast"</summary>
        public int KleinsterKeyKast { get { return _KleinsterKeyKast; } set { CheckPropertyChanged("KleinsterKeyKast", ref _KleinsterKeyKast, ref value); } }
    }
}
