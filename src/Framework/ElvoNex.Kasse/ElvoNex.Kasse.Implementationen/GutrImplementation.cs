/*
 * Server-side service for voucher records that sets keys for new records, checks vouchers against
 * other active ones, and puts threshold and reduction pairs in order before saving. Validation
 * returns an error when another active voucher shares a branch key and has an overlapping issue
 * range, or when the voucher's prefix equals the string option read under 6005. Saving first sorts
 * the up to four threshold and reduction pairs by threshold, drops pairs with a zero threshold,
 * and then hands the element to the base save.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using ElvoNex;
using ElvoNex.Backend.Basis;
using ElvoNex.Datenzugriff;
using ElvoNex.LogicBausteine.Basis;
using ElvoNex.Resourcen;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace Implementationen
{
	public class GutrImplementation : ImplementationenBasis<Gutr, IGutrMapper>, IGutrService
	{
		#region Felder

		private readonly ISchluesselGeneratorBasis _SchluesselGenerator;
		private readonly IOptiService _OptiService;

		#endregion

		#region Konstruktor

		public GutrImplementation()
			: this(new GutrMapper(), DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>(), new OptiImplementation())
		{

		}

		public GutrImplementation(IGutrMapper mapper, ISchluesselGeneratorBasis schluesselGenerator, IOptiService optiService)
			: base(mapper)
		{
			_SchluesselGenerator = schluesselGenerator;
			_OptiService = optiService;
		}

		/// <summary>
		/// This overload leaves the key generator and the option service null.
		/// </summary>
		public GutrImplementation(IGutrMapper mapper, IDbSessionFactory sessionFactory)
			: base(mapper, sessionFactory)
		{
		}

		public GutrImplementation(IGutrMapper mapper, ISchluesselGeneratorBasis schluesselGenerator, IDbSessionFactory sessionFactory, IOptiService optiService)
			: base(mapper, sessionFactory)
		{
			_SchluesselGenerator = schluesselGenerator;
			_OptiService = optiService;
		}
		#endregion

		#region Basisfunktionen

		protected override void _TrageSchluesselEinIn(ServerParameter parameter, Gutr element)
		{
			// Only new elements get a key, so saving an existing element keeps its stored key.
			if (element.Status != ElementStatus.Neu)
				return;
			element.gutr_key_gutr = _SchluesselGenerator.HoleSchluesselFuer(parameter, "gutr"); 
		}

		#endregion

		#region Interfaceimplementierungen

		[OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
		public ObservableCollection<Gutr> HoleAlleAktivenRabattgutscheine(ServerParameter parameter)
		{
			try
			{
				_ErstelleBenoetigtenMapper(parameter);
				return Mapper.HoleAlleAktivenRabattgutscheine(parameter);
			}
			catch (Exception e)
			{
				// The exception is logged with the caller's user id and then rethrown unchanged.
				LogSchreiber.SchreibeException(e, parameter.UserId, "IPOS");
				throw;
			}
		}
		[OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
		public FehlerObjekt ValidiereRabattgutschein(ServerParameter parameter, Gutr rabattgutschein)
		{
			FehlerObjekt erg = new FehlerObjekt();
			// A null voucher yields an error object with no entries, which counts as valid.
			if (rabattgutschein == null)
				return erg;
			var alleRabattgutscheine = Mapper.HoleAlleAktivenRabattgutscheine(parameter);
			var separator = new[] {", "};
			// Skips the voucher itself by key. Ranges overlap when its start lies inside the other
			// range, its end lies inside it, or it encloses the other range; for example, other
			// days 1 to 10 and new days 5 to 15 match the first case. Branch keys are split on ",
			// " and must share one entry.
			if (alleRabattgutscheine.Any(x => x.gutr_key_gutr != rabattgutschein.gutr_key_gutr && !string.IsNullOrEmpty(rabattgutschein.gutr_filialkeys) && !string.IsNullOrEmpty(x.gutr_filialkeys) &&
											((rabattgutschein.gutr_ausgabe_von >= x.gutr_ausgabe_von && rabattgutschein.gutr_ausgabe_von <= x.gutr_ausgabe_bis) 
											||	(rabattgutschein.gutr_ausgabe_bis <= x.gutr_ausgabe_bis && rabattgutschein.gutr_ausgabe_bis >= x.gutr_ausgabe_von) 
											||	(x.gutr_ausgabe_von >= rabattgutschein.gutr_ausgabe_von && x.gutr_ausgabe_bis <= rabattgutschein.gutr_ausgabe_bis)) &&
											x.gutr_filialkeys.Split(separator, StringSplitOptions.RemoveEmptyEntries).Any(f => rabattgutschein.gutr_filialkeys.Split(separator, StringSplitOptions.RemoveEmptyEntries).Any(fc => fc == f))))
			{
				erg.Add(new Fehler
				{
					Fehlermeldung = StaticsResourcen.Resourcen["AktionenDuerfenSichNichtUeberschneiden"], Anzeigetext = StaticsResourcen.Resourcen["AktionenDuerfenSichNichtUeberschneiden"]
				});
			}
			var präfix = _OptiService.HoleStringWert(parameter, 6005);
			// Both errors are collected independently, so one call can return two entries.
			if (rabattgutschein.gutr_praefix == präfix)
			{
				erg.Add(new Fehler
				{
					Fehlermeldung = StaticsResourcen.Resourcen["PraefixDarfNichtGleichRetourenPraefixSein"],
					Anzeigetext = StaticsResourcen.Resourcen["PraefixDarfNichtGleichRetourenPraefixSein"]
				});
			}
			return erg;
		}

		public override FehlerObjekt Speichere(ServerParameter parameter, Gutr element)
		{
			// Sorting changes the element before the base save, so the caller's object ends up
			// with the reordered values.
			_SortiereWerte(element);
			return base.Speichere(parameter, element);
		}

		private void _SortiereWerte(Gutr element)
		{
			// Deleted, unchanged and null elements are passed on as they are.
			if (element == null || element.Status == ElementStatus.Geloescht || element.Status == ElementStatus.Alt)
				return;
			var liste = new List<WertePaarDecimal>
			{
				new WertePaarDecimal {Wert1 = element.gutr_schwellwert1, Wert2 = element.gutr_reduzierung1}, 
				new WertePaarDecimal {Wert1 = _ErmittleWert(element.gutr_schwellwert2), Wert2 = _ErmittleWert(element.gutr_reduzierung2)}, 
				new WertePaarDecimal {Wert1 = _ErmittleWert(element.gutr_schwellwert3), Wert2 = _ErmittleWert(element.gutr_reduzierung3)}, 
				new WertePaarDecimal {Wert1 = _ErmittleWert(element.gutr_schwellwert4), Wert2 = _ErmittleWert(element.gutr_reduzierung4)}
			};
			// Pairs with threshold 0 are dropped and the rest are sorted ascending. With pairs
			// (50,5), (0,0), (20,2) and (null,null), the list becomes (20,2), (50,5): slot 1 gets
			// (20,2), slot 2 gets (50,5), and slots 3 and 4 are set to 0. Equal thresholds keep
			// their slot order.
			liste = liste.Where(x => x.Wert1 != 0).OrderBy(x => x.Wert1).ToList();
			// If every threshold is 0 the element is left untouched, including any reductions
			// paired with a zero threshold.
			if (liste == null || !liste.Any())
				return;
			if (element.gutr_schwellwert1 != liste[0].Wert1 || element.gutr_reduzierung1 != liste[0].Wert2)
			{
				element.gutr_schwellwert1 = liste[0].Wert1;
				element.gutr_reduzierung1 = liste[0].Wert2;
			}
			// A slot is written only when it differs from the sorted pair, and zeroed only when
			// the sorted list is too short to reach it.
			if (liste.Count > 1 && (_ErmittleWert(element.gutr_schwellwert2) != liste[1].Wert1 || _ErmittleWert(element.gutr_reduzierung2) != liste[1].Wert2))
			{
				element.gutr_schwellwert2 = liste[1].Wert1;
				element.gutr_reduzierung2 = liste[1].Wert2;
			}
			else if (liste.Count < 2)
			{
				element.gutr_schwellwert2 = 0;
				element.gutr_reduzierung2 = 0;
			}
			if (liste.Count > 2 && (_ErmittleWert(element.gutr_schwellwert3) != liste[2].Wert1 || _ErmittleWert(element.gutr_reduzierung3) != liste[2].Wert2))
			{
				element.gutr_schwellwert3 = liste[2].Wert1;
				element.gutr_reduzierung3 = liste[2].Wert2;
			}
			else if (liste.Count < 3)
			{
				element.gutr_schwellwert3 = 0;
				element.gutr_reduzierung3 = 0;
			}
			if (liste.Count > 3 && (_ErmittleWert(element.gutr_schwellwert4) != liste[3].Wert1 || _ErmittleWert(element.gutr_reduzierung4) != liste[3].Wert2))
			{
				element.gutr_schwellwert4 = liste[3].Wert1;
				element.gutr_reduzierung4 = liste[3].Wert2;
			}
			else if (liste.Count < 4)
			{
				element.gutr_schwellwert4 = 0;
				element.gutr_reduzierung4 = 0;
			}
		}

		/// <summary>
		/// Null counts as 0, so an empty threshold is dropped by the sort filter.
		/// </summary>
		private decimal _ErmittleWert(decimal? wert)
		{
			if (!wert.HasValue)
				return 0;
			return wert.Value;
		}
		#endregion
	}
}
