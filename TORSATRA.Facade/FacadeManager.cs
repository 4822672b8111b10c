/*
 * Holds one shared implementation object per facade service interface and hands it out through
 * static read-only properties. The static constructor creates all twelve objects once, before the
 * first member of the class is used. The readonly fields can be assigned nowhere else, so every
 * caller in the process gets the same instances. If any implementation constructor throws, the
 * type initializer fails, and every later access to the class throws TypeInitializationException
 * for the rest of the AppDomain.
 */
using TORSATRA.Facade.Service;
using TORSATRA.Facade.Implementation;

namespace TORSATRA.Facade
{
    /// <summary>
    /// Static, so there is no instance to create or replace; swapping an implementation means
    /// editing the static constructor.
    /// </summary>
    public static class FacadeManager
    {

        #region Fields

        /// <summary>
        /// Each field below is set exactly once in the static constructor and read only through its
        /// matching property.
        /// </summary>
        private static readonly IEntityOperations _entityInterface;

        private static readonly IVocabularyOperations _vocabularyInterface;

        private static readonly INewEventOperations _newEventInterface;

        private static readonly IADTOperations _adtInterface;

        private static readonly IUserOperations _userInterface;

        private static readonly IBedOperations _bedInterface;

        private static readonly IReportsOperations _reportsInterface;

        private static readonly IDiversionOperations _diversionInterface;

        private static readonly IConfigurationOperations _configurationInterface;

        private static readonly IWorkflowOperations _workflowInterface;

        /// <summary>
        /// Named differently from the other fields but used the same way, and returned by
        /// VistAIntegrationInterface.
        /// </summary>
        private static readonly IVistAIntegrationOperations _vistAIntegrationOperations;

        private static readonly IIconOperations _iconInterface;

        /// <summary>user services</summary>
        public static IUserOperations UserInterface
        {
            get
            {
                return _userInterface;
            }
        }

        /// <summary>entity services</summary>
        public static IEntityOperations EntityInterface
        {
            get
            {
                return _entityInterface;
            }
        }
        /// <summary>vocabulary services</summary>
        public static IVocabularyOperations VocabularyInterface
        {
            get
            {
                return _vocabularyInterface;
            }
        }
        /// <summary>ADT services</summary>
        public static IADTOperations ADTInterface
        {
            get
            {
                return _adtInterface;
            }
        }

        /// <summary>event services</summary>
        public static INewEventOperations NewEventInterface
        {
            get
            {
                return _newEventInterface;
            }
        }

        /// <summary>bed services</summary>
        public static IBedOperations BedInterface
        {
            get
            {
                return _bedInterface;
            }
        }

        /// <summary>Report services</summary>
        public static IReportsOperations ReportsInterface
        {
            get
            {
                return _reportsInterface;
            }
        }



        /// <summary>Diversion services</summary>
        public static IDiversionOperations DiversionInterface
        {
            get
            {
                return _diversionInterface;
            }
        }

        /// <summary>
        /// Configuration services; FacadeUtil reads facility settings through this property when it
        /// resolves a facility time zone.
        /// </summary>
        public static IConfigurationOperations ConfigurationInterface
        {
            get
            {
                return _configurationInterface;
            }
        }
        /// <summary>Workflow services</summary>
        public static IWorkflowOperations WorkflowInterface
        {
            get
            {
                return _workflowInterface;
            }
        }


        /// <summary>VistA Integration services</summary>
        public static IVistAIntegrationOperations VistAIntegrationInterface
        {
            get
            {
                return _vistAIntegrationOperations;
            }
        }
        /// <summary>Icon services</summary>
        public static IIconOperations IconInterface
        {
            get
            {
                return _iconInterface;
            }
        }

        #endregion

        /// <summary>
        /// Runs at most once, on first access to any FacadeManager member. An implementation
        /// constructor that itself reads a FacadeManager property here would see null for any field
        /// assigned later in this list, so an entry that depends on another must come after it.
        /// </summary>
        static FacadeManager()
        {
            _entityInterface = new EntityOperationsImplementation();
            _vocabularyInterface = new VocabularyOperationsImplementation();
            _adtInterface = new ADTOperationsImplementation();
            _newEventInterface = new NewEventOperationsImplementation();
            _userInterface = new UserOperationsImplementation();
            _bedInterface = new BedOperationsImplementation();
            _reportsInterface = new ReportsOperationsImplementation();
            _diversionInterface = new DiversionOperationsImplementation();
            _configurationInterface = new ConfigurationImplementation();
            _workflowInterface = new WorkflowOperationsImplementation();
            _vistAIntegrationOperations=new VistAIntegrationOperationsImplementation();
            _iconInterface = new IconOperationsImplementation();
        }
    }

 
}
