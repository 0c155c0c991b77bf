/*
 * Builds Kabs type strings from an end date for the quarterly backup start, the quarter end and
 * the last quarter end.
 */
using System;

namespace ElvoNex.Kasse
{
    public interface IKabsTypErsteller
    {
        string ErstelleTypStartQuartalssicherungFuer(DateTime datumBis);

        string ErstelleTypQuartalsendeFuer(DateTime datumBis);

        string ErstelleTypLetztesQuartalsendeFuer(DateTime datumBis);
    }
}
