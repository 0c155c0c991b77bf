/*
 * Appends timestamped messages to ElvoNex.InterOp.err through a replaceable delegate. Schreibe
 * swallows every exception, so logging can never break the caller.
 */
using System;
using System.IO;

namespace ElvoNex.Kasse
{
    public static class LogSchreiber
    {
        /// <summary>
        /// Computed once, when the type is initialised, from the working directory at that moment.
        /// A later directory change does not move the log file.
        /// </summary>
        private static readonly string _LogPfad = Directory.GetCurrentDirectory() + "\\ElvoNex.InterOp.err";

        /// <summary>
        /// Public and writable, so another sink can be assigned. Schreibe calls whatever is set
        /// here.
        /// </summary>
        public static Action<string> _Schreibe = _SchreibeLog;

        public static void Schreibe(string meldung)
        {
            try
            {
                _Schreibe(meldung);
            }
            catch
            {}
        }

        private static void _SchreibeLog(string meldung)
        {
            using (StreamWriter streamW = new StreamWriter(_LogPfad, true))
            {
                // The file is opened in append mode for each message, and DateTime.Now is
                // formatted with the current culture, followed by a tab.
                streamW.WriteLine(DateTime.Now + "\t" + meldung);
            }
        }
    }
}
