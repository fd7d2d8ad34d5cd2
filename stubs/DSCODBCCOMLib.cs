// Stand-in for the host's COM library DSCODBCCOMLib: the loaded add-ins (AddIns.xml) and the
// host's reload of the necessary-views tables.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using HostLibraryStubs;

namespace DSCODBCCOMLib
{
    public interface IAddIn
    {
        string GetName();
        int GetAddInLangId();
        long GetAddInFlagIcon();
        void registerDatabase();
    }

    public class CAddInArray
    {
        private readonly List<IAddIn> m_addIns;

        internal CAddInArray(List<IAddIn> addIns)
        {
            m_addIns = addIns;
        }

        public int Count => m_addIns.Count;
        public IAddIn this[int nIndex] => m_addIns[nIndex];
    }

    public class CAddInManager
    {
        public CAddInArray GetLoadedAddIns()
        {
            List<IAddIn> addIns = new List<IAddIn>();
            foreach (DataRow row in StubData.Load("AddIns").Tables["AddIns"].Rows)
            {
                addIns.Add(new AddIn((string)row["Name"], (int)row["LangId"]));
            }
            return new CAddInArray(addIns);
        }
    }

    internal class AddIn : IAddIn
    {
        private readonly string m_strName;
        private readonly int m_nLangId;

        public AddIn(string strName, int nLangId)
        {
            m_strName = strName;
            m_nLangId = nLangId;
        }

        public string GetName() { return m_strName; }
        public int GetAddInLangId() { return m_nLangId; }

        // A blank flag: the host hands out the handle of the add-in's icon
        public long GetAddInFlagIcon() { return new Bitmap(16, 16).GetHicon().ToInt64(); }

        // The add-in's database becomes the one that ADDIN_DETAILS and AstorCurrentAddIn open
        public void registerDatabase() { ASRepository.DatabaseFactory.RegisteredAddIn = m_strName; }
    }

    // The host's reload: this stand-in only reports it
    public class OdbcTableClass
    {
        public void resetNecessaryViewsTables()
        {
            Console.WriteLine("Host: necessary-views tables reset");
        }
    }
}
