/*
 * Each write reads every code of the domain, finds the entry's code ignoring case, and then
 * inserts the entry, renames it or skips it.
 */
using System;
using System.Linq;
using MinoTia.HL7.ITS;
using TORSATRA.Facade.Data.Util;
using TORSATRA.ServicesWrapper.EVS;
using TORSATRA.VistaIntegration.Data;

namespace TORSATRA.VistaWorker2.Writer.Implementation.Concrete
{
    /// <summary>
    /// Keeps the entries of a VistA reference file as concepts of a vocabulary: a new entry is
    /// added, a renamed one renamed.
    /// </summary>
    public class VocabularyWriter<T> : BaseEntityWriter<T> where T : NamedEntity
    {
        private readonly string domain;

        public VocabularyWriter(WriterManager manager, Vocabulary vocabulary)
            : base(manager)
        {
            // The enum's name is the domain, used both for the lookup and as the new concept's
            // code system.
            domain = vocabulary.ToString();
        }

        protected override bool Write(T entity)
        {
            var evs = EVSFactory.InstanceWindows;
            var concept = new CD { code = Manager.Code(entity.IEN), displayName = entity.Name, codeSystem = domain };
            // Codes match ignoring case but names compare exactly, so a name that differs only in
            // case is still renamed.
            CD stored = evs.GetCodes(new CodeFilterParameters { VocabularyDomain = domain, MaxSelectedCodes = int.MaxValue })
                .FirstOrDefault(c => string.Equals(c.code, concept.code, StringComparison.InvariantCultureIgnoreCase));
            if (stored == null)
                evs.InsertConcept(concept);
            else if (stored.displayName != entity.Name)
                evs.UpdateConcept(concept);
            else
                return false;
            return true;
        }
    }
}
