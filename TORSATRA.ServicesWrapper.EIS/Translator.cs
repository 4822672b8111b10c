/*
 * Narrows a Place returned by the service to its concrete facade type by a plain cast, with no
 * copying or field mapping.
 */
using TORSATRA.Facade.Data;

namespace TORSATRA.ServicesWrapper.EIS
{
    /// <summary>Turns the places the EIS service gives into the facade's entities.</summary>
    public static class Translator
    {
        /// <summary>
        /// Each method throws InvalidCastException when the place is of another kind, and passes
        /// null through as null.
        /// </summary>
        public static Bed TranslateBed(Place place)
        {
            return (Bed)place;
        }

        /// <summary>
        /// The caller must know the kind in advance, for example from the prototype it passed to
        /// GetPlaces.
        /// </summary>
        public static Ward TranslateWard(Place place)
        {
            return (Ward)place;
        }

        public static Division TranslateDivision(Place place)
        {
            return (Division)place;
        }

        public static Facility TranslateFacility(Place place)
        {
            return (Facility)place;
        }

        public static VistaSite TranslateVistaSite(Place place)
        {
            return (VistaSite)place;
        }

        public static Visn TranslateVisn(Place place)
        {
            return (Visn)place;
        }

        public static Region TranslateRegion(Place place)
        {
            return (Region)place;
        }

        public static HospitalLocation TranslateHospitalLocation(Place place)
        {
            return (HospitalLocation)place;
        }
    }
}
