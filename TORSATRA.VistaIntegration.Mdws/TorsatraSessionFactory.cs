/*
 * Builds two shared ORM session factories once per application domain and hands out sessions bound
 * to an MDWS client and site. The static constructor picks the query method from app settings,
 * creates both factories, registers the same entity maps in each, then initializes them. The two
 * factories differ only in the map used for RoomBed. CreateSession chooses between them by the
 * bed-hold flag.
 */
using System.Configuration;
using TORSATRA.VistaIntegration.Data;
using TORSATRA.VistaIntegration.Data.WF;
using Mdws2ORM;
using Mdws2ORM.Core;
using Mdws2ORM.Maps;
using Mdws2ORM.Maps.EIS;
using Mdws2ORM.Maps.EVS;
using Mdws2ORM.Maps.WF;
using Mdws2ORM.QuerySvcService;
using Mdws2ORM.SessionFactory;

namespace TORSATRA.VistaIntegration.Mdws
{
    public static class TorsatraSessionFactory
    {
        private const string UsingNewMdwsMethodsKey = "UsingNewMdwsMethods";

        internal static readonly ISessionFactory SessionFactory;
        internal static readonly ISessionFactory SessionFactoryWithBedHold;

        static TorsatraSessionFactory()
        {
            // bool.Parse throws if the setting is missing or is not true or false, which makes
            // type initialization fail.
            var usingNewMwsMethods = bool.Parse(ConfigurationManager.AppSettings[UsingNewMdwsMethodsKey]);

            // Set on the provider before either factory is made.
            if (usingNewMwsMethods)
                SessionFactoryProvider.Instance.SetQueryMethods(QueryMethods.New);
            else
                SessionFactoryProvider.Instance.SetQueryMethods(QueryMethods.Old);

            SessionFactory = SessionFactoryProvider.Instance.MakeSessionFactory();
            SessionFactoryWithBedHold = SessionFactoryProvider.Instance.MakeSessionFactory();

        	InitEis();
            InitEvs();
			InitWf();

            // Called only after every map has been added to both factories.
            SessionFactory.Initialize();
            SessionFactoryWithBedHold.Initialize();
        }

        /// <summary>
        /// Creates a separate map instance for each factory rather than sharing one.
        /// </summary>
        private static void Add<T, E>() where T : BaseEntityMap<E>, new() where E : class
        {
            SessionFactory.Add((BaseEntityMap<E>)new T());
            SessionFactoryWithBedHold.Add((BaseEntityMap<E>)new T());
        }

		private static void InitEis()
		{
			Add<HospitalLocationMap, HospitalLocation>();
			Add<NewPersonMap, NewPerson>();
			Add<PatientMap, Patient>();
			Add<WardLocationMap, WardLocation>();

			// The one map registered differently: the bed-hold factory gets RoomBedWithBedHoldMap.
			SessionFactory.Add<RoomBed>(new RoomBedMap());
			SessionFactoryWithBedHold.Add<RoomBed>(new RoomBedWithBedHoldMap());
		}

        private static void InitEvs()
        {
            Add<FacilityMovementTypeMap, FacilityMovementType>();
            Add<FacilityTreatingSpecialtyMap, FacilityTreatingSpecialty>();
            Add<MasMovementTransactionTypeMap, MasMovementTransactionType>();
            Add<MedicalCenterDivisionMap, MedicalCenterDivision>();
            Add<OrderableItemMap, OrderableItem>();
            Add<OrderStatusMap, OrderStatus>();
            Add<SpecialtyMap, Specialty>();
        }

        private static void InitWf()
        {
            Add<PatientMovementMap, PatientMovement>();
            Add<OrderActionMap, OrderAction>();
            Add<OrderMap, Order>();
            Add<PatientAppointmentMap, PatientAppointment>();
            Add<BedSwitchMap, BedSwitch>();
            Add<ScheduledAdmissionMap, ScheduledAdmission>();
            Add<AdmittedPatientMap, AdmittedPatient>();
            Add<PatientMovementIenMap, PatientMovementIen>();
        }

        public static ISession CreateSession(QuerySvcSoap client, bool isBedHold, VistASite vistaSite)
        {
            var session = isBedHold
                              ? SessionFactoryWithBedHold.CreateSession(client, vistaSite)
                              : SessionFactory.CreateSession(client, vistaSite);

            // Each returned session is set not to throw when a referenced entity cannot be found.
            session.ThrowExceptionWhenReferenceEntityNotFound = false;
            return session;
        }
    }
}
