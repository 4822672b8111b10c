/*
 * Maps bed cleaning and bed unavailability records between the bed manager service's data
 * contracts and the facade views. Ids are copied as they are. References to bed, VistA site, ward
 * and division become new objects that hold only the Id. Going back, each reference is reduced to
 * its Id, and a null reference becomes a null id.
 */
using TORSATRA.Facade.Data;
using DC = TORSATRA.DataContracts;

namespace TORSATRA.Facade.Translators
{
    /// <summary>Translates between the bed manager operations service's data contracts and the facade's views.</summary>
    public static class BMOperationsTranslator
    {
        /// <summary>Fills the given bed cleaning from the service's record and returns it.</summary>
        public static BedClean ToFacadeContract(DC.BedCleaningOperation dc, BedClean bedClean)
        {
            // Writes into the caller's instance rather than a new one, so any member not set below
            // keeps the value it already had.
            bedClean.Id = dc.Id;
            bedClean.Bed = new Bed { Id = dc.BedId };
            bedClean.VistaSite = new VistaSite { Id = dc.VistaSiteId };
            // A null ward id gives a null Ward, not a Ward with a null Id, and the same holds for
            // the division. Bed and VistA site always get an object, even when their id is null.
            bedClean.Ward = dc.WardId != null ? new Ward { Id = dc.WardId } : null;
            bedClean.Division = dc.DivisionId != null ? new Division { Id = dc.DivisionId } : null;
            bedClean.RequestedDate = dc.RequestedDate;
            bedClean.AcceptedDate = dc.AcceptedDate;
            bedClean.CompletedDate = dc.CompletedDate;
            bedClean.AcceptedBy = dc.AcceptedBy;
            bedClean.CompletedBy = dc.CompletedBy;
            bedClean.EMSNotify = dc.EMSNotify;
            return bedClean;
        }

        /// <summary>
        /// Builds a new view in which the bed and the VistA site are id-only objects.
        /// </summary>
        public static BedUnavailable ToFacadeContract(DC.BedUnavailable dc)
        {
            return new BedUnavailable
            {
                Id = dc.Id,
                Bed = new Bed { Id = dc.BedId },
                VistaSite = new VistaSite { Id = dc.VistaSiteId },
                Reason = dc.Reason,
                Type = dc.Type
            };
        }

        /// <summary>
        /// Reverses the first ToFacadeContract. A round trip keeps the ids and dates but drops
        /// every other member of the bed, site, ward and division.
        /// </summary>
        public static DC.BedCleaningOperation ToDataContract(BedClean bedClean)
        {
            return new DC.BedCleaningOperation
            {
                Id = bedClean.Id,
                BedId = bedClean.Bed != null ? bedClean.Bed.Id : null,
                VistaSiteId = bedClean.VistaSite != null ? bedClean.VistaSite.Id : null,
                WardId = bedClean.Ward != null ? bedClean.Ward.Id : null,
                DivisionId = bedClean.Division != null ? bedClean.Division.Id : null,
                RequestedDate = bedClean.RequestedDate,
                AcceptedDate = bedClean.AcceptedDate,
                CompletedDate = bedClean.CompletedDate,
                AcceptedBy = bedClean.AcceptedBy,
                CompletedBy = bedClean.CompletedBy,
                EMSNotify = bedClean.EMSNotify
            };
        }

        /// <summary>
        /// Copies UserName and CreationDate as given, with no date conversion, and reduces the bed
        /// and the site to their ids.
        /// </summary>
        public static DC.BedUnavailableHistory ToDataContract(BedUnavailableHistory history)
        {
            return new DC.BedUnavailableHistory
            {
                Id = history.Id,
                BedId = history.Bed != null ? history.Bed.Id : null,
                VistaSiteId = history.VistaSite != null ? history.VistaSite.Id : null,
                Reason = history.Reason,
                Type = history.Type,
                UserName = history.UserName,
                CreationDate = history.CreationDate
            };
        }
    }
}
