using Autodesk.RenreDex.DotNetRoots.DatabaseAccess;
using System;
using System.Collections.Generic;
using System.Data;

namespace Autodesk.RenreDex.AstNecessaryViewsConfig
{
    /// <summary>
    /// Lazily built lookup tables. Each dictionary is filled on first read and then reused; only
    /// the qualifier set is ever rebuilt, when UseDb changes.
    /// </summary>
    static class DBReader
    {
        static private ASRepository.eDatabase db = ASRepository.eDatabase.ASTOR_DETAILS;
        static public ASRepository.eDatabase UseDb
        {
            set
            {
                db = value;
                // Dropping the cache makes the next DetObjQualifierSet read reload from the newly
                // selected database. The other tables do not depend on db, so they stay.
                m_dicDetObjQualifierSet = null;
            }
            get
            {
                return db;
            }
        }

        static private Dictionary<int, string> m_dicViewTypes;
        static public Dictionary<int, string> ViewTypes
        {
            get
            {
                if (m_dicViewTypes == null)
                {
                    InitViewTypesDictionary();
                }
                return m_dicViewTypes;
            }
        }

        static private Dictionary<int, string> m_dicBeamTypes;
        static public Dictionary<int, string> BeamTypes
        {
            get
            {
                if (m_dicBeamTypes == null)
                {
                    InitBeamTypesDictionary();
                }
                return m_dicBeamTypes;
            }
        }

        static private Dictionary<int, string> m_dicDetObjQualifierSet;
        static public Dictionary<int, string> DetObjQualifierSet
        {
            get
            {
                if (m_dicDetObjQualifierSet == null)
                {
                    InitDetObjQualifierSetDictionary();
                }
                return m_dicDetObjQualifierSet;
            }
        }

        static private Dictionary<int, string> m_dicViewRules;
        static public Dictionary<int, string> ViewRules
        {
            get
            {
                if (m_dicViewRules == null)
                {
                    InitViewRulesDictionary();
                }
                return m_dicViewRules;
            }
        }

        static private Dictionary<string, string> m_dicOwnerText;
        static public Dictionary<string, string> OwnerText
        {
            get
            {
                if (m_dicOwnerText == null)
                {
                    InitOwnerTextDictionary();
                }
                return m_dicOwnerText;
            }
        }

        static private void InitViewTypesDictionary()
        {
            m_dicViewTypes = new Dictionary<int, string>();

            var aTable = AstorDetailsBase.Instance.getDetViewSystemSourcesTable();
            // DataTable.Select filter: only rows flagged for necessary views become choices.
            String strEvalExpression = "[UsedForNecessaryViews] = 1";

            foreach (DataRow item in 
            aTable.Select(strEvalExpression))
            {
                if (!item.IsNull(1))
                {
                    // Column 0 must hold an int and column 1 a string, or the casts throw. Rows
                    // with a null name are skipped. A repeated key makes Dictionary.Add throw.
                    m_dicViewTypes.Add((int)item[0], (string)item[1]);
                }
            }

            string strUser = AstCrtlDb.Instance.readUPS_PRP(89198); // UPS for User
            // The -1 entry is added after the table rows. If a row already used key -1, Add throws
            // here.
            m_dicViewTypes.Add(-1, strUser);
        }

        static private void InitBeamTypesDictionary()
        {
            m_dicBeamTypes = new Dictionary<int, string>();

            foreach (DataRow item in AstorDetailsBase.Instance.getBeamTypeTable().Rows)
            {
                if (!item.IsNull(1))
                {
                    m_dicBeamTypes.Add((int)item[0], (string)item[1]);
                }
            }

            string strUser = AstCrtlDb.Instance.readUPS_PRP(89198); // UPS for User
            m_dicBeamTypes.Add(-1, strUser);
        }

        static private void InitDetObjQualifierSetDictionary()
        {
            m_dicDetObjQualifierSet = new Dictionary<int, string>();

            DataTable tb;
            // Add-in and user databases have their own qualifier tables. Any other value,
            // including the default ASTOR_DETAILS, reads from AstorDetails.
            if (db == ASRepository.eDatabase.ADDIN_DETAILS)
            {
                tb = AstorCurrentAddIn.Instance.getDetObjQualifierSetTable();
            }
            else if(db == ASRepository.eDatabase.ASTOR_USER_DETAILS)
            {
                tb = AstorDetailsCurrent.Instance.getDetObjQualifierSetTable();
            }
            else
            {
                tb = AstorDetails.Instance.getDetObjQualifierSetTable();
            }
            foreach (DataRow item in tb.Rows)
            {
                if (!item.IsNull(1))
                {
                    m_dicDetObjQualifierSet.Add((int)item[0], (string)item[1]);
                }
            }

            string strUser = AstCrtlDb.Instance.readUPS_PRP(89198); // UPS for User
            m_dicDetObjQualifierSet.Add(-1, strUser);
        }

        static private void InitViewRulesDictionary()
        {
            m_dicViewRules = new Dictionary<int, string>();

            foreach (DataRow item in AstorDetailsBase.Instance.getNecessaryViewsRulesTable().Rows)
            {
                if (!item.IsNull(1))
                {
                    // Unlike the type lookups, rules get no extra -1 entry.
                    m_dicViewRules.Add((int)item[0], (string)item[1]);
                }
            }
        }
        static private void InitOwnerTextDictionary()
        {
            m_dicOwnerText = new Dictionary<string, string>();

            foreach (DataRow item in AstorBase.Instance.getAuthorsTable().Rows)
            {
                if (!item.IsNull(1))
                {
                    // Keyed by the string in column 0. Duplicate keys throw, and rows with a null
                    // text are skipped.
                    m_dicOwnerText.Add((string)item[0], (string)item[1]);
                }
            }
        }

        public static string ODBCOwnerKey
        {
            get
            {
                return AstorSettings.Instance.GetDefaultString("ODBC_OwnerKey");
            }
        }
    }
}
