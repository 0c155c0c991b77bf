/*
 * Books a complete Kassenbon by running its parts through separate bookers in a fixed order:
 * customer creation, copying the customer key into the header, then start, header, positions and
 * payments. Errors from each step are gathered into one FehlerObjekt. An exception stops the
 * sequence; it is logged and its message is added to the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse;
using ElvoNex.Kasse.Basis;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Kasse;
using Kabp = GlobaleDefinitionen.Kabp;

namespace ElvoNex.Kasse
{
    public class KassenbonImplementation : IKassenbonService
    {
        private readonly IBucherKassenStart _BucherStart;
        private readonly IBucherKassenbonKopf _BucherKopf;
        private readonly IBucherKassenbonPositionen _BucherPositionen;
        private readonly IBucherKassenbonZahlungen _BucherZahlungen;
        private readonly IKassenbonKundenanlage _KassenbonKundenanlage;

        /// <summary>
        /// The arguments follow the constructor's parameter order, with payments before positions.
        /// </summary>
        public KassenbonImplementation() : this(new BucherKassenStart(), new BucherKassenbonKopf(), new BucherKassenbonZahlungen(), new BucherKassenbonPositionen(), new KassenbonKundenanlage())
        {
        }

        public KassenbonImplementation(IBucherKassenStart bucherKassenstart, IBucherKassenbonKopf bucherKassenbonKopf, IBucherKassenbonZahlungen bucherKassenbonZahlungen, IBucherKassenbonPositionen bucherKassenbonPositionen, IKassenbonKundenanlage kassenbonKundenanlage)
        {
            _BucherStart = bucherKassenstart;
            _BucherKopf = bucherKassenbonKopf;
            _BucherPositionen = bucherKassenbonPositionen;
            _BucherZahlungen = bucherKassenbonZahlungen;
            _KassenbonKundenanlage = kassenbonKundenanlage;
        }

        public FehlerObjekt Buche(ServerParameter serverParameter, Kassenbon kassenbon)
        {
            var result = new FehlerObjekt();
            try
            {
                result.AddRange(_KassenbonKundenanlage.LegeKundenAn(serverParameter, kassenbon.Kunde));
                // Runs after LegeKundenAn, so the header gets the customer key as it stands after
                // customer creation.
                _UbernehmeKeyKundInKassenBonKopf(kassenbon);
                result.AddRange(_BucherStart.Buche(serverParameter, kassenbon.Kassenstart));
                result.AddRange(_BucherKopf.Buche(serverParameter, kassenbon.Kopf));
                // If any earlier step throws, the later ones, including this one, are skipped.
                result.AddRange(_BucherPositionen.Buche(serverParameter, _ErmittlePositionenAus(kassenbon)));
                result.AddRange(_BucherZahlungen.Buche(serverParameter, kassenbon.Zahlungen));
            }
            catch (Exception ex)
            {
                ElvoNex.LogSchreiber.SchreibeException(ex, serverParameter.UserId, "IPOS");
                result.Add(ex.Message);
            }
            
            return result;
        }

        private IList<Kabp> _ErmittlePositionenAus(Kassenbon kassenbon)
        {
            // Positions with kabp_posart 60 are filtered out and never passed to the positions
            // booker.
            return kassenbon.Positionen.Where(x => x.kabp_posart != 60).ToList();
        }

        private void _UbernehmeKeyKundInKassenBonKopf(Kassenbon kassenbon)
        {
            if (_KannKeyKundNichtUebernommenWerden(kassenbon))
                return;

            kassenbon.Kopf.kabk_key_kund = kassenbon.Kunde.kund_key_kund;
        }

        /// <summary>
        /// True when there is no customer, or when the header already carries the customer's key.
        /// The header is written only when the keys differ.
        /// </summary>
        private static bool _KannKeyKundNichtUebernommenWerden(Kassenbon kassenbon)
        {
            return kassenbon == null || kassenbon.Kunde == null || kassenbon.Kopf.kabk_key_kund == kassenbon.Kunde.kund_key_kund;
        }
    }
}
