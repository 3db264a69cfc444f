/*
 * Loads lookup tables and returns them as JSON models. The caller names the tables it wants, and
 * each distinct name is loaded in parallel through its model class's list method and converted by
 * the matching JsonModel class. Results come back keyed by name. The workers share one
 * ConcurrentDictionary, which is copied into an ordinary Dictionary once all of them have
 * finished. activeOnly reaches only the list methods that take a filter. A name with no case in
 * the switch gets no entry. An exception in any loader escapes from Parallel.ForEach, so no
 * partial result is returned.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zenlavo.JsonModel.Common;
using Zenlavo.JsonModel.Composite;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;

namespace Zenlavo.JsonModel
{
    public static class CacheRefresh
    {
        /// <summary>
        /// Gets all JSonModel's from the database
        /// </summary>
        /// <param name="entries"></param>
        /// <param name="activeOnly">Active Only</param>
        /// <returns></returns>
        public static Dictionary<CacheRefreshEnum, object> Fetch(List<CacheRefreshEnum> entries, bool activeOnly = true)
        {
            // Removes duplicate names while keeping first-seen order, so [Area, Store, Area]
            // becomes [Area, Store]. Without this, two workers could load the same table and the
            // second Add would throw on the existing key. A null entries list throws in the
            // foreach.
            List<CacheRefreshEnum> optimizedEntries = new List<CacheRefreshEnum>();
            // Typed as IDictionary so Add is available, but backed by a ConcurrentDictionary
            // because the Parallel.ForEach workers insert at the same time; a plain Dictionary
            // does not support concurrent writers.
            IDictionary<CacheRefreshEnum, object> ret = new ConcurrentDictionary<CacheRefreshEnum, object>();
            
            foreach (CacheRefreshEnum entry in entries)
            {
                if (!optimizedEntries.Contains(entry))
                {
                    optimizedEntries.Add(entry);
                }
            }

            // Runs the loads on thread-pool threads with no set order, so several loaders hit the
            // data layer at once. Exceptions from any of them are gathered into an
            // AggregateException thrown from this call.
            Parallel.ForEach(optimizedEntries, (key) =>
            {
                // Enum values without a case fall through and add nothing, so callers must check
                // the returned dictionary for each key they asked for.
                switch (key)
                {
                    case CacheRefreshEnum.AccountCode:
                        // The only case that passes the negated flag, as the second argument after
                        // a constant true: with activeOnly = true the call is
                        // GetAccountCodes(true, false).
                        ret.Add(key, AccountCodeJsonModel.ToJsonModel(AccountCode.GetAccountCodes(true, !activeOnly)));
                        break;
                    case CacheRefreshEnum.Adhesive:
                        // Cases that call List() or GetAll() with no argument return the same data
                        // whatever activeOnly is.
                        ret.Add(key, AdhesiveJsonModel.ToJsonModel(Adhesive.List()));
                        break;
                    case CacheRefreshEnum.AdSource:
                        ret.Add(key, AdSourceJsonModel.ToJsonModel(AdSource.List(activeOnly)));
                        break;
                    case CacheRefreshEnum.Area:
                        ret.Add(key, AreaJsonModel.ToJsonModel(Area.List()));
                        break;
                    case CacheRefreshEnum.Backing:
                        ret.Add(key, BackingJsonModel.ToJsonModel(Backing.List()));
                        break;
                    case CacheRefreshEnum.CertificationType:
                        ret.Add(key, CertificationTypeJsonModel.ToJsonModel(CertificationType.List(activeOnly)));
                        break;
                    case CacheRefreshEnum.CMAlrTyp:
                        ret.Add(key, CMALRTYPJsonModel.ToJsonModel(CMALRTYP.List(activeOnly)));
                        break;
                    case CacheRefreshEnum.CMAppTyp:
                        ret.Add(key, CMAPPTYPJsonModel.ToJsonModel(CMAPPTYP.List(activeOnly)));
                        break;
                    case CacheRefreshEnum.CMColTyp:
                        ret.Add(key, CMCOLTYPJsonModel.ToJsonModel(CMCOLTYP.List(activeOnly)));
                        break;
                    case CacheRefreshEnum.CMLtrTyp:
                        ret.Add(key, CMLTRTYPJsonModel.ToJsonModel(CMLTRTYP.List(activeOnly)));
                        break;
                    case CacheRefreshEnum.CMPromo:
                        ret.Add(key, CMPROMOJsonModel.ToJsonModel(CMPROMO.List(activeOnly)));
                        break;
                    case CacheRefreshEnum.CMPrTyp:
                        ret.Add(key, CMPRTYPEJsonModel.ToJsonModel(CMPRTYPE.List(activeOnly)));
                        break;
                    case CacheRefreshEnum.CMRmTyp:
                        ret.Add(key, CMRMTYPEJsonModel.ToJsonModel(CMRMTYPE.List(activeOnly)));
                        break;
                    case CacheRefreshEnum.CMTskTyp:
                        ret.Add(key, CMTSKTYPJsonModel.ToJsonModel(CMTSKTYP.List(activeOnly)));
                        break;
                    case CacheRefreshEnum.CMUpTyp:
                        ret.Add(key, CMUPTYPEJsonModel.ToJsonModel(CMUPTYPE.List(activeOnly)));
                        break;
                    case CacheRefreshEnum.ColorType:
                        ret.Add(key, ColorTypeJsonModel.ToJsonModel(ColorType.List()));
                        break;
                    case CacheRefreshEnum.ContractType:
                        ret.Add(key, ContractTypeJsonModel.ToJsonModel(ContractType.List(activeOnly)));
                        break;
                    case CacheRefreshEnum.CountryOfOrigin:
                        ret.Add(key, CountryOfOriginJsonModel.ToJsonModel(CountryOfOrigin.List()));
                        break;
                    case CacheRefreshEnum.Ethnicity:
                        // Ethnicity and JobCategory load through GetAll rather than List.
                        ret.Add(key, EthnicityJsonModel.ToJsonModel(Ethnicity.GetAll()));
                        break;
                    case CacheRefreshEnum.Fiber:
                        ret.Add(key, FiberJsonModel.ToJsonModel(Fiber.List()));
                        break;
                    case CacheRefreshEnum.FiberManf:
                        ret.Add(key, FiberManfJsonModel.ToJsonModel(FiberManf.List()));
                        break;
                    case CacheRefreshEnum.HoldType:
                        // One of several keys whose name differs from the class it loads:
                        // ProductCode loads ProdCode, TaxCertificate loads Certification, and
                        // XTime loads XTIME.
                        ret.Add(key, HoldsJsonModel.ToJsonModel(Holds.List()));
                        break;
                    case CacheRefreshEnum.JobCategory:
                        ret.Add(key, JobCategoryJsonModel.ToJsonModel(JobCategory.GetAll()));
                        break;
                    case CacheRefreshEnum.JobType:
                        ret.Add(key, JobTypeJsonModel.ToJsonModel(JobType.List(activeOnly)));
                        break;
                    case CacheRefreshEnum.OrderType:
                        ret.Add(key, OrderTypeJsonModel.ToJsonModel(OrderType.List(activeOnly)));
                        break;
                    case CacheRefreshEnum.ProductCode:
                        ret.Add(key, ProdCodeJsonModel.ToJsonModel(ProdCode.List()));
                        break;
                    case CacheRefreshEnum.Quality:
                        ret.Add(key, QualityJsonModel.ToJsonModel(Quality.List()));
                        break;
                    case CacheRefreshEnum.RecurDesc:
                        ret.Add(key, RecurDescJsonModel.ToJsonModel(RecurDesc.List()));
                        break;
                    case CacheRefreshEnum.SampleType:
                        ret.Add(key, SampleTypeJsonModel.ToJsonModel(SampleType.List()));
                        break;
                    case CacheRefreshEnum.ScheduleProCrew:
                        ret.Add(key, ScheduleProCrewJsonModel.ToJsonModel(ScheduleProCrew.List(activeOnly)));
                        break;
                    case CacheRefreshEnum.SeamSealer:
                        ret.Add(key, SeamSealerJsonModel.ToJsonModel(SeamSealer.List()));
                        break;
                    case CacheRefreshEnum.ServiceType:
                        ret.Add(key, ServiceTypeJsonModel.ToJsonModel(ServiceType.List(activeOnly)));
                        break;
                    case CacheRefreshEnum.ShipWeightUOM:
                        ret.Add(key, ShipWeightUOMJsonModel.ToJsonModel(ShipWeightUOM.List()));
                        break;
                    case CacheRefreshEnum.Species:
                        ret.Add(key, SpeciesJsonModel.ToJsonModel(Species.List()));
                        break;
                    case CacheRefreshEnum.Store:
                        ret.Add(key, StoreJsonModel.ToJsonModel(Store.List(activeOnly)));
                        break;
                    case CacheRefreshEnum.StyleType:
                        ret.Add(key, StyleTypeJsonModel.ToJsonModel(StyleType.List()));
                        break;
                    case CacheRefreshEnum.TaxCertificate:
                        // Loads Certification, a different class from the CertificationType loaded
                        // under its own key above.
                        ret.Add(key, CertificationJsonModel.ToJsonModel(Certification.List()));
                        break;
                    case CacheRefreshEnum.UnitOfMeasure:
                        ret.Add(key, UnitOfMeasureJsonModel.ToJsonModel(UnitOfMeasure.List()));
                        break;
                    case CacheRefreshEnum.UOMThickness:
                        ret.Add(key, UOMThicknessJsonModel.ToJsonModel(UOMThickness.List()));
                        break;
                    case CacheRefreshEnum.Warranty:
                        ret.Add(key, WarrantyJsonModel.ToJsonModel(Warranty.List()));
                        break;
                    case CacheRefreshEnum.XDEPOT:
                        ret.Add(key, XDEPOTJsonModel.ToJsonModel(XDEPOT.List()));
                        break;
                    case CacheRefreshEnum.XSKILLS:
                        ret.Add(key, XSKILLSJsonModel.ToJsonModel(XSKILLS.List()));
                        break;
                    case CacheRefreshEnum.XTRACK1:
                        ret.Add(key, XTRACK1JsonModel.ToJsonModel(XTRACK1.List()));
                        break;
                    case CacheRefreshEnum.XTRACK2:
                        ret.Add(key, XTRACK2JsonModel.ToJsonModel(XTRACK2.List()));
                        break;
                    case CacheRefreshEnum.XTime:
                        // Adding a table requires both a new enum value and a case here; a request
                        // for a value with no case returns no entry for it.
                        ret.Add(key, XTIMEJsonModel.ToJsonModel(XTIME.List()));
                        break;
                }
            });

            // The copy runs only after Parallel.ForEach has returned, when no worker is still
            // writing. The order of entries follows no rule callers can rely on.
            return new Dictionary<CacheRefreshEnum, object>(ret);
        }
    }
}
