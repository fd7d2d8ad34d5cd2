/*
 * Loads NecessaryViewsConfiguration entries from the user, main or add-in database and caches one
 * container per source. SetDataSource picks the current container, which NVData, AddNecessaryView
 * and RemoveNecessaryView then read and edit. For the main and add-in sources, the edit-all flag
 * decides whether a newly loaded container keeps an open repository. SaveToDb writes pending
 * additions for every cached container with a repository, and Dispose releases those repositories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ASDataObjects.AstorDetails;
using ASRepository;
using DSCODBCCOMLib;

namespace Autodesk.RenreDex.AstNecessaryViewsConfig
{
    internal class NVDataProvider : IDisposable
    {
        /// <summary>
        /// Entries of the current container, ordered by Key as loaded, with additions appended at
        /// the end.
        /// </summary>
        public IEnumerable<NecessaryViewsConfiguration> NVData => m_currentData.Entries;

        public NVDataProvider()
        {
            m_editAll = false;
            m_data = new Dictionary<string, DataContainer>();
            // Starts with an empty container so NVData and AddNecessaryView work before any source
            // is chosen.
            ClearDataSource();
        }

        public void SetDataSource(eDatabase source, IAddIn? addin = null)
        {
            // Any failure, including a null addin for the add-in source, resets the current
            // container to an empty one; earlier cached containers stay in m_data.
            try
            {
                switch (source)
                {
                    case eDatabase.ASTOR_USER_DETAILS:
                        // The user container is created with its repository regardless of the
                        // edit-all flag, so SaveToDb writes its additions.
                        if (!m_data.ContainsKey("User"))
                        {
                            var c = new DataContainer();
                            c.Repo = RepositoryFactory.GetRepository<NecessaryViewsConfiguration>(eDatabase.ASTOR_USER_DETAILS, -1);
                            c.Entries = c.Repo
                                .Select(new SelectAll<NecessaryViewsConfiguration>())
                                .OrderBy(x => x.Key).ToList();
                            c.EntriesToAdd = new List<NecessaryViewsConfiguration>();
                            m_data["User"] = c;
                        }
                        m_currentData = m_data["User"];
                        break;

                    case eDatabase.ASTOR_DETAILS:
                        if (m_editAll)
                        {
                            // A container cached without a repository is reloaded here, making it
                            // writable; the replacement drops any unsaved additions of the old
                            // one.
                            if (!m_data.ContainsKey("Advance") || m_data["Advance"].Repo == null)
                            {
                                var c = new DataContainer();
                                c.Repo = RepositoryFactory.GetRepository<NecessaryViewsConfiguration>(eDatabase.ASTOR_DETAILS, -1);
                                c.Entries = c.Repo
                                    .Select(new SelectAll<NecessaryViewsConfiguration>())
                                    .OrderBy(x => x.Key).ToList();
                                c.EntriesToAdd = new List<NecessaryViewsConfiguration>();
                                m_data["Advance"] = c;
                            }
                        }
                        else
                        {
                            if (!m_data.ContainsKey("Advance"))
                            {
                                // The repository is disposed when this block ends, so entries are
                                // materialised with ToList first; with Repo null, SaveToDb skips
                                // the container and removals touch only the lists.
                                using var repo = RepositoryFactory.GetRepository<NecessaryViewsConfiguration>(eDatabase.ASTOR_DETAILS, -1);
                                var c = new DataContainer();
                                c.Repo = null;
                                c.Entries = repo.Select(new SelectAll<NecessaryViewsConfiguration>())
                                    .OrderBy(x => x.Key).ToList();
                                c.EntriesToAdd = new List<NecessaryViewsConfiguration>();
                                m_data["Advance"] = c;
                            }
                        }
                        m_currentData = m_data["Advance"];
                        break;

                    case eDatabase.ADDIN_DETAILS:
                        // The add-in is registered before its name is read; that name is the cache
                        // key, so each add-in gets its own container.
                        DatabaseFactory.CreateDatabase();
                        addin!.registerDatabase();
                        string dbName = addin.GetName();

                        if (m_editAll)
                        {
                            if (!m_data.ContainsKey(dbName) || m_data[dbName].Repo == null)
                            {
                                var c = new DataContainer();
                                // The writable repository is opened through a context naming the
                                // add-in as project index and the enum name as database.
                                var dic = new Dictionary<string, string>();
                                dic[RepositoryContextParameters.AS_CONTEXT_PROJECT_IDX] = dbName;
                                dic[RepositoryContextParameters.AS_CONTEXT_DB] = eDatabase.ADDIN_DETAILS.ToString();

                                c.Repo = RepositoryFactory.GetRepository<NecessaryViewsConfiguration>(dic);
                                c.Entries = c.Repo
                                    .Select(new SelectAll<NecessaryViewsConfiguration>())
                                    .OrderBy(x => x.Key).ToList();
                                c.EntriesToAdd = new List<NecessaryViewsConfiguration>();
                                m_data[dbName] = c;
                            }
                        }
                        else
                        {
                            if (!m_data.ContainsKey(dbName))
                            {
                                using var repo = RepositoryFactory.GetRepository<NecessaryViewsConfiguration>(eDatabase.ADDIN_DETAILS, -1);
                                var c = new DataContainer();
                                c.Repo = null;
                                c.Entries = repo.Select(new SelectAll<NecessaryViewsConfiguration>()).OrderBy(x => x.Key).ToList();
                                c.EntriesToAdd = new List<NecessaryViewsConfiguration>();
                                m_data[dbName] = c;
                            }
                        }
                        m_currentData = m_data[dbName];
                        break;
                }
            }
            catch (Exception)
            {
                ClearDataSource();
            }
        }

        /// <summary>
        /// The empty container is not stored in m_data, so views added to it are never saved.
        /// </summary>
        public void ClearDataSource()
        {
            m_currentData = new DataContainer
            {
                Entries = new List<NecessaryViewsConfiguration>(),
                EntriesToAdd = new List<NecessaryViewsConfiguration>()
            };
        }

        public void AddNecessaryView(NecessaryViewsConfiguration view)
        {
            // New key is the current maximum plus one, e.g. keys 1, 4, 7 give 8; with no entries
            // the view keeps the Key it arrived with.
            if (m_currentData.Entries.Count > 0)
                view.Key = m_currentData.Entries.Max(x => x.Key) + 1;
            m_currentData.Entries.Add(view);
            // The same instance goes into both lists, which RemoveNecessaryView relies on to drop
            // unsaved additions.
            m_currentData.EntriesToAdd.Add(view);
        }

        public void RemoveNecessaryView(int key)
        {
            RemoveNecessaryView(m_currentData.Entries.FirstOrDefault(x => x.Key == key));
        }

        public void RemoveNecessaryView(NecessaryViewsConfiguration? entityToRemove)
        {
            if (entityToRemove == null) return;

            // With a repository, the stored row with that key is removed from it directly rather
            // than waiting for SaveToDb.
            if (m_currentData.Repo != null)
            {
                var dBEntity = m_currentData.Repo.Select(new SelectFirstOrDefaultCriteria<NecessaryViewsConfiguration>(x => x.Key == entityToRemove.Key));
                if (dBEntity != null)
                    m_currentData.Repo.Remove(dBEntity);
            }

            var entity = m_currentData.Entries.FirstOrDefault(x => x.Key == entityToRemove.Key);
            if (entity != null)
                m_currentData.Entries.Remove(entity);

            // Removes the instance found in Entries, which is the pending one when it came from
            // AddNecessaryView, so SaveToDb will not insert it.
            if (m_currentData.EntriesToAdd.FirstOrDefault(x => x.Key == entityToRemove.Key) != null)
                m_currentData.EntriesToAdd.Remove(entity);
        }

        /// <summary>
        /// Takes effect only at the next SetDataSource; cached containers keep their repository
        /// state unless edit-all reloads a read-only one.
        /// </summary>
        public void SetEditAll(bool editAll) { m_editAll = editAll; }
        public bool getEditAll() { return m_editAll; }

        public void SaveToDb()
        {
            // Walks every cached container, not only the current one, so additions made under
            // several sources are all written.
            foreach (var container in m_data)
            {
                if (container.Value.Repo != null)
                {
                    container.Value.Repo.AddRange(container.Value.EntriesToAdd);
                    // Clearing stops the same views being added again on the next save.
                    container.Value.EntriesToAdd.Clear();
                    container.Value.Repo.SaveChanges();
                }
            }
        }

        public void Dispose()
        {
            // Containers stay cached with Repo null; later saves skip them, and only an edit-all
            // SetDataSource for the main or add-in source reloads one.
            foreach (var container in m_data)
            {
                if (container.Value.Repo != null)
                {
                    container.Value.Repo.Dispose();
                    container.Value.Repo = null;
                }
            }
        }

        bool m_editAll;
        /// <summary>
        /// Keyed "User", "Advance" or the add-in name; m_currentData points into it unless cleared.
        /// </summary>
        Dictionary<string, DataContainer> m_data;
        DataContainer m_currentData;

        /// <summary>
        /// Repo is null for read-only containers; EntriesToAdd holds views added since the last
        /// save, which AddNecessaryView also put in Entries.
        /// </summary>
        class DataContainer
        {
            public IRepository<NecessaryViewsConfiguration>? Repo = null;
            public List<NecessaryViewsConfiguration> Entries;
            public List<NecessaryViewsConfiguration> EntriesToAdd;
        }
    }
}
