// Stand-in for the host's ASSettings library: the current data source, kept in Settings.xml.
using System.Data;
using HostLibraryStubs;

namespace Autodesk.RenreDex.ASSettings
{
    public static class ASSettingsUtils
    {
        private const string NecessaryViewsCurrentDataSource = "NecessaryViewsCurrentDataSource";

        public static string getNecessaryViewsCurrentDataSource()
        {
            return StubData.Lookup("Settings", "Settings", NecessaryViewsCurrentDataSource);
        }

        public static void setNecessaryViewsCurrentDataSource(string strDataSource)
        {
            DataSet ds = StubData.Load("Settings");
            DataTable table = ds.Tables["Settings"];
            DataRow row = table.Rows.Find(NecessaryViewsCurrentDataSource) ?? table.Rows.Add(NecessaryViewsCurrentDataSource);
            row[1] = strDataSource;
            StubData.Save(ds, "Settings");
        }
    }
}
