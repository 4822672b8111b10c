using System;
using System.Collections.Generic;
using System.Linq;
using Mdws2ORM.Core;
using Mdws2ORM.Exceptions;

namespace Mdws2ORM.Maps
{
    internal interface IEntityMap
    {
        void Initialize(IFieldsParamFactory fieldsParamFactory);
    }

    /// <summary>
    /// Maps the entries of one FileMan file (or sub-file) to entities: the IEN, the IEN of the
    /// parent entry of a sub-file entry, and one setter per field. The fields are asked for in the
    /// order they are mapped.
    /// </summary>
    public abstract class BaseEntityMap<T> : IEntityMap where T : class
    {
        private readonly Func<T> create;
        private readonly List<string> fields = new List<string>();
        private readonly List<Action<T, string, ISession>> setters = new List<Action<T, string, ISession>>();
        private Action<T, string> ienSetter;
        private Action<T, string> parentIenSetter;

        protected BaseEntityMap(string file, Func<T> create)
        {
            File = file;
            this.create = create;
        }

        public string File { get; private set; }

        /// <summary>The file and fields of the map's reads; set when the map is initialised.</summary>
        public QueryParam QueryParam { get; private set; }

        void IEntityMap.Initialize(IFieldsParamFactory fieldsParamFactory)
        {
            var names = fields.ToArray();
            QueryParam = new QueryParam(File, fieldsParamFactory.MakeListFieldsParam(names), names);
        }

        protected void Ien(Action<T, string> set)
        {
            ienSetter = set;
        }

        protected void ParentIen(Action<T, string> set)
        {
            parentIenSetter = set;
        }

        protected void Field(string field, Action<T, string> set)
        {
            Map(field, (entity, value, session) => set(entity, value));
        }

        /// <summary>A FileMan date; empty is null.</summary>
        protected void DateField(string field, Action<T, DateTime?> set)
        {
            Map(field, (entity, value, session) => set(entity, string.IsNullOrEmpty(value) ? (DateTime?)null : Converters.ToDateTime(value)));
        }

        /// <summary>A "," separated list of values.</summary>
        protected void ListField(string field, Action<T, List<string>> set)
        {
            Map(field, (entity, value, session) => set(entity, string.IsNullOrEmpty(value) ? new List<string>() : value.Split(',').ToList()));
        }

        /// <summary>A pointer to an entry of another file, read through the session (its cache first).</summary>
        protected void Reference<TRef>(string field, Action<T, TRef> set) where TRef : class
        {
            Map(field, (entity, value, session) =>
            {
                if (string.IsNullOrEmpty(value))
                    return;
                var reference = session.Get<TRef>(GetParamBuilder.DefaultParam, value);
                if (reference == null && session.ThrowExceptionWhenReferenceEntityNotFound)
                    throw new ReferenceEntityNotFoundException(typeof(TRef).Name, value);
                set(entity, reference);
            });
        }

        private void Map(string field, Action<T, string, ISession> setter)
        {
            fields.Add(field);
            setters.Add(setter);
        }

        internal T ToEntity(Entry entry, string parentIen, ISession session)
        {
            var entity = create();
            if (ienSetter != null)
                ienSetter(entity, entry.Ien);
            if (parentIenSetter != null)
                parentIenSetter(entity, parentIen);
            for (int i = 0; i < setters.Count; i++)
                setters[i](entity, entry.Fields[i] == null ? null : entry.Fields[i].Value, session);
            return entity;
        }
    }
}
