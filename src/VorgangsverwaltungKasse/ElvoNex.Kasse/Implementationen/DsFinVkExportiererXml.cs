using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using GlobaleDefinitionen;
using Implementationen;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Reflection;

namespace ElvoNex.Kasse.Implementationen
{
    /// <summary>
    /// Klasse zur Durchführung der eigentlichen Dateioperationen für einen DSFinV-K-Export.
    /// </summary>
    public class DsFinVkExportiererXml : IDsFinVkExportiererXml
    {

        #region Felder

        /// <summary>
        /// Der Zuschnitt des Dateinamens für die XML-Datei.
        /// </summary>
        private const string _XmlDateiname = "index.xml";

        /// <summary>
        /// Der Zuschnitt des Dateinamens für die DTD-Datei.
        /// </summary>
        private const string _DtdDateiname = "gdpdu-01-09-2004.DTD";

        /// <summary>
        /// Die Dateioperationen (Prüfen, Schreiben).
        /// </summary>
        private readonly IDateiBasisOperationen _DateiBasisOperationen;

        /// <summary>
        /// Enthält den Namen des Verzeichnisses in welches exportiert werden soll.
        /// </summary>
        private string _Pfad;

        /// <summary>
        /// Hier wird das XML-Dokument, welches sich hinter der Datei index.xml verbirgt verwaltet.
        /// </summary>
        private string _XmlDatei;

        /// <summary>
        /// Enthält den Inhalt der Datei gdpdu-01-09-2004.DTD.
        /// </summary>
        private string _DtdDatei;

        #endregion
        
        #region Properties

        /// <summary>
        /// Stellt aufgetretetene oder gesetzte Fehlermeldungen zur Verfügung.
        /// </summary>
        private FehlerObjekt _AktuelleFehlermeldungen { get; set; }

        /// <summary>
        /// Stellt den Inhalt der durch den Ausführenden anzupassenden XML-Datei zur Verfügung.
        /// </summary>
        public string XmlDatei
        {
            get { return _XmlDatei; }
        }

        /// <summary>
        /// Stellt den Inhalt der durch den Ausführenden anzupassenden DTD-Datei zur Verfügung.
        /// </summary>
        public string DtdDatei
        {
            get { return _DtdDatei; }
        }

        #endregion


        #region Konstruktoren

        /// <summary>
        /// Initialisiert eine neue Instanz der Klasse <see cref="DsFinVkExportiererXml"/>. 
        /// </summary>
        public DsFinVkExportiererXml() : this(new DateiBasisOperationen())
        { }

        /// <summary>
        /// Initialisiert eine neue Instanz der Klasse <see cref="DsFinVkExportiererXml"/>. 
        /// </summary>
        /// <param name="dateiBasisOperationen">Die Dateioperationen (Prüfen, Schreiben).</param>
        public DsFinVkExportiererXml(IDateiBasisOperationen dateiBasisOperationen)
        {
            _DateiBasisOperationen = dateiBasisOperationen;
        }
        #endregion

        #region Methoden

        /// <summary>
        /// Exportiert die in den Eingabeparameter beschriebenden Informationen.
        /// </summary>
        /// <param name="exportParameter">Enthält die für den Export zu berücksichtigenden und zu verarbeitenden Informationen.</param>
        /// <param name="tabellenname">Enthält den Wert des dynamischen Tabellennamens in SQL-Syntax.</param>
        /// <param name="anzahlZertFelder">Anzahl der ins XML aufzunehmenden Zertifikatsfeldnamen, orientiert sich an den TSE-Künden in dieser Kasse</param>
        public FehlerObjekt Exportiere(IDsFinVkParameter exportParameter, string tabellenname, int anzahlZertFelder)
        {
            // Runs first and outside any try block, so a null parameter throws to the caller
            // instead of being collected as an error.
            _TrageExportpfadEin(exportParameter);
            // The placeholder replacement below works on this text. If reading fails, the text is
            // empty, no placeholder is found and nothing is added.
            _LeseXmlDateiAus();
            // Must run before writing, otherwise the file would be written with the placeholder
            // still in it.
            _ErgaenzeXmlUmZertifikatsfelder(anzahlZertFelder);
            // An index.xml that already exists in the folder is left as it is, even if it was
            // built for a different number of certificates.
            _SchreibeXmlDatei();
           
            // The DTD is read and written independently of the XML, so a failure in one does not
            // stop the other.
            _LeseDtdDateiAus();
            _SchreibeDtdDatei();
            
            return _AktuelleFehlermeldungen;
        }

        /// <summary>
        /// Initialisiert die DSFinV-K-Exportierer-Initialisiert-Instanz.
        /// </summary>
        /// <param name="dbZugriff">Der DB-Zugriff.</param>
        public void Initialisiere(IDbZugriff dbZugriff)
        {
            // Must be called before Exportiere. The error object is created only here, and every
            // Add call depends on it.
            _AktuelleFehlermeldungen = new FehlerObjekt();
        }

        /// <summary>
        /// Liest die Datei index.xml aus.
        /// </summary>
        private void _LeseXmlDateiAus()
        {
            _XmlDatei = _DateiAuslesen(_XmlDateiname);
        }

        /// <summary>
        /// Liest die Datei gdpdu-01-09-2004.DTD aus.
        /// </summary>
        private void _LeseDtdDateiAus()
        {
            _DtdDatei = _DateiAuslesen(_DtdDateiname);
        }

        /// <summary>
        /// Liest die angegebene Datei aus den eingebetteten Ressourcen aus.
        /// </summary>
        /// <param name="dateiname">Der Dateiname.</param>
        /// <returns>Der Inhalt der Datei.</returns>
        private string _DateiAuslesen(string dateiname)
        {
            try
            {
                var assembly = Assembly.GetExecutingAssembly();
                // The resource name is the fixed prefix plus the file name. For a missing resource
                // the stream is null and the StreamReader constructor throws, which the catch
                // below turns into an error entry.
                var stream = assembly.GetManifestResourceStream("ElvoNex.Kasse.DsFinVK." + dateiname);
                var streamReader = new StreamReader(stream);
                return streamReader.ReadToEnd();
            }
            catch(Exception ex)
            {
                // ex.Message is the detail and the formatted text names the file concerned.
                _AktuelleFehlermeldungen.Add(ex.Message, string.Format("DSFinV-K: Fehler beim Auslesen der {0}", dateiname));
            }

            // Reached only after a failure. The caller gets an empty text rather than null.
            return string.Empty;
        }

        /// <summary>
        /// Ersetzt den Platzhalter &lt;&lt;PlatzhalterTSE_ZERTIFIKAT&gt;&gt; in der index.xml durch die Spaltenbeschreibungen
        /// der Zertifikatsfelder TSE_ZERTIFIKAT_I, TSE_ZERTIFIKAT_II usw., je eine pro verwendeter TSE dieser Kasse.
        /// </summary>
        /// <param name="anzahl">Wie viele Felder für die zugehörige TSE-Zertifikate in die index.xml angehängt werden müssen.</param>
        private void _ErgaenzeXmlUmZertifikatsfelder(int anzahl)
        {
            string zertSpaltenText = string.Empty;
            // {0} receives the Roman numeral. Braces elsewhere in this text would break
            // string.Format.
            string textbausteinZertifikat = @"        <VariableColumn>
          <Name>TSE_ZERTIFIKAT_{0}</Name>
          <Description>1000 Zeichen des base64-codierten Zertifikats der TSE (in base64-Codierung)</Description>
          <AlphaNumeric />
          <MaxLength>1000</MaxLength>
        </VariableColumn>";

            // With anzahl 0 or less the loop does not run and the text stays empty. For 3 it
            // yields TSE_ZERTIFIKAT_I, _II and _III.
            for (int i = 1; i <= anzahl; i++)
            {
                zertSpaltenText += string.Format(textbausteinZertifikat, _IntToRomanNumber(i));
                // The newline goes only between blocks, never after the last one.
                if (i < anzahl)
                {
                    zertSpaltenText += Environment.NewLine;
                }
            }

            // A file without the placeholder is left untouched and no error is recorded.
            if (_XmlDatei.Contains("<<PlatzhalterTSE_ZERTIFIKAT>>"))
            {
                // When the placeholder exists but no fields were made (anzahl below 1), it stays
                // in the file and an error is recorded.
                if (!string.IsNullOrEmpty(zertSpaltenText))
                {
                    _XmlDatei = _XmlDatei.Replace("<<PlatzhalterTSE_ZERTIFIKAT>>", zertSpaltenText);
                }
                else
                    _AktuelleFehlermeldungen.Add("Keine Zertifikatsfelder erzeugt", "DSFinV-K: Fehler beim Einfügen der Zertifikatsfelder in die index.xml");
            }
        }

        /// <summary>
        /// Schreibt die Datei index.xml.
        /// </summary>
        private void _SchreibeXmlDatei()
        {
            _SchreibeDatei(_XmlDateiname, _XmlDatei);
        }

        /// <summary>
        /// Schreibt die Datei gdpdu-01-09-2004.DTD.
        /// </summary>
        private void _SchreibeDtdDatei()
        {
            _SchreibeDatei(_DtdDateiname, _DtdDatei);
        }

        /// <summary>
        /// Schreibt die angegebene Datei, sofern sie im Exportverzeichnis noch nicht existiert.
        /// </summary>
        /// <param name="dateiname">Der Dateiname.</param>
        /// <param name="inhalt">Der Inhalt.</param>
        private void _SchreibeDatei(string dateiname, string inhalt)
        {
            try
            {
                // An existing file is never overwritten. Only missing files are created.
                if (!_DateiBasisOperationen.ExistiertDieDateiImVerzeichnis(_Pfad, dateiname))
                    _DateiBasisOperationen.SchreibeStringInDatei(Path.Combine(_Pfad, dateiname), inhalt);
            }
            catch (Exception ex)
            {
                // A write failure is recorded and export carries on with the next file.
                _AktuelleFehlermeldungen.Add(ex.Message, string.Format("DSFinV-K: Fehler beim Schreiben der {0}", dateiname));
            }
        }

        /// <summary>
        /// Wandelt einen int-Wert in seine römischen Schreibweise um.
        /// </summary>
        /// <param name="number">Die zu konvertierende Zahl</param>
        private string _IntToRomanNumber(int number)
        {
            StringBuilder result = new StringBuilder();
            // The values rise in step with letters, including the subtractive pairs, so the greedy
            // search from the top finds the right symbol.
            int[] integers = { 1, 4, 5, 9, 10, 40, 50, 90, 100, 400, 500, 900, 1000 };
            string[] letters = { "I", "IV", "V", "IX", "X", "XL", "L", "XC", "C", "CD", "D", "CM", "M" };

            // Each pass appends one symbol. 1994 gives M, CM, XC, IV, which is MCMXCIV. Values of
            // 0 or less give an empty string.
            while (number > 0)
            {
                for (int i = integers.Count() - 1; i >= 0; i--)
                {
                    // This is the same as number >= integers[i]. The break restarts the search
                    // from the largest value.
                    if (number / integers[i] >= 1)
                    {
                        number -= integers[i];
                        result.Append(letters[i]);
                        break;
                    }
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Trägt den Exportpfad aus den Exportparametern ein.
        /// </summary>
        /// <param name="exportParameter">Die Exportparameter mit dem Zielpfad.</param>
        /// <exception cref="ArgumentNullException">Wenn <paramref name="exportParameter"/> null ist.</exception>
        private void _TrageExportpfadEin(IDsFinVkParameter exportParameter)
        {
            // Thrown directly rather than added to the error object, so Exportiere stops before
            // any file is read.
            if (exportParameter == null)
                throw new ArgumentNullException("exportParameter");

            _Pfad = exportParameter.Pfad;
        }
        #endregion
    }
}
