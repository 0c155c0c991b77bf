/*
 * Turns a kabsTyp string into a "year.quarter" flag. The year is the four characters starting at
 * index 2. A J type always maps to quarter 4, and an M type maps the month in its last two
 * characters to that month's quarter. For example, "Mx2023x05" gives "2023.2" and "Jx2023" gives
 * "2023.4".
 */
using System;
using System.IO;
using ElvoNex.Tools;

namespace ElvoNex.Kasse
{
    public class QuartalssicherungKennzeichenErmittler
        : IQuartalssicherungKennzeichenErmittler
    {
        public string ErmittleAus(string kabsTyp)
        {
            _PruefeTyp(kabsTyp);

            // Runs before the quarter lookup. A string with another prefix passes the check and
            // then throws ArgumentOutOfRangeException here if it has fewer than six characters.
            // Otherwise the quarter lookup throws InvalidDataException.
            string jahr = kabsTyp.Substring(2, 4);
            int quartal = _ErmittleQuartalAus(kabsTyp);

            return jahr + "." + quartal;
        }

        private int _ErmittleQuartalAus(string kabsTyp)
        {
            if (kabsTyp.StartsWith("J"))
            {
                return 4;
            }
            if (kabsTyp.StartsWith("M") && (kabsTyp.EndsWith("01") || kabsTyp.EndsWith("02") || kabsTyp.EndsWith("03"))) { return 1; }
            if (kabsTyp.StartsWith("M") && (kabsTyp.EndsWith("04") || kabsTyp.EndsWith("05") || kabsTyp.EndsWith("06"))) { return 2; }
            if (kabsTyp.StartsWith("M") && (kabsTyp.EndsWith("07") || kabsTyp.EndsWith("08") || kabsTyp.EndsWith("09"))) { return 3; }
            if (kabsTyp.StartsWith("M") && (kabsTyp.EndsWith("10") || kabsTyp.EndsWith("11") || kabsTyp.EndsWith("12"))) { return 4; }

            // Reached when an M type ends in something other than 01 to 12, or when the prefix is
            // neither J nor M.
            throw new InvalidDataException("kabsTyp");
        }

        private void _PruefeTyp(string kabsTyp)
        {
            if (kabsTyp == null) { throw new ArgumentNullException("kabsTyp"); }
            // Passes any non-empty string whose length is 6 when it starts with J and 9 when it
            // starts with M. An empty string, or a J or M string of another length, throws
            // InvalidDataException.
            if (!kabsTyp.Equals(string.Empty) && (!kabsTyp.StartsWith("J") || kabsTyp.Length.Equals(6)) && (!kabsTyp.StartsWith("M") || kabsTyp.Length.Equals(9))) { return; }

            throw new InvalidDataException("kabsTyp");
        }
    }
}
