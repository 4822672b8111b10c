/*
 * Keeps one entity map per entity type and turns them into sessions. Add fills the dictionary, and
 * Initialize hands every map one shared fields-parameter factory. CreateSession passes the whole
 * dictionary, a fresh entry query and the site to a new Session. The query method fixed at
 * construction makes MakeEntryQuery build a DdrEntryQuery for New and a SingleCallEntryQuery for
 * any other value.
 */
using System;
using System.Collections.Generic;
using TORSATRA.VistaIntegration.Data;
using Mdws2ORM.Core;
using Mdws2ORM.Core.Builders;
using Mdws2ORM.DdrQueries;
using Mdws2ORM.Maps;
using Mdws2ORM.QuerySvcService;

namespace Mdws2ORM.SessionFactory
{
    internal class EntitySessionFactory : ISessionFactory
    {
        private readonly Dictionary<Type, IEntityMap> maps = new Dictionary<Type, IEntityMap>();
        private readonly QueryMethods queryMethods;

        public EntitySessionFactory(QueryMethods queryMethods)
        {
            this.queryMethods = queryMethods;
        }

        public void Add<T>(BaseEntityMap<T> map) where T : class
        {
            // Adding a second map for the same type replaces the first instead of throwing.
            maps[typeof(T)] = map;
        }

        public void Initialize()
        {
            var fieldsParamFactory = MakeFieldsParamFactory();
            // Only maps present now are initialized; a map added after this call never gets a
            // factory.
            foreach (var map in maps.Values)
                map.Initialize(fieldsParamFactory);
        }

        public ISession CreateSession(QuerySvcSoap client, VistASite vistaSite)
        {
            return new Session(maps, MakeEntryQuery(client, vistaSite), vistaSite);
        }

        public IEntryQuery MakeEntryQuery(QuerySvcSoap client, VistASite vistaSite)
        {
            return queryMethods == QueryMethods.New ? (IEntryQuery)new DdrEntryQuery(client) : new SingleCallEntryQuery(client);
        }

        public IFieldsParamFactory MakeFieldsParamFactory()
        {
            return new FieldsParamFactory();
        }
    }
}
