// Stand-in for the host's ASRepository library: repositories over the DataSet XML files of StubData.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using HostLibraryStubs;

namespace ASRepository
{
    public enum eDatabase
    {
        ASTOR_DETAILS,
        ASTOR_USER_DETAILS,
        ADDIN_DETAILS
    }

    public static class RepositoryContextParameters
    {
        public const string AS_CONTEXT_PROJECT_IDX = "AS_CONTEXT_PROJECT_IDX";
        public const string AS_CONTEXT_DB = "AS_CONTEXT_DB";
    }

    public class SelectAll<T>
    {
    }

    public class SelectFirstOrDefaultCriteria<T>
    {
        public SelectFirstOrDefaultCriteria(Func<T, bool> predicate)
        {
            Predicate = predicate;
        }

        public Func<T, bool> Predicate { get; }
    }

    public interface IRepository<T> : IDisposable
    {
        IEnumerable<T> Select(SelectAll<T> query);
        T Select(SelectFirstOrDefaultCriteria<T> query);
        void Remove(T entity);
        void AddRange(IEnumerable<T> entities);
        void SaveChanges();
    }

    public static class DatabaseFactory
    {
        // Name of the add-in database that IAddIn.registerDatabase() registered last
        internal static string RegisteredAddIn { get; set; }

        public static void CreateDatabase()
        {
            RegisteredAddIn = null;
        }
    }

    public static class RepositoryFactory
    {
        public static IRepository<T> GetRepository<T>(eDatabase db, int projectIdx)
        {
            switch (db)
            {
                case eDatabase.ASTOR_DETAILS:
                    return new Repository<T>("Advance");
                case eDatabase.ASTOR_USER_DETAILS:
                    return new Repository<T>("User");
                default:
                    return new Repository<T>(DatabaseFactory.RegisteredAddIn ?? throw new InvalidOperationException("no add-in database registered"));
            }
        }

        public static IRepository<T> GetRepository<T>(Dictionary<string, string> context)
        {
            eDatabase db = (eDatabase)Enum.Parse(typeof(eDatabase), context[RepositoryContextParameters.AS_CONTEXT_DB]);
            if (db == eDatabase.ADDIN_DETAILS)
            {
                return new Repository<T>(context[RepositoryContextParameters.AS_CONTEXT_PROJECT_IDX]);
            }
            return GetRepository<T>(db, -1);
        }
    }

    // Keeps the objects it handed out; SaveChanges writes them, less the removed, plus the added
    internal class Repository<T> : IRepository<T>
    {
        private readonly string m_strDatabase;
        private readonly List<T> m_entities = new List<T>();
        private readonly List<T> m_added = new List<T>();
        private readonly PropertyInfo[] m_properties = typeof(T).GetProperties();

        public Repository(string strDatabase)
        {
            m_strDatabase = strDatabase;
            foreach (DataRow row in StubData.Load(strDatabase).Tables[typeof(T).Name].Rows)
            {
                T entity = Activator.CreateInstance<T>();
                foreach (PropertyInfo property in m_properties)
                {
                    property.SetValue(entity, row.IsNull(property.Name) ? null : row[property.Name]);
                }
                m_entities.Add(entity);
            }
        }

        public IEnumerable<T> Select(SelectAll<T> query)
        {
            return m_entities.ToList();
        }

        public T Select(SelectFirstOrDefaultCriteria<T> query)
        {
            return m_entities.FirstOrDefault(query.Predicate);
        }

        public void Remove(T entity)
        {
            m_entities.Remove(entity);
        }

        public void AddRange(IEnumerable<T> entities)
        {
            m_added.AddRange(entities);
        }

        public void SaveChanges()
        {
            m_entities.AddRange(m_added);
            m_added.Clear();
            DataSet ds = StubData.Load(m_strDatabase);
            DataTable table = ds.Tables[typeof(T).Name];
            table.Rows.Clear();
            foreach (T entity in m_entities)
            {
                DataRow row = table.NewRow();
                foreach (PropertyInfo property in m_properties)
                {
                    row[property.Name] = property.GetValue(entity) ?? DBNull.Value;
                }
                table.Rows.Add(row);
            }
            StubData.Save(ds, m_strDatabase);
        }

        public void Dispose()
        {
        }
    }
}
