/*
 * Declares vocabulary lookups by name or by VistA code, several fixed code lists, insert, update
 * and delete of a concept, and a ClearCache call.
 */
using System.Collections.Generic;
using MinoTia.EVS.CTSMAPI;
using MinoTia.HL7.ITS;
using TORSATRA.Facade.Data.Util;

namespace TORSATRA.Facade.Service
{
    /// <summary>Vocabularies of the terminology service.</summary>
    public interface IVocabularyOperations
    {
        CDList GetVocabulary(Vocabulary vocabularyName);

        /// <summary>
        /// Narrows a named vocabulary by a VistA code string.
        /// </summary>
        CDList GetVocabularyByVistaCode(Vocabulary vocabularyName, string vistaCode);

        IList<CDWithProperties> GetReasons();

        List<CDWithProperties> GetAllUnavailableReasons();

        IList<CDWithProperties> GetAdtOrderableItems();

        IList<CDWithProperties> GetTimeZones();

        List<CDWithProperties> GetVistaSpecialties();

        List<CD> GetWaitingAreas();

        List<CD> GetOrderableItemsDB(string vistaCode);

        void InsertConcept(CD concept);

        void UpdateConcept(CD concept);

        void DeleteConcept(CD concept);

        void ClearCache();
    }
}
