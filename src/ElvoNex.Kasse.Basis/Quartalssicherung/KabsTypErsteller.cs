/*
 * Maps a date to kabs_typ codes by its calendar quarter, where months 1–3, 4–6, 7–9 and 10–12 each
 * belong to one list. The end of one of the first three quarters is coded as "M_" plus year plus
 * the quarter's final month. The fourth quarter is "J_" plus year, and the start code is the fixed
 * "ST".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ElvoNex.Kasse
{
    public class KabsTypErsteller : IKabsTypErsteller
    {
        #region Felder

            /// <summary>
            /// Membership in these four lists decides the quarter; every month 1 to 12 appears in
            /// exactly one list.
            /// </summary>
            private readonly IList<int> _ErstesQuartal = new List<int> { 1, 2, 3 };
            private readonly IList<int> _ZweitesQuartal = new List<int> { 4, 5, 6 };
            private readonly IList<int> _DrittesQuartal = new List<int> { 7, 8, 9 };
            private readonly IList<int> _ViertesQuartal = new List<int> { 10, 11, 12 };

        #endregion

        #region IKabsTypErsteller
            public string ErstelleTypStartQuartalssicherungFuer(DateTime datumBis)
            {
                return "ST";
            }

            /// <summary>
            /// Code of the quarter that contains datumBis: a date in May of year Y gives "M_Y_06",
            /// and a date in November gives "J_Y".
            /// </summary>
            public string ErstelleTypQuartalsendeFuer(DateTime datumBis)
            {
                if (_IstErstesQuartal(datumBis))
                {
                    return "M_" + datumBis.Year + "_03";
                }

                if (_IstZweitesQuartal(datumBis))
                {
                    return "M_" + datumBis.Year + "_06";
                }

                if (_IstDrittesQuartal(datumBis))
                {
                    return "M_" + datumBis.Year + "_09";
                }

                if (_IstViertesQuartal(datumBis))
                {
                    return "J_" + datumBis.Year;
                }

                throw new InvalidDataException(
                    string.Format("KabsTypErsteller: Quartal für {0} konnte nicht ermittelt werden.", datumBis));
            }

            /// <summary>
            /// Code of the quarter before the one containing datumBis: a May date gives "M_Y_03",
            /// while a date in the first quarter goes back to the previous year's year-end code
            /// "J_(Y-1)".
            /// </summary>
            public string ErstelleTypLetztesQuartalsendeFuer(DateTime datumBis)
            {
                if (_IstErstesQuartal(datumBis))
                {
                    return "J_" + datumBis.AddYears(-1).Year;
                }

                if (_IstZweitesQuartal(datumBis))
                {
                    return "M_" + datumBis.Year + "_03";
                }

                if (_IstDrittesQuartal(datumBis))
                {
                    return "M_" + datumBis.Year + "_06";
                }

                if (_IstViertesQuartal(datumBis))
                {
                    return "M_" + datumBis.Year + "_09";
                }

                // Reached only if no list contains the month.
                throw new InvalidDataException(
                    string.Format("KabsTypErsteller: Quartal für {0} konnte nicht ermittelt werden.", datumBis));
            }

            #endregion

            #region Member

            /// <summary>
            /// Each check scans its three-month list for datumBis.Month; only the month is used,
            /// never the day or year.
            /// </summary>
            private bool _IstErstesQuartal(DateTime datumBis)
            {
                return _ErstesQuartal.Any(x => x.Equals(datumBis.Month));
            }

            private bool _IstZweitesQuartal(DateTime datumBis)
            {
                return _ZweitesQuartal.Any(x => x.Equals(datumBis.Month));
            }

            private bool _IstDrittesQuartal(DateTime datumBis)
            {
                return _DrittesQuartal.Any(x => x.Equals(datumBis.Month));
            }

            private bool _IstViertesQuartal(DateTime datumBis)
            {
                return _ViertesQuartal.Any(x => x.Equals(datumBis.Month));
            }
            #endregion
    }
}
