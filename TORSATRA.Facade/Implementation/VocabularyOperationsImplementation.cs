/*
 * Serves coded vocabulary concepts from the EVS service to facade callers, and passes
 * single-concept inserts, updates, deletes and a cache flush straight through to it. Each read
 * builds a code filter naming one vocabulary domain, fetches codes (some with named properties)
 * from EVSFactory, and may keep only codes whose prefix matches the current user's Vista site and
 * facility. The user's profile comes from FacadeManager.UserInterface.GetProfile() at call time,
 * so results differ per user. Every method brackets its work with IWTrace entry and exit calls
 * sharing one start timestamp. No state is kept between calls.
 */
#region NameSpaces

using System;
using System.Reflection;
using MinoTia.Tracing;

using TORSATRA.Facade.Service;

using MinoTia.HL7.ITS;
using System.Collections.Generic;
using TORSATRA.ServicesWrapper.EVS;
using System.Linq;
using TORSATRA.Facade.Data;
using TORSATRA.Facade.Data.Util;
using MinoTia.EVS.CTSMAPI;

#endregion

namespace TORSATRA.Facade.Implementation
{
    /// <summary>
    /// Stateless implementation of IVocabularyOperations; every method builds its own filter and
    /// talks to EVSFactory directly.
    /// </summary>
    public class VocabularyOperationsImplementation : IVocabularyOperations
    {
        #region query and filter

        /// <summary>
        /// Get vocabulary concepts
        /// </summary>
        /// <param name="VocabularyName">Vocabulary</param>
        /// <returns>List of CD</returns>
        public CDList GetVocabulary(Vocabulary vocabularyName)
        {
            // Builds one filter for the requested vocabulary, fetches its codes from EVS, narrows
            // some vocabularies to the caller's site, then returns the codes ordered by display
            // name.
            DateTime start = DateTime.UtcNow;
            // The start time is taken once and handed to both Entry and Exit, so the exit trace
            // can be paired with this entry and measured against it.
            if (IWTrace.IsEntryEnabled) IWTrace.Entry(MethodBase.GetCurrentMethod(), start);
            // There is no catch: any exception from the profile lookup or EVS reaches the caller,
            // while the finally block still writes the exit trace.
            try
            {
                // retConcepts gathers codes in EVS order; resultConcepts receives the sorted copy
                // that is returned.
                CDList retConcepts = new CDList();
                CDList resultConcepts = new CDList();

                CodeFilterParameters filterParas = new CodeFilterParameters();
                // Set to int.MaxValue so that this filter itself asks for the widest limit it can
                // express.
                filterParas.MaxSelectedCodes = int.MaxValue;

                // These two stay null for every vocabulary except the site-scoped ones, which fill
                // them from the current user's profile.
                User currentUser = null;
                string vistaCode = null;

                // A vocabulary with no case of its own reads the domain of its name.
                switch (vocabularyName)
                {
                    // Site-scoped vocabulary: only codes that begin with the site code plus an
                    // underscore are kept. For site code "500" the prefix is "500_", which keeps
                    // "500_12" but drops "5001_12", because the underscore stops a longer site
                    // code from matching.
                    case Vocabulary.CLINICIAN:
                        filterParas.VocabularyDomain = Vocabulary.CLINICIAN.ToString();
                        vistaCode = FacadeManager.UserInterface.GetProfile().VistaSite.Code + "_";
                        // AddRange enumerates the Where at once, so the lambda sees the vistaCode
                        // just assigned and not a later value.
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas).Where(a => a.code.StartsWith(vistaCode)));
                        break;

                    // Unlike the other site-scoped cases, no underscore is appended, and the match
                    // is done by the EVS search rather than by a local Where.
                    case Vocabulary.LOC_DIVISION:
                        filterParas.VocabularyDomain = Vocabulary.LOC_DIVISION.ToString();
                        vistaCode = FacadeManager.UserInterface.GetProfile().VistaSite.Code;
                        // Search division by Vista Site
                        filterParas.MatchAlgorithm = MatchAlgorithm.isContainedIn;
                        filterParas.MatchProperty = MatchProperty.code;
                        filterParas.MatchText = vistaCode;
                        // Uses SearchConceptsWithPaging instead of GetCodes, so the match settings
                        // above are part of the request.
                        retConcepts.AddRange(EVSFactory.Instance.SearchConceptsWithPaging(filterParas));
                        break;

                    // Same site-prefix rule as CLINICIAN, for example "500_" for site "500".
                    case Vocabulary.NAT_ORDERABLE_ITEM:
                        filterParas.VocabularyDomain = Vocabulary.NAT_ORDERABLE_ITEM.ToString();
                        vistaCode = FacadeManager.UserInterface.GetProfile().VistaSite.Code + "_";
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas).Where(a => a.code.StartsWith(vistaCode)));
                        break;

                    case Vocabulary.PATIENT_MOVEMENT:
                        filterParas.VocabularyDomain = Vocabulary.PATIENT_MOVEMENT.ToString();
                        vistaCode = FacadeManager.UserInterface.GetProfile().VistaSite.Code + "_";
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas).Where(a => a.code.StartsWith(vistaCode)));
                        break;

                    // Same site-prefix rule; GetAdtOrderableItems reads this domain too, but with
                    // properties.
                    case Vocabulary.LOC_WARD:
                        filterParas.VocabularyDomain = Vocabulary.LOC_WARD.ToString();
                        vistaCode = FacadeManager.UserInterface.GetProfile().VistaSite.Code + "_";
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas).Where(a => a.code.StartsWith(vistaCode)));
                        break;

                    // Keeps codes for the user's site and facility, plus national codes from any
                    // site. For site "500" and facility "F1" the prefix is "500_F1_", so
                    // "500_F1_7" and "NATIONAL_7" are kept and "500_F2_7" is dropped.
                    case Vocabulary.TREATING_SPECIALTY:
                        filterParas.VocabularyDomain = Vocabulary.TREATING_SPECIALTY.ToString();
                        currentUser = FacadeManager.UserInterface.GetProfile();
                        // The profile is fetched once and reused, so the site and facility codes
                        // come from the same user object.
                        vistaCode = currentUser.VistaSite.Code + "_" + currentUser.Facility.Code + "_";
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas).Where(a => a.code.StartsWith(vistaCode) || a.code.StartsWith("NATIONAL_")));
                        break;

                    // Same site-and-facility or NATIONAL_ rule as TREATING_SPECIALTY, which
                    // GetReasons also applies to this domain.
                    case Vocabulary.LOC_CLINIC:
                        filterParas.VocabularyDomain = Vocabulary.LOC_CLINIC.ToString();
                        currentUser = FacadeManager.UserInterface.GetProfile();
                        vistaCode = currentUser.VistaSite.Code + "_" + currentUser.Facility.Code + "_";
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas).Where(a => a.code.StartsWith(vistaCode) || a.code.StartsWith("NATIONAL_")));
                        break;

                    // Each case from here to the default asks for the domain named by its own enum
                    // value and keeps every code returned, with no site filter.
                    case Vocabulary.ADT_EVENT_TYPE:
                        filterParas.VocabularyDomain = Vocabulary.ADT_EVENT_TYPE.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.RACE:
                        filterParas.VocabularyDomain = Vocabulary.RACE.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.ETHNICITY:
                        filterParas.VocabularyDomain = Vocabulary.ETHNICITY.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.MARITALSTATUS:
                        filterParas.VocabularyDomain = Vocabulary.MARITALSTATUS.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.GENDER:
                        filterParas.VocabularyDomain = Vocabulary.GENDER.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.MILITARY_BRANCH:
                        filterParas.VocabularyDomain = Vocabulary.MILITARY_BRANCH.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.SOURCE_OF_INFO:
                        filterParas.VocabularyDomain = Vocabulary.SOURCE_OF_INFO.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.US_OVERSEAS_LOCALE:
                        filterParas.VocabularyDomain = Vocabulary.US_OVERSEAS_LOCALE.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.ADMIN_SEX:
                        filterParas.VocabularyDomain = Vocabulary.ADMIN_SEX.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.ORDER_UNABLE_TO_COMPLETE_REASON:
                        filterParas.VocabularyDomain = Vocabulary.ORDER_UNABLE_TO_COMPLETE_REASON.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.WARD_SERVICE:
                        filterParas.VocabularyDomain = Vocabulary.WARD_SERVICE.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.BED_STATUS:
                        filterParas.VocabularyDomain = Vocabulary.BED_STATUS.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.AMIS_CATEGORY:
                        filterParas.VocabularyDomain = Vocabulary.AMIS_CATEGORY.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.MODERN_CODE:
                        filterParas.VocabularyDomain = Vocabulary.MODERN_CODE.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.AMIS_SECTION:
                        filterParas.VocabularyDomain = Vocabulary.AMIS_SECTION.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.ROOM_BED:
                        filterParas.VocabularyDomain = Vocabulary.ROOM_BED.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.UMLSCODEMETADATA:
                        filterParas.VocabularyDomain = Vocabulary.UMLSCODEMETADATA.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.MEDICAL_CENTER_DIVISION:
                        filterParas.VocabularyDomain = Vocabulary.MEDICAL_CENTER_DIVISION.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.SERVICE_CONNECTED_PERCENTAGE:
                        filterParas.VocabularyDomain = Vocabulary.SERVICE_CONNECTED_PERCENTAGE.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.ENVIRONMENTAL_CONTAMINANT:
                        filterParas.VocabularyDomain = Vocabulary.ENVIRONMENTAL_CONTAMINANT.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.VETERAN_TYPE:
                        filterParas.VocabularyDomain = Vocabulary.VETERAN_TYPE.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.POW_LOCATION:
                        filterParas.VocabularyDomain = Vocabulary.POW_LOCATION.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.POW_STATUS:
                        filterParas.VocabularyDomain = Vocabulary.POW_STATUS.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.PERIOD_OF_SERVICE:
                        filterParas.VocabularyDomain = Vocabulary.PERIOD_OF_SERVICE.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.SIGNATURE_BLOCK_PRINTED_NAME:
                        filterParas.VocabularyDomain = Vocabulary.SIGNATURE_BLOCK_PRINTED_NAME.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.SIGNATURE_BLOCK_TITLE:
                        filterParas.VocabularyDomain = Vocabulary.SIGNATURE_BLOCK_TITLE.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.NATIONAL_NATIONALITY:
                        filterParas.VocabularyDomain = Vocabulary.NATIONAL_NATIONALITY.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.NATIONAL_OBSERVABLE_ENTITY:
                        filterParas.VocabularyDomain = Vocabulary.NATIONAL_OBSERVABLE_ENTITY.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.CLINICAL_PROCEDURE:
                        filterParas.VocabularyDomain = Vocabulary.CLINICAL_PROCEDURE.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.HEALTH_SUMMARY_TYPE:
                        filterParas.VocabularyDomain = Vocabulary.HEALTH_SUMMARY_TYPE.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.DISCHARGE_SUMMARY_NAME:
                        filterParas.VocabularyDomain = Vocabulary.DISCHARGE_SUMMARY_NAME.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.DISCHARGE_SUMMARY_TITLE_BLOCK:
                        filterParas.VocabularyDomain = Vocabulary.DISCHARGE_SUMMARY_TITLE_BLOCK.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.CODE_STATUS:
                        filterParas.VocabularyDomain = Vocabulary.CODE_STATUS.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.HL7_CRITICALITY_TYPE:
                        filterParas.VocabularyDomain = Vocabulary.HL7_CRITICALITY_TYPE.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.PATIENT_TRACKING_STATUS:
                        filterParas.VocabularyDomain = Vocabulary.PATIENT_TRACKING_STATUS.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.REQUEST_ORGANIZATION:
                        filterParas.VocabularyDomain = Vocabulary.REQUEST_ORGANIZATION.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.REQUEST_CONSULT_MOBILITY:
                        filterParas.VocabularyDomain = Vocabulary.REQUEST_CONSULT_MOBILITY.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.VISIT_CATEGORY:
                        filterParas.VocabularyDomain = Vocabulary.VISIT_CATEGORY.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    case Vocabulary.MELDI:
                        filterParas.VocabularyDomain = Vocabulary.MELDI.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;

                    // ToString yields the enum member's name, so each member's name must equal its
                    // EVS domain name; renaming a member changes the domain requested.
                    default:
                        filterParas.VocabularyDomain = vocabularyName.ToString();
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas));
                        break;
                }

                // Ascending by displayName; OrderBy is stable, so codes with equal names keep the
                // order EVS returned them in.
                resultConcepts.AddRange(retConcepts.OrderBy(a => a.displayName).ToList());
                return resultConcepts;
            }
            finally
            {
                if (IWTrace.IsExitEnabled) IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, start);
            }
        }

        /// <summary>
        /// Get reasons
        /// </summary>
        /// <returns>list of code with Type property</returns>
        public IList<CDWithProperties> GetReasons()
        {
            // Returns LOC_CLINIC codes for the user's site and facility, or national ones, each
            // carrying its "Type" property, sorted by display name.
            DateTime start = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled) IWTrace.Entry(MethodBase.GetCurrentMethod(), start);
            try
            {
                User currentUser = FacadeManager.UserInterface.GetProfile();
                // For site "500" and facility "F1" this gives "500_F1_", the same prefix
                // GetVocabulary uses for LOC_CLINIC.
                string vistaCode = currentUser.VistaSite.Code + "_" + currentUser.Facility.Code + "_";

                CodeFilterParametersWithProperty filterParas = new CodeFilterParametersWithProperty();
                filterParas.MaxSelectedCodes = int.MaxValue;
                filterParas.VocabularyDomain = Vocabulary.LOC_CLINIC.ToString();
                filterParas.Properties = new List<string>();
                // Only the listed property names are requested with each code.
                filterParas.Properties.Add("Type");

                // ToList runs the whole query inside the try, so the exit trace is written after
                // the data has been fetched, not when a caller later enumerates it.
                return EVSFactory.Instance.GetCodesWithProperties(filterParas).Where(
                    a => a.code.StartsWith(vistaCode) ||
                         a.code.StartsWith("NATIONAL_")).OrderBy(a => a.displayName).ToList();
            }
            finally
            {
                if (IWTrace.IsExitEnabled) IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, start);
            }
        }


        /// <summary>
        /// Same LOC_CLINIC request with the "Type" property as GetReasons, but with no site or
        /// facility prefix filter, so codes from every site are returned.
        /// </summary>
        public List<CDWithProperties> GetAllUnavailableReasons()
        {
            DateTime start = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled) IWTrace.Entry(MethodBase.GetCurrentMethod(), start);
            try
            {
                CodeFilterParametersWithProperty filterParas = new CodeFilterParametersWithProperty();
                filterParas.MaxSelectedCodes = int.MaxValue;
                filterParas.VocabularyDomain = Vocabulary.LOC_CLINIC.ToString();
                filterParas.Properties = new List<string>();
                filterParas.Properties.Add("Type");

                // Sorted by display name and materialised before the finally block runs.
                return EVSFactory.Instance.GetCodesWithProperties(filterParas).OrderBy(a => a.displayName).ToList();
            }
            finally
            {
                if (IWTrace.IsExitEnabled) IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, start);
            }
        }

        /// <summary>
        /// Get orderable items of the current Vista site
        /// with IEN and OrderableItemType properties.
        /// </summary>
        /// <returns>Service concept list</returns>
        public IList<CDWithProperties> GetAdtOrderableItems()
        {
            // Returns LOC_WARD codes for the current Vista site with their "IEN" and
            // "OrderableItemType" properties.
            DateTime start = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled) IWTrace.Entry(MethodBase.GetCurrentMethod(), start);
            try
            {
                // Only the site code is used here, not the facility; for site "500" the prefix is
                // "500_".
                string vistaCode = FacadeManager.UserInterface.GetProfile().VistaSite.Code + "_";
                CodeFilterParametersWithProperty filterParas = new CodeFilterParametersWithProperty();
                filterParas.MaxSelectedCodes = int.MaxValue;
                filterParas.VocabularyDomain = Vocabulary.LOC_WARD.ToString();
                filterParas.Properties = new List<string>();
                filterParas.Properties.Add("IEN");
                filterParas.Properties.Add("OrderableItemType");

                // The prefix filter runs locally on the full domain fetched from EVS, then the
                // codes are sorted by display name.
                return EVSFactory.Instance.GetCodesWithProperties(filterParas).
                    Where(a => a.code.StartsWith(vistaCode)).OrderBy(a => a.displayName).ToList();
            }
            finally
            {
                if (IWTrace.IsExitEnabled) IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, start);
            }
        }

        /// <summary>
        /// Get Time Zone
        /// </summary>
        public IList<CDWithProperties> GetTimeZones()
        {
            // Returns every NATIONAL_NATIONALITY code with its "Value" property, sorted by display
            // name and not filtered by site.
            DateTime start = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled) IWTrace.Entry(MethodBase.GetCurrentMethod(), start);
            try
            {
                CodeFilterParametersWithProperty filter = new CodeFilterParametersWithProperty();
                filter.MaxSelectedCodes = int.MaxValue;
                filter.VocabularyDomain = Vocabulary.NATIONAL_NATIONALITY.ToString();
                filter.Properties = new List<string>();
                // "Value" is the only property requested for each code.
                filter.Properties.Add("Value");

                return EVSFactory.Instance.GetCodesWithProperties(filter).OrderBy(a => a.displayName).ToList();
            }
            finally
            {
                if (IWTrace.IsExitEnabled) IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, start);
            }
        }

        /// <summary>
        /// Returns every DISCHARGE_SUMMARY_TITLE_BLOCK code with the "NUMA" and "HAvBED"
        /// properties, sorted by display name and not filtered by site.
        /// </summary>
        public List<CDWithProperties> GetVistaSpecialties()
        {
            DateTime start = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled) IWTrace.Entry(MethodBase.GetCurrentMethod(), start);
            try
            {
                CodeFilterParametersWithProperty filter = new CodeFilterParametersWithProperty();
                filter.MaxSelectedCodes = int.MaxValue;
                filter.VocabularyDomain = Vocabulary.DISCHARGE_SUMMARY_TITLE_BLOCK.ToString();
                filter.Properties = new List<string>();
                filter.Properties.Add("NUMA");
                // Both property names are passed exactly as written, and EVS matches them by these
                // strings.
                filter.Properties.Add("HAvBED");

                return EVSFactory.Instance.GetCodesWithProperties(filter).OrderBy(a => a.displayName).ToList();
            }
            finally
            {
                if (IWTrace.IsExitEnabled) IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, start);
            }
        }

        /// <summary>
        /// Use this when we don't need properties. Give best performance
        /// </summary>
        /// <returns>service concept list</returns>
        public List<CD> GetWaitingAreas()
        {
            // Returns all TREATING_SPECIALTY codes through plain GetCodes, with no properties and
            // no site filter, sorted by display name.
            DateTime start = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled) IWTrace.Entry(MethodBase.GetCurrentMethod(), start);
            try
            {
                CodeFilterParameters filterParas = new CodeFilterParameters();
                filterParas.MaxSelectedCodes = int.MaxValue;
                filterParas.VocabularyDomain = Vocabulary.TREATING_SPECIALTY.ToString();

                // Unlike GetVocabulary's TREATING_SPECIALTY case, codes from every site and
                // facility are kept here.
                return EVSFactory.Instance.GetCodes(filterParas).OrderBy(a => a.displayName).ToList();
            }
            finally
            {
                if (IWTrace.IsExitEnabled) IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, start);
            }
        }

        /// <summary>
        /// Searches LOC_DIVISION for codes matched against the caller's vistaCode, in the same way
        /// as GetVocabulary's LOC_DIVISION case, but with the site given by the caller rather than
        /// taken from the profile.
        /// </summary>
        public List<CD> GetOrderableItemsDB(string vistaCode)
        {
            DateTime start = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled) IWTrace.Entry(MethodBase.GetCurrentMethod(), start);
            try
            {
                CodeFilterParameters filterParas = new CodeFilterParameters();
                filterParas.MaxSelectedCodes = int.MaxValue;
                filterParas.VocabularyDomain = Vocabulary.LOC_DIVISION.ToString();

                filterParas.MatchAlgorithm = MatchAlgorithm.isContainedIn;
                filterParas.MatchProperty = MatchProperty.code;
                // The given text is used as is, with no underscore appended.
                filterParas.MatchText = vistaCode;

                // Goes through EVSFactory.InstanceFromWCF and its SearchConceptsWithPagingDB, not
                // EVSFactory.Instance as the other methods do.
                return EVSFactory.InstanceFromWCF.SearchConceptsWithPagingDB(filterParas).OrderBy(a => a.displayName).ToList();
            }
            finally
            {
                if (IWTrace.IsExitEnabled) IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, start);
            }
        }
        #endregion

        #region Maintain
        /// <summary>
        /// Insert concept to EVS
        /// </summary>
        /// <param name="concept">concept</param>
        public void InsertConcept(CD concept)
        {
            // Passes the concept unchanged to EVS, and any failure propagates to the caller after
            // the exit trace.
            DateTime start = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled) IWTrace.Entry(MethodBase.GetCurrentMethod(), start);
            try
            {
                EVSFactory.Instance.InsertConcept(concept);
            }
            finally
            {
                if (IWTrace.IsExitEnabled) IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, start);
            }
        }

        /// <summary>
        /// Update concept to EVS
        /// </summary>
        /// <param name="concept">concept</param>
        public void UpdateConcept(CD concept)
        {
            // Passes the concept unchanged to EVS for update; failures propagate after the exit
            // trace.
            DateTime start = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled) IWTrace.Entry(MethodBase.GetCurrentMethod(), start);
            try
            {
                EVSFactory.Instance.UpdateConcept(concept);
            }
            finally
            {
                if (IWTrace.IsExitEnabled) IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, start);
            }
        }

        /// <summary>
        /// Delete concept from EVS
        /// </summary>
        /// <param name="concept">concept</param>
        public void DeleteConcept(CD concept)
        {
            // Passes the concept unchanged to EVS for deletion; failures propagate after the exit
            // trace.
            DateTime start = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled) IWTrace.Entry(MethodBase.GetCurrentMethod(), start);
            try
            {
                EVSFactory.Instance.DeleteConcept(concept);
            }
            finally
            {
                if (IWTrace.IsExitEnabled) IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, start);
            }
        }

        /// <summary>
        /// Clear the cache in the EVS
        /// </summary>
        public void ClearCache()
        {
            // Asks the EVS instance to flush its cache; nothing is cached in this class itself.
            DateTime start = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled) IWTrace.Entry(MethodBase.GetCurrentMethod(), start);
            try
            {
                EVSFactory.Instance.FlushCache();
            }
            finally
            {
                if (IWTrace.IsExitEnabled) IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, start);
            }
        }

        /// <summary>
        /// Get vocabulary concepts
        /// </summary>
        /// <param name="VocabularyName">Vocabulary</param>
        /// <returns>List of CD</returns>
        public CDList GetVocabularyByVistaCode(Vocabulary vocabularyName, string vistaCode)
        {
            // Like GetVocabulary, but with the site code given by the caller instead of taken from
            // the profile; only CLINICIAN is handled.
            DateTime start = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled) IWTrace.Entry(MethodBase.GetCurrentMethod(), start);
            try
            {
                CDList retConcepts = new CDList();
                CodeFilterParameters filterParas = new CodeFilterParameters();
                filterParas.MaxSelectedCodes = int.MaxValue;

                // Any vocabulary other than CLINICIAN matches no case, so no EVS call is made and
                // an empty list is returned.
                switch (vocabularyName)
                {
                    case Vocabulary.CLINICIAN:
                        filterParas.VocabularyDomain = Vocabulary.CLINICIAN.ToString();
                        // Reassigning the parameter changes only this method's copy of the string,
                        // not the caller's.
                        vistaCode = vistaCode + "_";
                        // For vistaCode "500" only codes starting with "500_" are kept; sorting is
                        // done here inside the case, not after the switch.
                        retConcepts.AddRange(EVSFactory.Instance.GetCodes(filterParas).Where(a => a.code.StartsWith(vistaCode)).OrderBy(a => a.displayName));
                        break;
                }

                // Returned as built, already in display-name order for CLINICIAN and empty
                // otherwise.
                return retConcepts;
            }
            finally
            {
                if (IWTrace.IsExitEnabled) IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, start);
            }
        }
        #endregion
    }
}
