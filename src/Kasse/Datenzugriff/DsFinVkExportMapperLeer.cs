/*
 * Feeds three export writers, named allocation_groups, slaves and pa, with one fixed object
 * instead of query results. _ErmittleUndSchreibe calls _Initialisiere and then
 * ErzeugeDatenObjektAus without a record. That method builds an object with Mandant 1 and status
 * Neu and hands it to _SchreibeZeilen, so these writers get the same content on every run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ElvoNex.Datenzugriff;
using ElvoNex.Kasse.Abbildungen;
using ElvoNex.Kasse.Implementationen;

namespace ElvoNex.Kasse.Datenzugriff
{
    public class DsFinVkExportMapperLeer : DsFinVkDatenMapper<DsFinVkExportLeer>, IDsFinVkExportMapperLeer
    {
        public DsFinVkExportMapperLeer()
        {
            _InitialisiereExportSchreiber();
        }

        public DsFinVkExportMapperLeer(IList<IDsFinVkExportSchreiber<DsFinVkExportLeer>> exportSchreiber)
        {
            _ExportSchreiber = exportSchreiber;
        }

        /// <summary>
        /// Passes the database access to the base class; unlike the other two constructors, it does
        /// not set up writers here.
        /// </summary>
        public DsFinVkExportMapperLeer(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        protected override void _InitialisiereExportSchreiber()
        {
            _ExportSchreiber = new List<IDsFinVkExportSchreiber<DsFinVkExportLeer>>
            {
                new DsFinVkLeerSchreiber("allocation_groups"), 
                new DsFinVkLeerSchreiber("slaves"),
                new DsFinVkLeerSchreiber("pa")
            };
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // No query runs for this mapper, so the select statement stays empty.
            _SqlSelectAlle = string.Empty;
        }

        protected override void _ErmittleUndSchreibe(IDsFinVkParameter exportParameter, string tabellenname)
        {
            _Initialisiere();
            // ErzeugeDatenObjektAus never reads its record argument, so null is enough here.
            ErzeugeDatenObjektAus(null);
        }

        public override DsFinVkExportLeer ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            DsFinVkExportLeer daten = null;
            
            try
            {
                daten = new DsFinVkExportLeer
                {
                    Mandant = 1,
                    Status = GlobaleDefinitionen.ElementStatus.Neu,
                };
                _SchreibeZeilen(daten);
            }
            catch (Exception ex)
            {
                // A failure while building or writing is recorded as a message instead of being
                // thrown; the object built so far, or null, is still returned.
                AktuelleFehlermeldungen.Add(ex.Message);
            }
            
            return daten;
        }
    }
}
