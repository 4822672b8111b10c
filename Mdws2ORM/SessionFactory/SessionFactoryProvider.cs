namespace Mdws2ORM.SessionFactory
{
    /// <summary>How sessions read entries: New through the DDR lister command, Old by one plain DDR lister call.</summary>
    public enum QueryMethods
    {
        New,
        Old
    }

    public class SessionFactoryProvider
    {
        private static readonly SessionFactoryProvider instance = new SessionFactoryProvider();

        private QueryMethods queryMethods = QueryMethods.New;

        public static SessionFactoryProvider Instance
        {
            get { return instance; }
        }

        /// <summary>Applies to the session factories made afterwards.</summary>
        public void SetQueryMethods(QueryMethods value)
        {
            queryMethods = value;
        }

        public ISessionFactory MakeSessionFactory()
        {
            return new EntitySessionFactory(queryMethods);
        }
    }
}
