/*
 * Holds one flat record of cash-register journal data: receipt, position, payment and till-closing
 * values plus signature fields. Every property write goes through the base class's
 * CheckPropertyChanged. ToCsv writes a fixed subset of the values one after another through
 * _WandleInString, which picks a formatter from the generic type argument and ends each value with
 * a semicolon; Bezeichnung supplies the matching header row. ToString formats no fields and
 * instead hands the object to the injected checksum builder. Equality and hashing cover the
 * builder and the decimal separator that ToCsv stores, besides the data fields, so exporting
 * changes how an instance compares.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;
using ElvoNex.Kasse;
using ElvoNex.Tools;

namespace GlobaleDefinitionen
{  
  /// <summary>
  /// Gets key building, CheckPropertyChanged and ErmittleFehlermeldung from AbbildungBasis.
  /// Implements IEquatable&lt;Kajo&gt; for a field-by-field comparison and IDataErrorInfo so
  /// binding code can ask for validation messages per property name.
  /// </summary>
  public class Kajo : AbbildungBasis, IEquatable<Kajo>, IDataErrorInfo
  {
    /// <summary>
    /// Static and readonly, so one checker instance serves every Kajo. Both IDataErrorInfo members
    /// pass it to ErmittleFehlermeldung, which means any state it kept would be shared across all
    /// records.
    /// </summary>
    private static readonly IPruefung _Pruefung = new KajoPruefung();
    /// <summary>
    /// Set once in the constructor and used by ToString. It also takes part in Equals and
    /// GetHashCode through object.Equals and its own hash, so records built with two different
    /// builder instances compare unequal unless the builder type overrides Equals.
    /// </summary>
    private readonly IKajoPruefsummenErsteller _KajoPruefsummenErsteller;

    /// <summary>
    /// Decimal separator read by _WandleDecimalInString. It is null until ToCsv or the first
    /// decimal conversion fills it; after that it holds "," or the separator the caller passed to
    /// ToCsv.
    /// </summary>
    private string _DezimalTrennzeichen;
    /// <summary>
    /// Seven of these fields make up the key that _ErmittleID returns: id, mandant, keyfili, kasse,
    /// keykast, lfdnr and bonpos. filiale, although declared among them, is not part of that key.
    /// </summary>
    private int _id;
    private byte  _mandant;
    private int   _keyfili;
    private int   _filiale;
    private byte  _kasse;
    private int   _keykast;
    private int   _lfdnr;
    private int   _bonpos;
    /// <summary>
    /// Text fields start as null. Equals tells null and "" apart, while the CSV writes both as an
    /// empty quoted value, so two rows that export identically can still compare unequal.
    /// </summary>
    private string _bonnr;
    private string _kennzeichen;
    /// <summary>
    /// The only DateTime field. ToCsv writes it in a fixed day.month.year pattern with 24-hour
    /// time.
    /// </summary>
    private DateTime _datum;
    private string _bonart;
    private short _positionen;
    private byte  _zahlungspos;
    private string _schulungsmodus;
    private string _bonstatus;
    private string _posstatus;
    /// <summary>
    /// Money and rate fields are decimal. In the CSV each one is rounded to exactly two fractional
    /// digits, so a value with more digits keeps them in memory but loses them in the export.
    /// </summary>
    private decimal _bonendsumme;
    private decimal _bonrabatt;
    private string _redgru;
    private string _posart;
    private string _artikelnummer;
    private string _groesse;
    private int   _menge;
    private decimal _vksoll;
    private decimal _vkakt;
    private decimal _vkist;
    private decimal _posrabatt;
    private decimal _vkaktgesamt;
    private decimal _vkistgesamt;
    private decimal _vkistgesamtnetto;
    private string _zahlungsart;
    private decimal _zahlbetrag;
    private string _zahlwaehrung;
    private decimal _zahlkurs;
    private decimal _zahlwaehrungbetrag;
    private string _bemerkung;
    /// <summary>
    /// From here the fields mostly come in pairs: an int count ending in menge, then a decimal
    /// amount. Equals, GetHashCode, ToCsv and Bezeichnung all keep each pair next to each other in
    /// this same order.
    /// </summary>
    private int   _artikelverkaufmenge;
    private decimal _artikelverkaufwert;
    private int   _furniturverkaufmenge;
    private decimal _furniturverkaufwert;
    private int   _artikelruecknahmemenge;
    private decimal _artikelruecknahmewert;
    private int   _furniturruecknahmemenge;
    private decimal _furniturruecknahmewert;
    private int   _umsatzmenge;
    private decimal _umsatzwert;
    private decimal _rundungsdifferenz;
    private decimal _rundungsdifferenzmwst;
    private int   _gutschriftenplusmenge;
    private decimal _gutschriftenpluswert;
    private int   _gutscheinplusmenge;
    private decimal _gutscheinpluswert;
    private int   _anzahlungplusmenge;
    private decimal _anzahlungpluswert;
    private int   _gutschriftenminusmenge;
    private decimal _gutschriftenminuswert;
    private int   _gutscheinminusmenge;
    private decimal _gutscheinminuswert;
    private int   _anzahlungminusmenge;
    private decimal _anzahlungminuswert;
    private int   _bonrabattmenge;
    private decimal _bonrabattwert;
    private decimal _gesamtumsatz;
    private int   _kartengutschriftmenge;
    private decimal _kartengutschriftwert;
    private int   _kartenzahlungmenge;
    private decimal _kartenzahlungwert;
    private int   _lastschriftmenge;
    private decimal _lastschriftwert;
    private int   _ueberweisungmenge;
    private decimal _ueberweisungwert;
    private int   _frei1menge;
    private decimal _frei1wert;
    private int   _frei2menge;
    private decimal _frei2wert;
    private int   _frei3menge;
    private decimal _frei3wert;
    private int   _frei4menge;
    private decimal _frei4wert;
    private decimal _barumsatz;
    /// <summary>
    /// The bareinlage group is the first triple: a count, an amount and a second decimal amount
    /// whose name ends in waehrung. All three are exported one after another.
    /// </summary>
    private int   _bareinlagemenge;
    private decimal _bareinlage;
    private decimal _bareinlagewaehrung;
    private int   _barentnahmemenge;
    private decimal _barentnahme;
    private decimal _barentnahmewaehrung;
    private int   _ausgabenmenge;
    private decimal _ausgabenwert;
    private int   _bisherplusdifferenzmenge;
    private decimal _bisherplusdifferenz;
    private decimal _bisherplusdifferenzwaehrung;
    private int   _bisherminusdifferenzmenge;
    private decimal _bisherminusdifferenz;
    private decimal _bisherminusdifferenzwaehrung;
    private int   _pluskassendifferenzmenge;
    private decimal _pluskassendifferenz;
    private decimal _pluskassendifferenzwaehrung;
    private int   _minuskassendifferenzmenge;
    private decimal _minuskassendifferenz;
    private decimal _minuskassendifferenzwaehrung;
    private int   _zaehlungmenge;
    private decimal _zaehlungeinheit;
    private decimal _zaehlungwert;
    private decimal _barzaehlung;
    private decimal _barsollbestand;
    private decimal _bardifferenz;
    private int   _bargeldmenge;
    private decimal _bargeldwert;
    private int   _rueckgeldmenge;
    private decimal _rueckgeldwert;
    private decimal _bewegung;
    private int   _abschlussentnahmemenge;
    private decimal _abschlussentnahme;
    private decimal _abschlussentnahmewaehrung;
    private string _waehrung;
    private decimal _waehrungbetrag;
    private decimal _startgeld;
    private int   _bonstornomenge;
    private decimal _bonstornowert;
    private int   _posstornomenge;
    private decimal _posstornowert;
    private int   _zahlungstornomenge;
    private decimal _zahlungstornowert;
    private int   _posrabattmenge;
    private decimal _posrabattwert;
    private decimal _mwstsatz;
    private decimal _mwstplus;
    private decimal _mwstminus;
    private string _details;
    /// <summary>
    /// Stored checksum text, separate from the checksum ToString computes. ToCsv exports this
    /// stored value, and nothing in this class fills it from ToString.
    /// </summary>
    private string _pruefsumme;
    /// <summary>
    /// Compared and hashed, but never written by ToCsv and not named in Bezeichnung.
    /// </summary>
    private string _vergleich;
    /// <summary>
    /// Exported only when ToCsv is called with exportiereBonText set. Otherwise its column still
    /// appears, holding an empty quoted value.
    /// </summary>
    private string _bontext;
    private string _versionkasse;
    private string _versiontools;
    /// <summary>
    /// The last CSV column. It is written as "ja" when true and left empty when false.
    /// </summary>
    private bool   _abweichung;
    /// <summary>
    /// The fields from here to the end are neither exported by ToCsv nor named in Bezeichnung. They
    /// still take part in Equals and GetHashCode, so two records that produce the same CSV row can
    /// differ here.
    /// </summary>
    private string _gtin;
    private string _artikeltext;
    private string _warengruppe;
    private string _warengruppenbez;
    private string _kassenid;
    private short _ustid;
    private int   _tseid;
    private int   _tsetanr;
    private string _tsetastart;
    private string _tsetaende;
    private string _tsetavorgangsart;
    private int   _tsetasignaturzaehler;
    private string _tsetasignatur;
    private string _tsetafehler;
    private string _tsetavorgangsdaten;
    private decimal _vksollnetto;
    private decimal _posrabattnetto;
    private decimal _vkaktnetto;
    private int    _zahlungsarttyp;
    private decimal _basispreis;
    private decimal _basispreisnetto;
    private string _gvtyp;
    private decimal _vkaktgesamtnetto;

    /// <summary>
    /// CTOR
    /// </summary>
    public Kajo()
      : this(new KajoPruefsummenErsteller())
    { 
    }

    /// <summary>
    /// Standard-CTOR
    /// </summary>
    public Kajo(IKajoPruefsummenErsteller kajoPruefsummenErsteller)
    {
      // Both constructors end here. The parameterless one passes a new KajoPruefsummenErsteller,
      // and the other accepts any builder. There is no null check, so a null builder is stored as
      // is; ToString would then throw NullReferenceException, while Equals and GetHashCode handle
      // null.
      _KajoPruefsummenErsteller = kajoPruefsummenErsteller;
    }

    /// <summary>
    /// Typed comparison used by IEquatable consumers such as generic collections. Unlike
    /// Equals(object) it does not check the runtime type, so here a derived instance can equal a
    /// plain Kajo whose fields match.
    /// </summary>
    public bool Equals(Kajo other)
    {
      // A null argument never equals an existing instance.
      if (ReferenceEquals(null, other)) return false;
      // The same reference is equal without walking the long field list below.
      if (ReferenceEquals(this, other)) return true;

      // The leading true lets every field line begin with &&, so lines can be added or removed the
      // same way. Any differing field makes the result false. Strings compare by ordinal ==, and
      // decimals compare by value, so 1.0m equals 1.00m. When adding a field, add it here and in
      // GetHashCode, or equal records may hash differently.
      return true
        && object.Equals(_KajoPruefsummenErsteller, other._KajoPruefsummenErsteller)
        && _DezimalTrennzeichen == other._DezimalTrennzeichen
        && _id == other._id
        && _mandant == other._mandant
        && _keyfili == other._keyfili
        && _filiale == other._filiale
        && _kasse == other._kasse
        && _keykast == other._keykast
        && _lfdnr == other._lfdnr
        && _bonpos == other._bonpos
        && _bonnr == other._bonnr
        && _kennzeichen == other._kennzeichen
        && _datum.Equals(other._datum)
        && _bonart == other._bonart
        && _positionen == other._positionen
        && _zahlungspos == other._zahlungspos
        && _schulungsmodus == other._schulungsmodus
        && _bonstatus == other._bonstatus
        && _posstatus == other._posstatus
        && _bonendsumme == other._bonendsumme
        && _bonrabatt == other._bonrabatt
        && _redgru == other._redgru
        && _posart == other._posart
        && _artikelnummer == other._artikelnummer
        && _groesse == other._groesse
        && _menge == other._menge
        && _vksoll == other._vksoll
        && _vkakt == other._vkakt
        && _vkist == other._vkist
        && _posrabatt == other._posrabatt
        && _vkaktgesamt == other._vkaktgesamt
        && _vkistgesamt == other._vkistgesamt
        && _vkistgesamtnetto == other._vkistgesamtnetto
        && _zahlungsart == other._zahlungsart
        && _zahlbetrag == other._zahlbetrag
        && _zahlwaehrung == other._zahlwaehrung
        && _zahlkurs == other._zahlkurs
        && _zahlwaehrungbetrag == other._zahlwaehrungbetrag
        && _bemerkung == other._bemerkung
        && _artikelverkaufmenge == other._artikelverkaufmenge
        && _artikelverkaufwert == other._artikelverkaufwert
        && _furniturverkaufmenge == other._furniturverkaufmenge
        && _furniturverkaufwert == other._furniturverkaufwert
        && _artikelruecknahmemenge == other._artikelruecknahmemenge
        && _artikelruecknahmewert == other._artikelruecknahmewert
        && _furniturruecknahmemenge == other._furniturruecknahmemenge
        && _furniturruecknahmewert == other._furniturruecknahmewert
        && _umsatzmenge == other._umsatzmenge
        && _umsatzwert == other._umsatzwert
        && _rundungsdifferenz == other._rundungsdifferenz
        && _rundungsdifferenzmwst == other._rundungsdifferenzmwst
        && _gutschriftenplusmenge == other._gutschriftenplusmenge
        && _gutschriftenpluswert == other._gutschriftenpluswert
        && _gutscheinplusmenge == other._gutscheinplusmenge
        && _gutscheinpluswert == other._gutscheinpluswert
        && _anzahlungplusmenge == other._anzahlungplusmenge
        && _anzahlungpluswert == other._anzahlungpluswert
        && _gutschriftenminusmenge == other._gutschriftenminusmenge
        && _gutschriftenminuswert == other._gutschriftenminuswert
        && _gutscheinminusmenge == other._gutscheinminusmenge
        && _gutscheinminuswert == other._gutscheinminuswert
        && _anzahlungminusmenge == other._anzahlungminusmenge
        && _anzahlungminuswert == other._anzahlungminuswert
        && _bonrabattmenge == other._bonrabattmenge
        && _bonrabattwert == other._bonrabattwert
        && _gesamtumsatz == other._gesamtumsatz
        && _kartengutschriftmenge == other._kartengutschriftmenge
        && _kartengutschriftwert == other._kartengutschriftwert
        && _kartenzahlungmenge == other._kartenzahlungmenge
        && _kartenzahlungwert == other._kartenzahlungwert
        && _lastschriftmenge == other._lastschriftmenge
        && _lastschriftwert == other._lastschriftwert
        && _ueberweisungmenge == other._ueberweisungmenge
        && _ueberweisungwert == other._ueberweisungwert
        && _frei1menge == other._frei1menge
        && _frei1wert == other._frei1wert
        && _frei2menge == other._frei2menge
        && _frei2wert == other._frei2wert
        && _frei3menge == other._frei3menge
        && _frei3wert == other._frei3wert
        && _frei4menge == other._frei4menge
        && _frei4wert == other._frei4wert
        && _barumsatz == other._barumsatz
        && _bareinlagemenge == other._bareinlagemenge & _bareinlage == other._bareinlage
        && _bareinlagewaehrung == other._bareinlagewaehrung
        && _barentnahmemenge == other._barentnahmemenge
        && _barentnahme == other._barentnahme
        && _barentnahmewaehrung == other._barentnahmewaehrung
        && _ausgabenmenge == other._ausgabenmenge
        && _ausgabenwert == other._ausgabenwert
        && _bisherplusdifferenzmenge == other._bisherplusdifferenzmenge
        && _bisherplusdifferenz == other._bisherplusdifferenz
        && _bisherplusdifferenzwaehrung == other._bisherplusdifferenzwaehrung
        && _bisherminusdifferenzmenge == other._bisherminusdifferenzmenge
        && _bisherminusdifferenz == other._bisherminusdifferenz
        && _bisherminusdifferenzwaehrung == other._bisherminusdifferenzwaehrung
        && _pluskassendifferenzmenge == other._pluskassendifferenzmenge
        && _pluskassendifferenz == other._pluskassendifferenz
        && _pluskassendifferenzwaehrung == other._pluskassendifferenzwaehrung
        && _minuskassendifferenzmenge == other._minuskassendifferenzmenge
        && _minuskassendifferenz == other._minuskassendifferenz
        && _minuskassendifferenzwaehrung == other._minuskassendifferenzwaehrung
        && _zaehlungmenge == other._zaehlungmenge
        && _zaehlungeinheit == other._zaehlungeinheit
        && _zaehlungwert == other._zaehlungwert
        && _barzaehlung == other._barzaehlung
        && _barsollbestand == other._barsollbestand
        && _bardifferenz == other._bardifferenz
        && _bargeldmenge == other._bargeldmenge
        && _bargeldwert == other._bargeldwert
        && _rueckgeldmenge == other._rueckgeldmenge
        && _rueckgeldwert == other._rueckgeldwert
        && _bewegung == other._bewegung
        && _abschlussentnahmemenge == other._abschlussentnahmemenge
        && _abschlussentnahme == other._abschlussentnahme
        && _abschlussentnahmewaehrung == other._abschlussentnahmewaehrung
        && _waehrung == other._waehrung
        && _waehrungbetrag == other._waehrungbetrag
        && _startgeld == other._startgeld
        && _bonstornomenge == other._bonstornomenge
        && _bonstornowert == other._bonstornowert
        && _posstornomenge == other._posstornomenge
        && _posstornowert == other._posstornowert
        && _zahlungstornomenge == other._zahlungstornomenge
        && _zahlungstornowert == other._zahlungstornowert
        && _posrabattmenge == other._posrabattmenge
        && _posrabattwert == other._posrabattwert
        && _mwstsatz == other._mwstsatz
        && _mwstplus == other._mwstplus
        && _mwstminus == other._mwstminus
        && _details == other._details
        && _pruefsumme == other._pruefsumme
        && _vergleich == other._vergleich
        && _bontext == other._bontext
        && _versionkasse == other._versionkasse
        && _versiontools == other._versiontools
        && _abweichung == other._abweichung
        && _gtin == other._gtin
        && _artikeltext == other._artikeltext
        && _warengruppe == other._warengruppe
        && _warengruppenbez == other._warengruppenbez
        && _kassenid == other._kassenid
        && _ustid == other._ustid
        && _tseid == other._tseid
        && _tsetanr == other._tsetanr
        && _tsetastart == other._tsetastart
        && _tsetaende == other._tsetaende
        && _tsetavorgangsart == other._tsetavorgangsart
        && _tsetasignaturzaehler == other._tsetasignaturzaehler
        && _tsetasignatur == other._tsetasignatur
        && _tsetafehler == other._tsetafehler
        && _tsetavorgangsdaten == other._tsetavorgangsdaten
        && _vksollnetto == other._vksollnetto
        && _posrabattnetto == other._posrabattnetto
        && _vkaktnetto == other._vkaktnetto
        && _zahlungsarttyp == other._zahlungsarttyp
        && _basispreis == other._basispreis
        && _basispreisnetto == other._basispreisnetto
        && _gvtyp == other._gvtyp
        && _vkaktgesamtnetto == other._vkaktgesamtnetto
        ;
    }

    /// <summary>
    /// Object-typed override used by non-generic callers and, through the static object.Equals, by
    /// the == and != operators.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (ReferenceEquals(null, obj)) return false;
      if (ReferenceEquals(this, obj)) return true;
      // Requires an exact runtime type match. A subclass instance therefore never equals a plain
      // Kajo through this overload, and the cast below cannot fail.
      if (obj.GetType() != GetType()) return false;
      
      // Hands the field comparison to the typed Equals.
      return Equals((Kajo) obj);
    }

    /// <summary>
    /// Combines the same fields Equals compares, in the same order, so equal instances get equal
    /// hashes. Every field can be changed through its setter, so changing a property of an instance
    /// already used as a dictionary key or set member leaves it filed under its old hash.
    /// </summary>
    public override int GetHashCode()
    {
      // unchecked lets the repeated multiplication by 397 wrap around on int overflow instead of
      // throwing, even if the project is compiled with overflow checking on.
      unchecked
      {
        // The seed is the builder's hash, or 0 when the builder is null. With the parameterless
        // constructor this depends on how KajoPruefsummenErsteller hashes.
        var hashCode                         = (_KajoPruefsummenErsteller != null ? _KajoPruefsummenErsteller.GetHashCode() : 0);
        // Each step multiplies the running value by 397 and XORs in the next field; null strings
        // contribute 0. Example: a running value of 1 with a null separator gives 1*397 ^ 0 = 397.
        // An id of 5 then gives 397*397 ^ 5 = 157609 ^ 5 = 157612.
        hashCode = (hashCode * 397) ^ (_DezimalTrennzeichen != null ? _DezimalTrennzeichen.GetHashCode() : 0);
        // int fields are XORed in directly, as their own hash.
        hashCode = (hashCode * 397) ^ _id;
        // byte, short, bool, decimal and DateTime fields go in through their GetHashCode. For
        // decimal this gives 1.0m and 1.00m the same hash, in line with Equals.
        hashCode = (hashCode * 397) ^ _mandant.GetHashCode();
        hashCode = (hashCode * 397) ^ _keyfili;
        hashCode = (hashCode * 397) ^ _filiale;
        hashCode = (hashCode * 397) ^ _kasse.GetHashCode();
        hashCode = (hashCode * 397) ^ _keykast;
        hashCode = (hashCode * 397) ^ _lfdnr;
        hashCode = (hashCode * 397) ^ _bonpos;
        // Strings hash by content. On .NET Core and later that hash differs between process runs,
        // so these hash values must not be stored or sent elsewhere.
        hashCode = (hashCode * 397) ^ (_bonnr != null ? _bonnr.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ (_kennzeichen != null ? _kennzeichen.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ _datum.GetHashCode();
        hashCode = (hashCode * 397) ^ (_bonart != null ? _bonart.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ _positionen.GetHashCode();
        hashCode = (hashCode * 397) ^ _zahlungspos.GetHashCode();
        hashCode = (hashCode * 397) ^ (_schulungsmodus != null ? _schulungsmodus.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ (_bonstatus != null ? _bonstatus.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ (_posstatus != null ? _posstatus.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ _bonendsumme.GetHashCode();
        hashCode = (hashCode * 397) ^ _bonrabatt.GetHashCode();
        hashCode = (hashCode * 397) ^ (_redgru != null ? _redgru.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ (_posart != null ? _posart.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ (_artikelnummer != null ? _artikelnummer.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ (_groesse != null ? _groesse.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ _menge;
        hashCode = (hashCode * 397) ^ _vksoll.GetHashCode();
        hashCode = (hashCode * 397) ^ _vkakt.GetHashCode();
        hashCode = (hashCode * 397) ^ _vkist.GetHashCode();
        hashCode = (hashCode * 397) ^ _posrabatt.GetHashCode();
        hashCode = (hashCode * 397) ^ _vkaktgesamt.GetHashCode();
        hashCode = (hashCode * 397) ^ _vkistgesamt.GetHashCode();
        hashCode = (hashCode * 397) ^ _vkistgesamtnetto.GetHashCode();
        hashCode = (hashCode * 397) ^ (_zahlungsart != null ? _zahlungsart.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ _zahlbetrag.GetHashCode();
        hashCode = (hashCode * 397) ^ (_zahlwaehrung != null ? _zahlwaehrung.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ _zahlkurs.GetHashCode();
        hashCode = (hashCode * 397) ^ _zahlwaehrungbetrag.GetHashCode();
        hashCode = (hashCode * 397) ^ (_bemerkung != null ? _bemerkung.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ _artikelverkaufmenge;
        hashCode = (hashCode * 397) ^ _artikelverkaufwert.GetHashCode();
        hashCode = (hashCode * 397) ^ _furniturverkaufmenge;
        hashCode = (hashCode * 397) ^ _furniturverkaufwert.GetHashCode();
        hashCode = (hashCode * 397) ^ _artikelruecknahmemenge;
        hashCode = (hashCode * 397) ^ _artikelruecknahmewert.GetHashCode();
        hashCode = (hashCode * 397) ^ _furniturruecknahmemenge;
        hashCode = (hashCode * 397) ^ _furniturruecknahmewert.GetHashCode();
        hashCode = (hashCode * 397) ^ _umsatzmenge;
        hashCode = (hashCode * 397) ^ _umsatzwert.GetHashCode();
        hashCode = (hashCode * 397) ^ _rundungsdifferenz.GetHashCode();
        hashCode = (hashCode * 397) ^ _rundungsdifferenzmwst.GetHashCode();
        hashCode = (hashCode * 397) ^ _gutschriftenplusmenge;
        hashCode = (hashCode * 397) ^ _gutschriftenpluswert.GetHashCode();
        hashCode = (hashCode * 397) ^ _gutscheinplusmenge;
        hashCode = (hashCode * 397) ^ _gutscheinpluswert.GetHashCode();
        hashCode = (hashCode * 397) ^ _anzahlungplusmenge;
        hashCode = (hashCode * 397) ^ _anzahlungpluswert.GetHashCode();
        hashCode = (hashCode * 397) ^ _gutschriftenminusmenge;
        hashCode = (hashCode * 397) ^ _gutschriftenminuswert.GetHashCode();
        hashCode = (hashCode * 397) ^ _gutscheinminusmenge;
        hashCode = (hashCode * 397) ^ _gutscheinminuswert.GetHashCode();
        hashCode = (hashCode * 397) ^ _anzahlungminusmenge;
        hashCode = (hashCode * 397) ^ _anzahlungminuswert.GetHashCode();
        hashCode = (hashCode * 397) ^ _bonrabattmenge;
        hashCode = (hashCode * 397) ^ _bonrabattwert.GetHashCode();
        hashCode = (hashCode * 397) ^ _gesamtumsatz.GetHashCode();
        hashCode = (hashCode * 397) ^ _kartengutschriftmenge;
        hashCode = (hashCode * 397) ^ _kartengutschriftwert.GetHashCode();
        hashCode = (hashCode * 397) ^ _kartenzahlungmenge;
        hashCode = (hashCode * 397) ^ _kartenzahlungwert.GetHashCode();
        hashCode = (hashCode * 397) ^ _lastschriftmenge;
        hashCode = (hashCode * 397) ^ _lastschriftwert.GetHashCode();
        hashCode = (hashCode * 397) ^ _ueberweisungmenge;
        hashCode = (hashCode * 397) ^ _ueberweisungwert.GetHashCode();
        hashCode = (hashCode * 397) ^ _frei1menge;
        hashCode = (hashCode * 397) ^ _frei1wert.GetHashCode();
        hashCode = (hashCode * 397) ^ _frei2menge;
        hashCode = (hashCode * 397) ^ _frei2wert.GetHashCode();
        hashCode = (hashCode * 397) ^ _frei3menge;
        hashCode = (hashCode * 397) ^ _frei3wert.GetHashCode();
        hashCode = (hashCode * 397) ^ _frei4menge;
        hashCode = (hashCode * 397) ^ _frei4wert.GetHashCode();
        hashCode = (hashCode * 397) ^ _barumsatz.GetHashCode();
        hashCode = (hashCode * 397) ^ _bareinlagemenge;
        hashCode = (hashCode * 397) ^ _bareinlage.GetHashCode();
        hashCode = (hashCode * 397) ^ _bareinlagewaehrung.GetHashCode();
        hashCode = (hashCode * 397) ^ _barentnahmemenge;
        hashCode = (hashCode * 397) ^ _barentnahme.GetHashCode();
        hashCode = (hashCode * 397) ^ _barentnahmewaehrung.GetHashCode();
        hashCode = (hashCode * 397) ^ _ausgabenmenge;
        hashCode = (hashCode * 397) ^ _ausgabenwert.GetHashCode();
        hashCode = (hashCode * 397) ^ _bisherplusdifferenzmenge;
        hashCode = (hashCode * 397) ^ _bisherplusdifferenz.GetHashCode();
        hashCode = (hashCode * 397) ^ _bisherplusdifferenzwaehrung.GetHashCode();
        hashCode = (hashCode * 397) ^ _bisherminusdifferenzmenge;
        hashCode = (hashCode * 397) ^ _bisherminusdifferenz.GetHashCode();
        hashCode = (hashCode * 397) ^ _bisherminusdifferenzwaehrung.GetHashCode();
        hashCode = (hashCode * 397) ^ _pluskassendifferenzmenge;
        hashCode = (hashCode * 397) ^ _pluskassendifferenz.GetHashCode();
        hashCode = (hashCode * 397) ^ _pluskassendifferenzwaehrung.GetHashCode();
        hashCode = (hashCode * 397) ^ _minuskassendifferenzmenge;
        hashCode = (hashCode * 397) ^ _minuskassendifferenz.GetHashCode();
        hashCode = (hashCode * 397) ^ _minuskassendifferenzwaehrung.GetHashCode();
        hashCode = (hashCode * 397) ^ _zaehlungmenge;
        hashCode = (hashCode * 397) ^ _zaehlungeinheit.GetHashCode();
        hashCode = (hashCode * 397) ^ _zaehlungwert.GetHashCode();
        hashCode = (hashCode * 397) ^ _barzaehlung.GetHashCode();
        hashCode = (hashCode * 397) ^ _barsollbestand.GetHashCode();
        hashCode = (hashCode * 397) ^ _bardifferenz.GetHashCode();
        hashCode = (hashCode * 397) ^ _bargeldmenge;
        hashCode = (hashCode * 397) ^ _bargeldwert.GetHashCode();
        hashCode = (hashCode * 397) ^ _rueckgeldmenge;
        hashCode = (hashCode * 397) ^ _rueckgeldwert.GetHashCode();
        hashCode = (hashCode * 397) ^ _bewegung.GetHashCode();
        hashCode = (hashCode * 397) ^ _abschlussentnahmemenge;
        hashCode = (hashCode * 397) ^ _abschlussentnahme.GetHashCode();
        hashCode = (hashCode * 397) ^ _abschlussentnahmewaehrung.GetHashCode();
        hashCode = (hashCode * 397) ^ (_waehrung != null ? _waehrung.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ _waehrungbetrag.GetHashCode();
        hashCode = (hashCode * 397) ^ _startgeld.GetHashCode();
        hashCode = (hashCode * 397) ^ _bonstornomenge;
        hashCode = (hashCode * 397) ^ _bonstornowert.GetHashCode();
        hashCode = (hashCode * 397) ^ _posstornomenge;
        hashCode = (hashCode * 397) ^ _posstornowert.GetHashCode();
        hashCode = (hashCode * 397) ^ _zahlungstornomenge;
        hashCode = (hashCode * 397) ^ _zahlungstornowert.GetHashCode();
        hashCode = (hashCode * 397) ^ _posrabattmenge;
        hashCode = (hashCode * 397) ^ _posrabattwert.GetHashCode();
        hashCode = (hashCode * 397) ^ _mwstsatz.GetHashCode();
        hashCode = (hashCode * 397) ^ _mwstplus.GetHashCode();
        hashCode = (hashCode * 397) ^ _mwstminus.GetHashCode();
        hashCode = (hashCode * 397) ^ (_details != null ? _details.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ (_pruefsumme != null ? _pruefsumme.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ (_vergleich != null ? _vergleich.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ (_bontext != null ? _bontext.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ (_versionkasse != null ? _versionkasse.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ (_versiontools != null ? _versiontools.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ _abweichung.GetHashCode();
        hashCode = (hashCode * 397) ^ (_gtin != null ? _gtin.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ (_artikeltext != null ? _artikeltext.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ (_warengruppe != null ? _warengruppe.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ (_warengruppenbez != null ? _warengruppenbez.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ (_kassenid != null ? _kassenid.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ _ustid.GetHashCode();
        hashCode = (hashCode * 397) ^ _tseid;
        hashCode = (hashCode * 397) ^ _tsetanr;
        hashCode = (hashCode * 397) ^ (_tsetastart != null ? _tsetastart.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ (_tsetaende != null ? _tsetaende.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ (_tsetavorgangsart != null ? _tsetavorgangsart.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ _tsetasignaturzaehler;
        hashCode = (hashCode * 397) ^ (_tsetasignatur != null ? _tsetasignatur.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ (_tsetafehler != null ? _tsetafehler.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ (_tsetavorgangsdaten != null ? _tsetavorgangsdaten.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ _vksollnetto.GetHashCode();
        hashCode = (hashCode * 397) ^ _posrabattnetto.GetHashCode();
        hashCode = (hashCode * 397) ^ _vkaktnetto.GetHashCode();
        hashCode = (hashCode * 397) ^ _zahlungsarttyp;
        hashCode = (hashCode * 397) ^ _basispreis.GetHashCode();
        hashCode = (hashCode * 397) ^ _basispreisnetto.GetHashCode();
        hashCode = (hashCode * 397) ^ (_gvtyp != null ? _gvtyp.GetHashCode() : 0);
        // The last field in this sequence matches the last field compared in Equals. Keep both
        // lists in the same order and length.
        hashCode = (hashCode * 397) ^ _vkaktgesamtnetto.GetHashCode();
        return hashCode;
      }
    }

    /// <summary>
    /// Uses the static object.Equals, so two null references are equal and null never equals an
    /// instance. Otherwise the virtual Equals(object), with its exact-type check, decides.
    /// </summary>
    public static bool operator ==(Kajo left, Kajo right)
    {
      return Equals(left, right);
    }

    /// <summary>
    /// Defined as the negation of the same call, so == and != always agree.
    /// </summary>
    public static bool operator !=(Kajo left, Kajo right)
    {
      return !Equals(left, right);
    }

    /// <summary>
    /// Key handed to the base class as name/value pairs for ErzeugeID, in a fixed order. It reads
    /// the public properties, so it reflects the current field contents.
    /// </summary>
    protected override Dictionary<string, object> _ErmittleID()
    {
      // Example: a record with id 12, mandant 1, keyfili 3, kasse 2, keykast 7, lfdnr 40 and
      // bonpos 1 passes exactly those seven values under these names. filiale, datum and bonnr
      // play no part, so two records that differ only there share a key.
      return ErzeugeID("id", id, "mandant", mandant, "keyfili", keyfili, "kasse", kasse, "keykast", keykast, "lfdnr", lfdnr, "bonpos", bonpos);
    }

    /// <summary>
    /// Liefert die Pruefsumme
    /// </summary>
    public override string ToString()
    {
      // Returns the checksum text the injected builder produces for this instance, not a list of
      // fields, so debuggers and string interpolation show that text. It is independent of the
      // stored pruefsumme field.
      return _KajoPruefsummenErsteller.ErstellePruefsummeFuer(this);
    }

    /// <summary>
    /// Liefert die Eigenschafte der Instanz als csv
    /// </summary>
    public virtual string ToCsv(string dezimalTrennzeichen, bool exportiereBonText)
    {
      // The separator is kept in a field because _WandleDecimalInString reads it from there; null
      // or empty falls back to a comma. The field stays set after the call and is part of Equals,
      // so an instance exported with "." no longer equals an otherwise identical one exported with
      // "," or never exported.
      _DezimalTrennzeichen = string.IsNullOrEmpty(dezimalTrennzeichen) ? "," : dezimalTrennzeichen;
      // Each value is converted with an empty field name, so _WandleInString returns only the
      // value plus ";", and the row is their plain concatenation. The order must match the column
      // names in Bezeichnung, because moving or adding a value here without changing that header
      // shifts every later column. Each generic argument must match the property's type, since the
      // converter unboxes with an exact cast.
      var csv = this._WandleInString<int>(string.Empty, id)
                + this._WandleInString<byte>(string.Empty, mandant)
                + this._WandleInString<int>(string.Empty, keyfili)
                + this._WandleInString<int>(string.Empty, filiale)
                + this._WandleInString<byte>(string.Empty, kasse)
                + this._WandleInString<int>(string.Empty, keykast)
                + this._WandleInString<int>(string.Empty, lfdnr)
                + this._WandleInString<int>(string.Empty, bonpos)
                + this._WandleInString<string>(string.Empty, bonnr)
                + this._WandleInString<string>(string.Empty, kennzeichen)
                + this._WandleInString<DateTime>(string.Empty, datum)
                + this._WandleInString<string>(string.Empty, bonart)
                + this._WandleInString<short>(string.Empty, positionen)
                + this._WandleInString<byte>(string.Empty, zahlungspos)
                + this._WandleInString<string>(string.Empty, schulungsmodus)
                + this._WandleInString<string>(string.Empty, bonstatus)
                + this._WandleInString<string>(string.Empty, posstatus)
                + this._WandleInString<decimal>(string.Empty, bonendsumme)
                + this._WandleInString<decimal>(string.Empty, bonrabatt)
                + this._WandleInString<string>(string.Empty, redgru)
                + this._WandleInString<string>(string.Empty, posart)
                + this._WandleInString<string>(string.Empty, artikelnummer)
                + this._WandleInString<string>(string.Empty, groesse)
                + this._WandleInString<int>(string.Empty, menge)
                + this._WandleInString<decimal>(string.Empty, vksoll)
                + this._WandleInString<decimal>(string.Empty, vkakt)
                + this._WandleInString<decimal>(string.Empty, vkist)
                + this._WandleInString<decimal>(string.Empty, posrabatt)
                + this._WandleInString<decimal>(string.Empty, vkaktgesamt)
                + this._WandleInString<decimal>(string.Empty, vkistgesamt)
                + this._WandleInString<decimal>(string.Empty, vkistgesamtnetto)
                + this._WandleInString<string>(string.Empty, zahlungsart)
                + this._WandleInString<decimal>(string.Empty, zahlbetrag)
                + this._WandleInString<string>(string.Empty, zahlwaehrung)
                + this._WandleInString<decimal>(string.Empty, zahlkurs)
                + this._WandleInString<decimal>(string.Empty, zahlwaehrungbetrag)
                + this._WandleInString<string>(string.Empty, bemerkung)
                + this._WandleInString<int>(string.Empty, artikelverkaufmenge)
                + this._WandleInString<decimal>(string.Empty, artikelverkaufwert)
                + this._WandleInString<int>(string.Empty, furniturverkaufmenge)
                + this._WandleInString<decimal>(string.Empty, furniturverkaufwert)
                + this._WandleInString<int>(string.Empty, artikelruecknahmemenge)
                + this._WandleInString<decimal>(string.Empty, artikelruecknahmewert)
                + this._WandleInString<int>(string.Empty, furniturruecknahmemenge)
                + this._WandleInString<decimal>(string.Empty, furniturruecknahmewert)
                + this._WandleInString<int>(string.Empty, umsatzmenge)
                + this._WandleInString<decimal>(string.Empty, umsatzwert)
                + this._WandleInString<decimal>(string.Empty, rundungsdifferenz)
                + this._WandleInString<decimal>(string.Empty, rundungsdifferenzmwst)
                + this._WandleInString<int>(string.Empty, gutschriftenplusmenge)
                + this._WandleInString<decimal>(string.Empty, gutschriftenpluswert)
                + this._WandleInString<int>(string.Empty, gutscheinplusmenge)
                + this._WandleInString<decimal>(string.Empty, gutscheinpluswert)
                + this._WandleInString<int>(string.Empty, anzahlungplusmenge)
                + this._WandleInString<decimal>(string.Empty, anzahlungpluswert)
                + this._WandleInString<int>(string.Empty, gutschriftenminusmenge)
                + this._WandleInString<decimal>(string.Empty, gutschriftenminuswert)
                + this._WandleInString<int>(string.Empty, gutscheinminusmenge)
                + this._WandleInString<decimal>(string.Empty, gutscheinminuswert)
                + this._WandleInString<int>(string.Empty, anzahlungminusmenge)
                + this._WandleInString<decimal>(string.Empty, anzahlungminuswert)
                + this._WandleInString<int>(string.Empty, bonrabattmenge)
                + this._WandleInString<decimal>(string.Empty, bonrabattwert)
                + this._WandleInString<decimal>(string.Empty, gesamtumsatz)
                + this._WandleInString<int>(string.Empty, kartengutschriftmenge)
                + this._WandleInString<decimal>(string.Empty, kartengutschriftwert)
                + this._WandleInString<int>(string.Empty, kartenzahlungmenge)
                + this._WandleInString<decimal>(string.Empty, kartenzahlungwert)
                + this._WandleInString<int>(string.Empty, lastschriftmenge)
                + this._WandleInString<decimal>(string.Empty, lastschriftwert)
                + this._WandleInString<int>(string.Empty, ueberweisungmenge)
                + this._WandleInString<decimal>(string.Empty, ueberweisungwert)
                + this._WandleInString<int>(string.Empty, frei1menge)
                + this._WandleInString<decimal>(string.Empty, frei1wert)
                + this._WandleInString<int>(string.Empty, frei2menge)
                + this._WandleInString<decimal>(string.Empty, frei2wert)
                + this._WandleInString<int>(string.Empty, frei3menge)
                + this._WandleInString<decimal>(string.Empty, frei3wert)
                + this._WandleInString<int>(string.Empty, frei4menge)
                + this._WandleInString<decimal>(string.Empty, frei4wert)
                + this._WandleInString<decimal>(string.Empty, barumsatz)
                + this._WandleInString<int>(string.Empty, bareinlagemenge)
                + this._WandleInString<decimal>(string.Empty, bareinlage)
                + this._WandleInString<decimal>(string.Empty, bareinlagewaehrung)
                + this._WandleInString<int>(string.Empty, barentnahmemenge)
                + this._WandleInString<decimal>(string.Empty, barentnahme)
                + this._WandleInString<decimal>(string.Empty, barentnahmewaehrung)
                + this._WandleInString<int>(string.Empty, ausgabenmenge)
                + this._WandleInString<decimal>(string.Empty, ausgabenwert)
                + this._WandleInString<int>(string.Empty, bisherplusdifferenzmenge)
                + this._WandleInString<decimal>(string.Empty, bisherplusdifferenz)
                + this._WandleInString<decimal>(string.Empty, bisherplusdifferenzwaehrung)
                + this._WandleInString<int>(string.Empty, bisherminusdifferenzmenge)
                + this._WandleInString<decimal>(string.Empty, bisherminusdifferenz)
                + this._WandleInString<decimal>(string.Empty, bisherminusdifferenzwaehrung)
                + this._WandleInString<int>(string.Empty, pluskassendifferenzmenge)
                + this._WandleInString<decimal>(string.Empty, pluskassendifferenz)
                + this._WandleInString<decimal>(string.Empty, pluskassendifferenzwaehrung)
                + this._WandleInString<int>(string.Empty, minuskassendifferenzmenge)
                + this._WandleInString<decimal>(string.Empty, minuskassendifferenz)
                + this._WandleInString<decimal>(string.Empty, minuskassendifferenzwaehrung)
                + this._WandleInString<int>(string.Empty, zaehlungmenge)
                + this._WandleInString<decimal>(string.Empty, zaehlungeinheit)
                + this._WandleInString<decimal>(string.Empty, zaehlungwert)
                + this._WandleInString<decimal>(string.Empty, barzaehlung)
                + this._WandleInString<decimal>(string.Empty, barsollbestand)
                + this._WandleInString<decimal>(string.Empty, bardifferenz)
                + this._WandleInString<int>(string.Empty, bargeldmenge)
                + this._WandleInString<decimal>(string.Empty, bargeldwert)
                + this._WandleInString<int>(string.Empty, rueckgeldmenge)
                + this._WandleInString<decimal>(string.Empty, rueckgeldwert)
                + this._WandleInString<decimal>(string.Empty, bewegung)
                + this._WandleInString<int>(string.Empty, abschlussentnahmemenge)
                + this._WandleInString<decimal>(string.Empty, abschlussentnahme)
                + this._WandleInString<decimal>(string.Empty, abschlussentnahmewaehrung)
                + this._WandleInString<string>(string.Empty, waehrung)
                + this._WandleInString<decimal>(string.Empty, waehrungbetrag)
                + this._WandleInString<decimal>(string.Empty, startgeld)
                + this._WandleInString<int>(string.Empty, bonstornomenge)
                + this._WandleInString<decimal>(string.Empty, bonstornowert)
                + this._WandleInString<int>(string.Empty, posstornomenge)
                + this._WandleInString<decimal>(string.Empty, posstornowert)
                + this._WandleInString<int>(string.Empty, zahlungstornomenge)
                + this._WandleInString<decimal>(string.Empty, zahlungstornowert)
                + this._WandleInString<int>(string.Empty, posrabattmenge)
                + this._WandleInString<decimal>(string.Empty, posrabattwert)
                + this._WandleInString<decimal>(string.Empty, mwstsatz)
                + this._WandleInString<decimal>(string.Empty, mwstplus)
                + this._WandleInString<decimal>(string.Empty, mwstminus)
                + this._WandleInString<string>(string.Empty, details)
                + this._WandleInString<string>(string.Empty, versionkasse)
                + this._WandleInString<string>(string.Empty, versiontools)
                + this._WandleInString<string>(string.Empty, pruefsumme)
                + this._WandleInString<string>(string.Empty, exportiereBonText ? bontext : string.Empty)
                + this._WandleInString<bool>(string.Empty, abweichung);
      // The row ends with a semicolon after the abweichung value, while the header from
      // Bezeichnung has none after its last name. Example start: id 12 and mandant 1 give 12;1;
      // and a bonnr of ABC later appears as ABC in double quotes followed by a semicolon.
      return csv;
    }

    #region WandleInString
    /// <summary>
    /// Public entry to the same formatter ToCsv uses. With a non-empty feldname the result reads
    /// feldname, colon, space, value, semicolon. Decimals use whatever separator is stored, which
    /// is set to a comma first if none has been set yet.
    /// </summary>
    public string WandleInString<T>(string feldname, object wert)
    {
      return _WandleInString<T>(feldname, wert);
    }

    /// <summary>
    /// Overload for strings. The value is quoted, so null and "" both produce two quote characters
    /// followed by the semicolon.
    /// </summary>
    public string WandleInString(string feldname, string wert) => _WandleInString<string>(feldname, wert);

    /// <summary>
    /// Picks the formatter by comparing typeof(T) with each supported type in turn. wert arrives
    /// boxed, so each branch unboxes with an exact cast and throws InvalidCastException if the
    /// boxed type differs from T, for example an int passed with T = decimal. byte and short are
    /// unboxed as themselves and then widened to int for _WandleGanzzahlInString.
    /// </summary>
    private string _WandleInString<T>(string feldname, object wert)
    {
      string value;
      // For non-string types, a null wert gives an empty value instead of the
      // NullReferenceException that unboxing null would raise. Strings skip this test and reach
      // _WandleString. Any type not listed in the chain, such as long or double, ends in an
      // InvalidCastException whose message names the field.
      if (typeof (T) != typeof (string) && wert == null)
        value = "";
      else if (typeof (T) == typeof (string))
        value = this._WandleString<T>(wert);
      else if (typeof (T) == typeof (int))
        value = _WandleGanzzahlInString((int) wert);
      else if (typeof (T) == typeof (byte))
        value = _WandleGanzzahlInString((byte) wert);
      else if (typeof (T) == typeof (short))
        value = _WandleGanzzahlInString((short) wert);
      else if (typeof (T) == typeof (decimal))
        value = _WandleDecimalInString((decimal) wert);
      else if (typeof (T) == typeof (bool))
        value = _WandleBoolInString((bool) wert);
      else if (typeof (T) == typeof (DateTime))
        value = _WandleDateTimeInString((DateTime) wert);
      else
        throw new InvalidCastException(string.Format("Kajo.ToString(): {0} konnte nicht in einen String gewandelt werden.", feldname));

      // Example: an empty feldname with value 3 gives "3;", and feldname "menge" gives "menge:
      // 3;". The terminator is always a semicolon with no following space.
      return string.IsNullOrEmpty(feldname) ? value + ";" : feldname + ": " + value + ";";
    }

    /// <summary>
    /// Formats a DateTime in a fixed pattern; the DateTime's Kind is not written.
    /// </summary>
    private string _WandleDateTimeInString(DateTime wert)
    {
      // The invariant culture keeps the output independent of the machine's regional settings. HH
      // is the 24-hour clock, so 2:05:09 pm becomes 14:05:09, and the date part is a two-digit
      // day, a two-digit month and a four-digit year joined by dots.
      return wert.ToString("dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture);
    }

    private string _WandleBoolInString(bool wert)
    {
      // true becomes "ja" and false an empty value, so a false column shows up in the row as a
      // bare semicolon.
      return wert ? "ja" : "";
    }

    /// <summary>
    /// Formats a decimal with exactly two fractional digits and the stored separator.
    /// </summary>
    private string _WandleDecimalInString(decimal wert)
    {
      // The test is true only when no ToCsv call has set the separator yet, for example when the
      // public WandleInString is used first. The comma default is then written into the field,
      // which also changes Equals and GetHashCode for this instance.
      if (string.IsNullOrEmpty(_DezimalTrennzeichen))
        _DezimalTrennzeichen = ",";

      // A new NumberFormatInfo starts from invariant defaults, so only the decimal separator is
      // changed and the minus sign stays "-".
      var nf = new NumberFormatInfo{NumberDecimalSeparator = _DezimalTrennzeichen};
      // The 0 forces at least one integer digit and .00 forces exactly two rounded decimals. With
      // a comma separator, 1234.5m gives 1234,50, 0.004m gives 0,00 and -7.1m gives -7,10. No
      // group separators are written because the pattern has none.
      return wert.ToString("############0.00", nf);
    }

    /// <summary>
    /// Shared by int, byte and short after widening to int.
    /// </summary>
    private string _WandleGanzzahlInString(int wert)
    {
      // The invariant culture writes plain digits with a leading "-" for negatives, so -15 gives
      // -15 on every machine.
      return wert.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Wraps the value in double quotes. String concatenation turns a null value into nothing, so
    /// null becomes two quote characters. Quote characters or semicolons inside the text are
    /// written unchanged.
    /// </summary>
    private string _WandleString<T>(object wert)
    {
      return "\"" + wert + "\"";
    }
    #endregion

    /// <summary>
    /// Left out of data-contract serialization. It returns an empty string for every record, so all
    /// Kajo instances report the same Kennzeichen; the lowercase kennzeichen property holds the
    /// stored value.
    /// </summary>
    [IgnoreDataMember]
    public override IComparable Kennzeichen { get { return string.Empty; } }

    /// <summary>
    /// Also fixed to an empty string and left out of serialization. The record's key fields are
    /// exposed through _ErmittleID instead.
    /// </summary>
    [IgnoreDataMember]
    public override object Schluessel { get { return string.Empty; } }

    /// <summary>
    /// Header row for ToCsv, also left out of serialization.
    /// </summary>
    [IgnoreDataMember]
    public override string Bezeichnung
    {
      get
      {
        // Column names in exactly the order ToCsv writes its values, joined by semicolons but with
        // none after Abweichung. The capitalization differs from the property names, for example
        // KeyFili for keyfili. There are no columns for the fields from gtin onward.
        return 
          "Id;Mandant;KeyFili;Filiale;Kasse;KeyKast;LfdNr;BonPos;BonNr;Kennzeichen;Datum;Bonart;Positionen;Zahlungspos;Schulungsmodus;BonStatus;" +
          "PosStatus;Bonendsumme;BonRabatt;Redgru;PosArt;ArtikelNummer;Groesse;Menge;VkSoll;VkAkt;VkIst;PosRabatt;VkAktGesamt;VkIstGesamt;VkIstGesamtNetto;" +
          "Zahlungsart;ZahlBetrag;ZahlWaehrung;ZahlKurs;ZahlWaehrungBetrag;Bemerkung;" +
          "ArtikelVerkaufMenge;ArtikelVerkaufWert;FurniturVerkaufMenge;FurniturVerkaufWert;ArtikelRuecknahmeMenge;ArtikelRuecknahmeWert;" +
          "FurniturRuecknahmeMenge;FurniturRuecknahmeWert;UmsatzMenge;UmsatzWert;RundungsDifferenz;RundungsDifferenzMwSt;GutschriftenPlusMenge;" +
          "GutschriftenPlusWert;GutscheinPlusMenge;GutscheinPlusWert;AnzahlungPlusMenge;AnzahlungPlusWert;GutschriftenMinusMenge;GutschriftenMinusWert;" +
          "GutscheinMinusMenge;GutscheinMinusWert;AnzahlungMinusMenge;AnzahlungMinusWert;BonRabattMenge;BonRabattWert;GesamtUmsatz;KartengutschriftMenge;" +
          "KartengutschriftWert;KartenzahlungMenge;KartenzahlungWert;LastschriftMenge;LastschriftWert;UeberweisungMenge;UeberweisungWert;" +
          "Frei1Menge;Frei1Wert;Frei2Menge;Frei2Wert;Frei3Menge;Frei3Wert;Frei4Menge;Frei4Wert;BarUmsatz;BarEinlageMenge;BarEinlage;BarEinlageWaehrung;" +
          "BarEntnahmeMenge;BarEntnahme;BarEntnahmeWaehrung;AusgabenMenge;AusgabenWert;BisherPlusDifferenzMenge;BisherPlusDifferenz;BisherPlusDifferenzWaehrung;" +
          "BisherMinusDifferenzMenge;BisherMinusDifferenz;BisherMinusDifferenzWaehrung;PlusKassenDifferenzMenge;PlusKassenDifferenz;PlusKassenDifferenzWaehrung;" +
          "MinusKassenDifferenzMenge;MinusKassenDifferenz;MinusKassenDifferenzWaehrung;ZaehlungMenge;ZaehlungEinheit;ZaehlungWert;BarZaehlung;BarSollbestand;BarDifferenz;" +
          "BargeldMenge;BargeldWert;RueckgeldMenge;RueckgeldWert;Bewegung;AbschlussEntnahmeMenge;AbschlussEntnahme;AbschlussEntnahmeWaehrung;Waehrung;WaehrungBetrag;" +
          "Startgeld;BonStornoMenge;BonStornoWert;PosStornoMenge;PosStornoWert;ZahlungStornoMenge;ZahlungStornoWert;PosRabattMenge;PosRabattWert;MwStSatz;MwStPlus;" +
          "MwStMinus;Details;Versionkasse;Versiontools;PruefSumme;BonText;Abweichung";
      }
    }

    /// <summary>
    /// Separate from the lowercase mandant property: the getter always returns 0 and the setter
    /// discards the value. The stored value is reachable only through mandant.
    /// </summary>
    public byte Mandant
    {
      get { return 0; }
      set { }
    }

    #region properties
    /// <summary>
    /// First CSV column and first key part in _ErmittleID. Like every property below, the setter
    /// passes the property name and the field by reference to CheckPropertyChanged and assigns
    /// nothing itself, so the field changes only through that call. Keep the name string in step
    /// with the property when renaming.
    /// </summary>
    public int id
    {
      get { return _id; }
      set { CheckPropertyChanged("id", ref _id, ref value); }
    }

    /// <summary>
    /// The property that holds the stored value behind the key part mandant. As a byte it ranges
    /// from 0 to 255, and it is exported through int formatting.
    /// </summary>
    public byte mandant
    {
      get { return _mandant; }
      set { CheckPropertyChanged("mandant", ref _mandant, ref value); }
    }

    /// <summary>
    /// Key part, exported as a plain invariant integer.
    /// </summary>
    public int keyfili
    {
      get { return _keyfili; }
      set { CheckPropertyChanged("keyfili", ref _keyfili, ref value); }
    }

    /// <summary>
    /// Compared, hashed and exported like the integers around it, but not part of the key.
    /// </summary>
    public int filiale
    {
      get { return _filiale; }
      set { CheckPropertyChanged("filiale", ref _filiale, ref value); }
    }

    /// <summary>
    /// byte key part, from 0 to 255, widened to int for export.
    /// </summary>
    public byte kasse
    {
      get { return _kasse; }
      set { CheckPropertyChanged("kasse", ref _kasse, ref value); }
    }

    public int keykast
    {
      get { return _keykast; }
      set { CheckPropertyChanged("keykast", ref _keykast, ref value); }
    }

    /// <summary>
    /// Key part, exported right after keykast.
    /// </summary>
    public int lfdnr
    {
      get { return _lfdnr; }
      set { CheckPropertyChanged("lfdnr", ref _lfdnr, ref value); }
    }

    /// <summary>
    /// Last key part and the last value before the first quoted text column.
    /// </summary>
    public int bonpos
    {
      get { return _bonpos; }
      set { CheckPropertyChanged("bonpos", ref _bonpos, ref value); }
    }

    /// <summary>
    /// Ninth CSV value and the first one written in double quotes.
    /// </summary>
    [StringLaenge(100)]
    public string bonnr
    {
      get { return _bonnr; }
      set { CheckPropertyChanged("bonnr", ref _bonnr, ref value); }
    }

    /// <summary>
    /// Declared with length 1. Not to be confused with the overridden Kennzeichen, which always
    /// returns an empty string.
    /// </summary>
    [StringLaenge(1)]
    public string kennzeichen
    {
      get { return _kennzeichen; }
      set { CheckPropertyChanged("kennzeichen", ref _kennzeichen, ref value); }
    }

    /// <summary>
    /// Exported in the fixed day.month.year pattern. Equals compares it with DateTime.Equals, which
    /// looks only at ticks, so two values with the same ticks but a different Kind are equal.
    /// </summary>
    public DateTime datum
    {
      get { return _datum; }
      set { CheckPropertyChanged("datum", ref _datum, ref value); }
    }

    [StringLaenge(20)]
    public string bonart
    {
      get { return _bonart; }
      set { CheckPropertyChanged("bonart", ref _bonart, ref value); }
    }

    /// <summary>
    /// short, widened to int for export.
    /// </summary>
    public short positionen
    {
      get { return _positionen; }
      set { CheckPropertyChanged("positionen", ref _positionen, ref value); }
    }

    /// <summary>
    /// byte, so it holds at most 255.
    /// </summary>
    public byte zahlungspos
    {
      get { return _zahlungspos; }
      set { CheckPropertyChanged("zahlungspos", ref _zahlungspos, ref value); }
    }

    /// <summary>
    /// Declared with length 4 and exported quoted, like every string.
    /// </summary>
    [StringLaenge(4)]
    public string schulungsmodus
    {
      get { return _schulungsmodus; }
      set { CheckPropertyChanged("schulungsmodus", ref _schulungsmodus, ref value); }
    }

    [StringLaenge(20)]
    public string bonstatus
    {
      get { return _bonstatus; }
      set { CheckPropertyChanged("bonstatus", ref _bonstatus, ref value); }
    }

    [StringLaenge(20)]
    public string posstatus
    {
      get { return _posstatus; }
      set { CheckPropertyChanged("posstatus", ref _posstatus, ref value); }
    }

    /// <summary>
    /// First decimal column, written with two fractional digits.
    /// </summary>
    public decimal bonendsumme
    {
      get { return _bonendsumme; }
      set { CheckPropertyChanged("bonendsumme", ref _bonendsumme, ref value); }
    }

    public decimal bonrabatt
    {
      get { return _bonrabatt; }
      set { CheckPropertyChanged("bonrabatt", ref _bonrabatt, ref value); }
    }

    [StringLaenge(3)]
    public string redgru
    {
      get { return _redgru; }
      set { CheckPropertyChanged("redgru", ref _redgru, ref value); }
    }

    [StringLaenge(20)]
    public string posart
    {
      get { return _posart; }
      set { CheckPropertyChanged("posart", ref _posart, ref value); }
    }

    [StringLaenge(16)]
    public string artikelnummer
    {
      get { return _artikelnummer; }
      set { CheckPropertyChanged("artikelnummer", ref _artikelnummer, ref value); }
    }

    [StringLaenge(7)]
    public string groesse
    {
      get { return _groesse; }
      set { CheckPropertyChanged("groesse", ref _groesse, ref value); }
    }

    /// <summary>
    /// Signed int, so a negative count is exported with a leading minus sign.
    /// </summary>
    public int menge
    {
      get { return _menge; }
      set { CheckPropertyChanged("menge", ref _menge, ref value); }
    }

    /// <summary>
    /// vksoll, vkakt and vkist keep this order in Equals, GetHashCode, ToCsv and the header. The
    /// class computes none of them from another; each is stored only as set.
    /// </summary>
    public decimal vksoll
    {
      get { return _vksoll; }
      set { CheckPropertyChanged("vksoll", ref _vksoll, ref value); }
    }

    public decimal vkakt
    {
      get { return _vkakt; }
      set { CheckPropertyChanged("vkakt", ref _vkakt, ref value); }
    }

    public decimal vkist
    {
      get { return _vkist; }
      set { CheckPropertyChanged("vkist", ref _vkist, ref value); }
    }

    public decimal posrabatt {
      get { return _posrabatt; }
      set { CheckPropertyChanged("posrabatt", ref _posrabatt, ref value); }
    }

    public decimal vkaktgesamt {
      get { return _vkaktgesamt; }
      set { CheckPropertyChanged("vkaktgesamt", ref _vkaktgesamt, ref value); }
    }

    public decimal vkistgesamt {
      get { return _vkistgesamt; }
      set { CheckPropertyChanged("vkistgesamt", ref _vkistgesamt, ref value); }
    }

    /// <summary>
    /// The only net amount that ToCsv exports. vksollnetto, posrabattnetto, vkaktnetto,
    /// basispreisnetto and vkaktgesamtnetto further down are not exported.
    /// </summary>
    public decimal vkistgesamtnetto {
      get { return _vkistgesamtnetto; }
      set { CheckPropertyChanged("vkistgesamtnetto", ref _vkistgesamtnetto, ref value); }
    }

    /// <summary>
    /// Text value. Its numeric neighbour zahlungsarttyp further down is not exported.
    /// </summary>
    [StringLaenge(20)]
    public string zahlungsart {
      get { return _zahlungsart; }
      set { CheckPropertyChanged("zahlungsart", ref _zahlungsart, ref value); }
    }

    public decimal zahlbetrag {
      get { return _zahlbetrag; }
      set { CheckPropertyChanged("zahlbetrag", ref _zahlbetrag, ref value); }
    }

    [StringLaenge(4)]
    public string zahlwaehrung {
      get { return _zahlwaehrung; }
      set { CheckPropertyChanged("zahlwaehrung", ref _zahlwaehrung, ref value); }
    }

    /// <summary>
    /// Rate exported with only two decimals, so extra digits are visible only in memory.
    /// </summary>
    public decimal zahlkurs {
      get { return _zahlkurs; }
      set { CheckPropertyChanged("zahlkurs", ref _zahlkurs, ref value); }
    }

    public decimal zahlwaehrungbetrag {
      get { return _zahlwaehrungbetrag; }
      set { CheckPropertyChanged("zahlwaehrungbetrag", ref _zahlwaehrungbetrag, ref value); }
    }

    /// <summary>
    /// Declared with length 254, the same as pruefsumme.
    /// </summary>
    [StringLaenge(254)]
    public string bemerkung {
      get { return _bemerkung; }
      set { CheckPropertyChanged("bemerkung", ref _bemerkung, ref value); }
    }

    /// <summary>
    /// First of the count and amount pairs. Each count is an int and its amount a decimal, and each
    /// pair stays together in every list in this class.
    /// </summary>
    public int artikelverkaufmenge {
      get { return _artikelverkaufmenge; }
      set { CheckPropertyChanged("artikelverkaufmenge", ref _artikelverkaufmenge, ref value); }
    }

    public decimal artikelverkaufwert {
      get { return _artikelverkaufwert; }
      set { CheckPropertyChanged("artikelverkaufwert", ref _artikelverkaufwert, ref value); }
    }

    public int furniturverkaufmenge {
      get { return _furniturverkaufmenge; }
      set { CheckPropertyChanged("furniturverkaufmenge", ref _furniturverkaufmenge, ref value); }
    }

    public decimal furniturverkaufwert {
      get { return _furniturverkaufwert; }
      set { CheckPropertyChanged("furniturverkaufwert", ref _furniturverkaufwert, ref value); }
    }

    public int artikelruecknahmemenge {
      get { return _artikelruecknahmemenge; }
      set { CheckPropertyChanged("artikelruecknahmemenge", ref _artikelruecknahmemenge, ref value); }
    }

    public decimal artikelruecknahmewert {
      get { return _artikelruecknahmewert; }
      set { CheckPropertyChanged("artikelruecknahmewert", ref _artikelruecknahmewert, ref value); }
    }

    public int furniturruecknahmemenge {
      get { return _furniturruecknahmemenge; }
      set { CheckPropertyChanged("furniturruecknahmemenge", ref _furniturruecknahmemenge, ref value); }
    }

    public decimal furniturruecknahmewert {
      get { return _furniturruecknahmewert; }
      set { CheckPropertyChanged("furniturruecknahmewert", ref _furniturruecknahmewert, ref value); }
    }

    public int umsatzmenge {
      get { return _umsatzmenge; }
      set { CheckPropertyChanged("umsatzmenge", ref _umsatzmenge, ref value); }
    }

    public decimal umsatzwert {
      get { return _umsatzwert; }
      set { CheckPropertyChanged("umsatzwert", ref _umsatzwert, ref value); }
    }

    public decimal rundungsdifferenz {
      get { return _rundungsdifferenz; }
      set { CheckPropertyChanged("rundungsdifferenz", ref _rundungsdifferenz, ref value); }
    }

    public decimal rundungsdifferenzmwst {
      get { return _rundungsdifferenzmwst; }
      set { CheckPropertyChanged("rundungsdifferenzmwst", ref _rundungsdifferenzmwst, ref value); }
    }

    public int gutschriftenplusmenge {
      get { return _gutschriftenplusmenge; }
      set { CheckPropertyChanged("gutschriftenplusmenge", ref _gutschriftenplusmenge, ref value); }
    }

    public decimal gutschriftenpluswert {
      get { return _gutschriftenpluswert; }
      set { CheckPropertyChanged("gutschriftenpluswert", ref _gutschriftenpluswert, ref value); }
    }

    public int gutscheinplusmenge {
      get { return _gutscheinplusmenge; }
      set { CheckPropertyChanged("gutscheinplusmenge", ref _gutscheinplusmenge, ref value); }
    }

    public decimal gutscheinpluswert {
      get { return _gutscheinpluswert; }
      set { CheckPropertyChanged("gutscheinpluswert", ref _gutscheinpluswert, ref value); }
    }

    public int anzahlungplusmenge {
      get { return _anzahlungplusmenge; }
      set { CheckPropertyChanged("anzahlungplusmenge", ref _anzahlungplusmenge, ref value); }
    }

    public decimal anzahlungpluswert {
      get { return _anzahlungpluswert; }
      set { CheckPropertyChanged("anzahlungpluswert", ref _anzahlungpluswert, ref value); }
    }

    public int gutschriftenminusmenge {
      get { return _gutschriftenminusmenge; }
      set { CheckPropertyChanged("gutschriftenminusmenge", ref _gutschriftenminusmenge, ref value); }
    }

    public decimal gutschriftenminuswert {
      get { return _gutschriftenminuswert; }
      set { CheckPropertyChanged("gutschriftenminuswert", ref _gutschriftenminuswert, ref value); }
    }

    public int gutscheinminusmenge {
      get { return _gutscheinminusmenge; }
      set { CheckPropertyChanged("gutscheinminusmenge", ref _gutscheinminusmenge, ref value); }
    }

    public decimal gutscheinminuswert {
      get { return _gutscheinminuswert; }
      set { CheckPropertyChanged("gutscheinminuswert", ref _gutscheinminuswert, ref value); }
    }

    public int anzahlungminusmenge {
      get { return _anzahlungminusmenge; }
      set { CheckPropertyChanged("anzahlungminusmenge", ref _anzahlungminusmenge, ref value); }
    }

    public decimal anzahlungminuswert {
      get { return _anzahlungminuswert; }
      set { CheckPropertyChanged("anzahlungminuswert", ref _anzahlungminuswert, ref value); }
    }

    public int bonrabattmenge {
      get { return _bonrabattmenge; }
      set { CheckPropertyChanged("bonrabattmenge", ref _bonrabattmenge, ref value); }
    }

    public decimal bonrabattwert {
      get { return _bonrabattwert; }
      set { CheckPropertyChanged("bonrabattwert", ref _bonrabattwert, ref value); }
    }

    /// <summary>
    /// A single amount with no count, unlike its neighbours.
    /// </summary>
    public decimal gesamtumsatz {
      get { return _gesamtumsatz; }
      set { CheckPropertyChanged("gesamtumsatz", ref _gesamtumsatz, ref value); }
    }

    public int kartengutschriftmenge {
      get { return _kartengutschriftmenge; }
      set { CheckPropertyChanged("kartengutschriftmenge", ref _kartengutschriftmenge, ref value); }
    }

    public decimal kartengutschriftwert {
      get { return _kartengutschriftwert; }
      set { CheckPropertyChanged("kartengutschriftwert", ref _kartengutschriftwert, ref value); }
    }

    public int kartenzahlungmenge {
      get { return _kartenzahlungmenge; }
      set { CheckPropertyChanged("kartenzahlungmenge", ref _kartenzahlungmenge, ref value); }
    }

    public decimal kartenzahlungwert {
      get { return _kartenzahlungwert; }
      set { CheckPropertyChanged("kartenzahlungwert", ref _kartenzahlungwert, ref value); }
    }

    public int lastschriftmenge {
      get { return _lastschriftmenge; }
      set { CheckPropertyChanged("lastschriftmenge", ref _lastschriftmenge, ref value); }
    }

    public decimal lastschriftwert {
      get { return _lastschriftwert; }
      set { CheckPropertyChanged("lastschriftwert", ref _lastschriftwert, ref value); }
    }

    public int ueberweisungmenge {
      get { return _ueberweisungmenge; }
      set { CheckPropertyChanged("ueberweisungmenge", ref _ueberweisungmenge, ref value); }
    }

    public decimal ueberweisungwert {
      get { return _ueberweisungwert; }
      set { CheckPropertyChanged("ueberweisungwert", ref _ueberweisungwert, ref value); }
    }

    /// <summary>
    /// frei1 to frei4 are four pairs of the same shape, exported in numeric order.
    /// </summary>
    public int frei1menge {
      get { return _frei1menge; }
      set { CheckPropertyChanged("frei1menge", ref _frei1menge, ref value); }
    }

    public decimal frei1wert {
      get { return _frei1wert; }
      set { CheckPropertyChanged("frei1wert", ref _frei1wert, ref value); }
    }

    public int frei2menge {
      get { return _frei2menge; }
      set { CheckPropertyChanged("frei2menge", ref _frei2menge, ref value); }
    }

    public decimal frei2wert {
      get { return _frei2wert; }
      set { CheckPropertyChanged("frei2wert", ref _frei2wert, ref value); }
    }

    public int frei3menge {
      get { return _frei3menge; }
      set { CheckPropertyChanged("frei3menge", ref _frei3menge, ref value); }
    }

    public decimal frei3wert {
      get { return _frei3wert; }
      set { CheckPropertyChanged("frei3wert", ref _frei3wert, ref value); }
    }

    public int frei4menge {
      get { return _frei4menge; }
      set { CheckPropertyChanged("frei4menge", ref _frei4menge, ref value); }
    }

    public decimal frei4wert {
      get { return _frei4wert; }
      set { CheckPropertyChanged("frei4wert", ref _frei4wert, ref value); }
    }

    /// <summary>
    /// Amount without a count, placed before the first triple.
    /// </summary>
    public decimal barumsatz {
      get { return _barumsatz; }
      set { CheckPropertyChanged("barumsatz", ref _barumsatz, ref value); }
    }

    /// <summary>
    /// Start of the triples of count, amount and a decimal ending in waehrung. bareinlage,
    /// barentnahme, bisherplusdifferenz, bisherminusdifferenz, pluskassendifferenz,
    /// minuskassendifferenz and abschlussentnahme all have this shape.
    /// </summary>
    public int bareinlagemenge {
      get { return _bareinlagemenge; }
      set { CheckPropertyChanged("bareinlagemenge", ref _bareinlagemenge, ref value); }
    }

    public decimal bareinlage {
      get { return _bareinlage; }
      set { CheckPropertyChanged("bareinlage", ref _bareinlage, ref value); }
    }

    public decimal bareinlagewaehrung {
      get { return _bareinlagewaehrung; }
      set { CheckPropertyChanged("bareinlagewaehrung", ref _bareinlagewaehrung, ref value); }
    }

    public int barentnahmemenge {
      get { return _barentnahmemenge; }
      set { CheckPropertyChanged("barentnahmemenge", ref _barentnahmemenge, ref value); }
    }

    public decimal barentnahme {
      get { return _barentnahme; }
      set { CheckPropertyChanged("barentnahme", ref _barentnahme, ref value); }
    }

    public decimal barentnahmewaehrung {
      get { return _barentnahmewaehrung; }
      set { CheckPropertyChanged("barentnahmewaehrung", ref _barentnahmewaehrung, ref value); }
    }

    public int ausgabenmenge {
      get { return _ausgabenmenge; }
      set { CheckPropertyChanged("ausgabenmenge", ref _ausgabenmenge, ref value); }
    }

    public decimal ausgabenwert {
      get { return _ausgabenwert; }
      set { CheckPropertyChanged("ausgabenwert", ref _ausgabenwert, ref value); }
    }

    public int bisherplusdifferenzmenge {
      get { return _bisherplusdifferenzmenge; }
      set { CheckPropertyChanged("bisherplusdifferenzmenge", ref _bisherplusdifferenzmenge, ref value); }
    }

    public decimal bisherplusdifferenz {
      get { return _bisherplusdifferenz; }
      set { CheckPropertyChanged("bisherplusdifferenz", ref _bisherplusdifferenz, ref value); }
    }

    public decimal bisherplusdifferenzwaehrung {
      get { return _bisherplusdifferenzwaehrung; }
      set { CheckPropertyChanged("bisherplusdifferenzwaehrung", ref _bisherplusdifferenzwaehrung, ref value); }
    }

    public int bisherminusdifferenzmenge {
      get { return _bisherminusdifferenzmenge; }
      set { CheckPropertyChanged("bisherminusdifferenzmenge", ref _bisherminusdifferenzmenge, ref value); }
    }

    public decimal bisherminusdifferenz {
      get { return _bisherminusdifferenz; }
      set { CheckPropertyChanged("bisherminusdifferenz", ref _bisherminusdifferenz, ref value); }
    }

    public decimal bisherminusdifferenzwaehrung {
      get { return _bisherminusdifferenzwaehrung; }
      set { CheckPropertyChanged("bisherminusdifferenzwaehrung", ref _bisherminusdifferenzwaehrung, ref value); }
    }

    public int pluskassendifferenzmenge {
      get { return _pluskassendifferenzmenge; }
      set { CheckPropertyChanged("pluskassendifferenzmenge", ref _pluskassendifferenzmenge, ref value); }
    }

    public decimal pluskassendifferenz {
      get { return _pluskassendifferenz; }
      set { CheckPropertyChanged("pluskassendifferenz", ref _pluskassendifferenz, ref value); }
    }

    public decimal pluskassendifferenzwaehrung {
      get { return _pluskassendifferenzwaehrung; }
      set { CheckPropertyChanged("pluskassendifferenzwaehrung", ref _pluskassendifferenzwaehrung, ref value); }
    }

    public int minuskassendifferenzmenge {
      get { return _minuskassendifferenzmenge; }
      set { CheckPropertyChanged("minuskassendifferenzmenge", ref _minuskassendifferenzmenge, ref value); }
    }

    public decimal minuskassendifferenz {
      get { return _minuskassendifferenz; }
      set { CheckPropertyChanged("minuskassendifferenz", ref _minuskassendifferenz, ref value); }
    }

    public decimal minuskassendifferenzwaehrung {
      get { return _minuskassendifferenzwaehrung; }
      set { CheckPropertyChanged("minuskassendifferenzwaehrung", ref _minuskassendifferenzwaehrung, ref value); }
    }

    public int zaehlungmenge {
      get { return _zaehlungmenge; }
      set { CheckPropertyChanged("zaehlungmenge", ref _zaehlungmenge, ref value); }
    }

    /// <summary>
    /// A decimal between a count and an amount, exported with two decimals like the others.
    /// </summary>
    public decimal zaehlungeinheit {
      get { return _zaehlungeinheit; }
      set { CheckPropertyChanged("zaehlungeinheit", ref _zaehlungeinheit, ref value); }
    }

    public decimal zaehlungwert {
      get { return _zaehlungwert; }
      set { CheckPropertyChanged("zaehlungwert", ref _zaehlungwert, ref value); }
    }

    public decimal barzaehlung {
      get { return _barzaehlung; }
      set { CheckPropertyChanged("barzaehlung", ref _barzaehlung, ref value); }
    }

    public decimal barsollbestand {
      get { return _barsollbestand; }
      set { CheckPropertyChanged("barsollbestand", ref _barsollbestand, ref value); }
    }

    /// <summary>
    /// Stored on its own. Nothing in this class computes it from barzaehlung and barsollbestand.
    /// </summary>
    public decimal bardifferenz {
      get { return _bardifferenz; }
      set { CheckPropertyChanged("bardifferenz", ref _bardifferenz, ref value); }
    }

    public int bargeldmenge {
      get { return _bargeldmenge; }
      set { CheckPropertyChanged("bargeldmenge", ref _bargeldmenge, ref value); }
    }

    public decimal bargeldwert {
      get { return _bargeldwert; }
      set { CheckPropertyChanged("bargeldwert", ref _bargeldwert, ref value); }
    }

    public int rueckgeldmenge {
      get { return _rueckgeldmenge; }
      set { CheckPropertyChanged("rueckgeldmenge", ref _rueckgeldmenge, ref value); }
    }

    public decimal rueckgeldwert {
      get { return _rueckgeldwert; }
      set { CheckPropertyChanged("rueckgeldwert", ref _rueckgeldwert, ref value); }
    }

    public decimal bewegung {
      get { return _bewegung; }
      set { CheckPropertyChanged("bewegung", ref _bewegung, ref value); }
    }

    public int abschlussentnahmemenge {
      get { return _abschlussentnahmemenge; }
      set { CheckPropertyChanged("abschlussentnahmemenge", ref _abschlussentnahmemenge, ref value); }
    }

    public decimal abschlussentnahme {
      get { return _abschlussentnahme; }
      set { CheckPropertyChanged("abschlussentnahme", ref _abschlussentnahme, ref value); }
    }

    public decimal abschlussentnahmewaehrung {
      get { return _abschlussentnahmewaehrung; }
      set { CheckPropertyChanged("abschlussentnahmewaehrung", ref _abschlussentnahmewaehrung, ref value); }
    }

    /// <summary>
    /// One of two string fields with waehrung in the name, together with zahlwaehrung; the other
    /// waehrung fields are decimals.
    /// </summary>
    [StringLaenge(4)]
    public string waehrung {
      get { return _waehrung; }
      set { CheckPropertyChanged("waehrung", ref _waehrung, ref value); }
    }

    public decimal waehrungbetrag {
      get { return _waehrungbetrag; }
      set { CheckPropertyChanged("waehrungbetrag", ref _waehrungbetrag, ref value); }
    }

    public decimal startgeld {
      get { return _startgeld; }
      set { CheckPropertyChanged("startgeld", ref _startgeld, ref value); }
    }

    /// <summary>
    /// Cancellation pairs for receipt, position and payment, exported in that order.
    /// </summary>
    public int bonstornomenge {
      get { return _bonstornomenge; }
      set { CheckPropertyChanged("bonstornomenge", ref _bonstornomenge, ref value); }
    }

    public decimal bonstornowert {
      get { return _bonstornowert; }
      set { CheckPropertyChanged("bonstornowert", ref _bonstornowert, ref value); }
    }

    public int posstornomenge {
      get { return _posstornomenge; }
      set { CheckPropertyChanged("posstornomenge", ref _posstornomenge, ref value); }
    }

    public decimal posstornowert {
      get { return _posstornowert; }
      set { CheckPropertyChanged("posstornowert", ref _posstornowert, ref value); }
    }

    public int zahlungstornomenge {
      get { return _zahlungstornomenge; }
      set { CheckPropertyChanged("zahlungstornomenge", ref _zahlungstornomenge, ref value); }
    }

    public decimal zahlungstornowert {
      get { return _zahlungstornowert; }
      set { CheckPropertyChanged("zahlungstornowert", ref _zahlungstornowert, ref value); }
    }

    public int posrabattmenge {
      get { return _posrabattmenge; }
      set { CheckPropertyChanged("posrabattmenge", ref _posrabattmenge, ref value); }
    }

    public decimal posrabattwert {
      get { return _posrabattwert; }
      set { CheckPropertyChanged("posrabattwert", ref _posrabattwert, ref value); }
    }

    /// <summary>
    /// Rate exported with two decimals only. mwstplus and mwstminus follow as separate amounts and
    /// are not derived from it here.
    /// </summary>
    public decimal mwstsatz {
      get { return _mwstsatz; }
      set { CheckPropertyChanged("mwstsatz", ref _mwstsatz, ref value); }
    }

    public decimal mwstplus {
      get { return _mwstplus; }
      set { CheckPropertyChanged("mwstplus", ref _mwstplus, ref value); }
    }

    public decimal mwstminus {
      get { return _mwstminus; }
      set { CheckPropertyChanged("mwstminus", ref _mwstminus, ref value); }
    }

    /// <summary>
    /// Starts the last group of CSV columns: details, versionkasse, versiontools, pruefsumme,
    /// bontext and abweichung.
    /// </summary>
    [StringLaenge(100)]
    public string details {
      get { return _details; }
      set { CheckPropertyChanged("details", ref _details, ref value); }
    }

    /// <summary>
    /// Stored checksum text that is exported as is. Nothing in this class assigns ToString's result
    /// to it.
    /// </summary>
    [StringLaenge(254)]
    public string pruefsumme {
      get { return _pruefsumme; }
      set { CheckPropertyChanged("pruefsumme", ref _pruefsumme, ref value); }
    }

    /// <summary>
    /// No StringLaenge attribute and not exported. In this class it only affects Equals and
    /// GetHashCode.
    /// </summary>
    public string vergleich {
      get { return _vergleich; }
      set { CheckPropertyChanged("vergleich", ref _vergleich, ref value); }
    }

    /// <summary>
    /// No StringLaenge attribute. Exported only on request; otherwise its column holds empty
    /// quotes.
    /// </summary>
    public string bontext {
      get { return _bontext; }
      set { CheckPropertyChanged("bontext", ref _bontext, ref value); }
    }

    [StringLaenge(20)]
    public string versionkasse {
      get { return _versionkasse; }
      set { CheckPropertyChanged("versionkasse", ref _versionkasse, ref value); }
    }

    [StringLaenge(20)]
    public string versiontools {
      get { return _versiontools; }
      set { CheckPropertyChanged("versiontools", ref _versiontools, ref value); }
    }

    /// <summary>
    /// Last value in the CSV row.
    /// </summary>
    public bool abweichung {
      get { return _abweichung; }
      set { CheckPropertyChanged("abweichung", ref _abweichung, ref value); }
    }

    /// <summary>
    /// First of the fields that ToCsv and Bezeichnung leave out.
    /// </summary>
    [StringLaenge(50)]
    public string gtin {
      get { return _gtin; }
      set { CheckPropertyChanged("gtin", ref _gtin, ref value); }
    }

    /// <summary>
    /// Gets or sets the artikeltext.
    /// </summary>
    [StringLaenge(255)]
    public string artikeltext {
      get { return _artikeltext; }
      set { CheckPropertyChanged("artikeltext", ref _artikeltext, ref value); }
    }

    [StringLaenge(6)]
    public string warengruppe {
      get { return _warengruppe; }
      set { CheckPropertyChanged("warengruppe", ref _warengruppe, ref value); }
    }

    [StringLaenge(100)]
    public string warengruppenbez {
      get { return _warengruppenbez; }
      set { CheckPropertyChanged("warengruppenbez", ref _warengruppenbez, ref value); }
    }

    [StringLaenge(40)]
    public string kassenid {
      get { return _kassenid; }
      set { CheckPropertyChanged("kassenid", ref _kassenid, ref value); }
    }

    /// <summary>
    /// short, compared and hashed like the others but not exported.
    /// </summary>
    public short ustid {
      get { return _ustid; }
      set { CheckPropertyChanged("ustid", ref _ustid, ref value); }
    }

    /// <summary>
    /// The tse block: the ids and the signature counter are int, and start, end, kind, signature,
    /// error and data are strings with declared lengths from 30 to 1000.
    /// </summary>
    public int tseid {
      get { return _tseid; }
      set { CheckPropertyChanged("tseid", ref _tseid, ref value); }
    }

    public int tsetanr {
      get { return _tsetanr; }
      set { CheckPropertyChanged("tsetanr", ref _tsetanr, ref value); }
    }

    [StringLaenge(100)]
    public string tsetastart {
      get { return _tsetastart; }
      set { CheckPropertyChanged("tsetastart", ref _tsetastart, ref value); }
    }

    [StringLaenge(100)]
    public string tsetaende {
      get { return _tsetaende; }
      set { CheckPropertyChanged("tsetaende", ref _tsetaende, ref value); }
    }

    [StringLaenge(30)]
    public string tsetavorgangsart {
      get { return _tsetavorgangsart; }
      set { CheckPropertyChanged("tsetavorgangsart", ref _tsetavorgangsart, ref value); }
    }

    public int tsetasignaturzaehler {
      get { return _tsetasignaturzaehler; }
      set { CheckPropertyChanged("tsetasignaturzaehler", ref _tsetasignaturzaehler, ref value); }
    }

    [StringLaenge(512)]
    public string tsetasignatur {
      get { return _tsetasignatur; }
      set { CheckPropertyChanged("tsetasignatur", ref _tsetasignatur, ref value); }
    }

    [StringLaenge(200)]
    public string tsetafehler {
      get { return _tsetafehler; }
      set { CheckPropertyChanged("tsetafehler", ref _tsetafehler, ref value); }
    }

    /// <summary>
    /// Declared with length 1000, the longest of all the text fields.
    /// </summary>
    [StringLaenge(1000)]
    public string tsetavorgangsdaten {
      get { return _tsetavorgangsdaten; }
      set { CheckPropertyChanged("tsetavorgangsdaten", ref _tsetavorgangsdaten, ref value); }
    }

    public decimal vksollnetto {
      get { return _vksollnetto; }
      set { CheckPropertyChanged("vksollnetto", ref _vksollnetto, ref value); }
    }

    public decimal posrabattnetto {
      get { return _posrabattnetto; }
      set { CheckPropertyChanged("posrabattnetto", ref _posrabattnetto, ref value); }
    }

    public decimal vkaktnetto {
      get { return _vkaktnetto; }
      set { CheckPropertyChanged("vkaktnetto", ref _vkaktnetto, ref value); }
    }

    /// <summary>
    /// int, compared and hashed but not exported.
    /// </summary>
    public int zahlungsarttyp {
      get { return _zahlungsarttyp; }
      set { CheckPropertyChanged("zahlungsarttyp", ref _zahlungsarttyp, ref value); }
    }

    public decimal basispreis {
      get { return _basispreis; }
      set { CheckPropertyChanged("basispreis", ref _basispreis, ref value); }
    }

    public decimal basispreisnetto {
      get { return _basispreisnetto; }
      set { CheckPropertyChanged("basispreisnetto", ref _basispreisnetto, ref value); }
    }

    [StringLaenge(40)]
    public string gvtyp {
      get { return _gvtyp; }
      set { CheckPropertyChanged("gvtyp", ref _gvtyp, ref value); }
    }

    /// <summary>
    /// Last field, and also the last entry in both the Equals chain and the hash sequence. A new
    /// property belongs after it in the field list, in Equals and in GetHashCode.
    /// </summary>
    public decimal vkaktgesamtnetto {
      get { return _vkaktgesamtnetto; }
      set { CheckPropertyChanged("vkaktgesamtnetto", ref _vkaktgesamtnetto, ref value); }
    } 
    #endregion

    #region IDataErrorInfo Members

    /// <summary>
    /// Record-level message for IDataErrorInfo: ErmittleFehlermeldung is called with an empty
    /// column name, the shared static checker and this record.
    /// </summary>
    public string Error {
      get { return ErmittleFehlermeldung(string.Empty, _Pruefung, this); }
    }

    /// <summary>
    /// Per-property message. Binding code passes a property name, which goes unchanged to
    /// ErmittleFehlermeldung along with the same shared checker. The names are the lowercase
    /// property names such as bonnr, not the header spellings from Bezeichnung.
    /// </summary>
    public string this[string columnName] {
      get { return ErmittleFehlermeldung(columnName, _Pruefung, this); }
    }

    #endregion
  }
}
