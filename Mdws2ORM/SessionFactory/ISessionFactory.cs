using TORSATRA.VistaIntegration.Data;
using Mdws2ORM.Core;
using Mdws2ORM.Maps;
using Mdws2ORM.QuerySvcService;

namespace Mdws2ORM.SessionFactory
{
    /// <summary>Holds the entity maps (one a type) and makes sessions that read through them.</summary>
    public interface ISessionFactory
    {
        void Add<T>(BaseEntityMap<T> map) where T : class;

        /// <summary>Prepares the added maps' reads; done once all maps are added.</summary>
        void Initialize();

        ISession CreateSession(QuerySvcSoap client, VistASite vistaSite);

        IEntryQuery MakeEntryQuery(QuerySvcSoap client, VistASite vistaSite);

        IFieldsParamFactory MakeFieldsParamFactory();
    }
}
