// Stand-in for the CAD host's database layer: the data lives in DataSet XML files in a folder,
// "data" beside this assembly, or the folder that the environment variable RENREDEX_DATA names.
using System;
using System.Data;
using System.IO;

namespace HostLibraryStubs
{
    internal static class StubData
    {
        public static string Folder
        {
            get
            {
                string strFolder = Environment.GetEnvironmentVariable("RENREDEX_DATA");
                if (string.IsNullOrEmpty(strFolder))
                {
                    strFolder = Path.Combine(Path.GetDirectoryName(typeof(StubData).Assembly.Location), "data");
                }
                return strFolder;
            }
        }

        public static DataSet Load(string strName)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(Path.Combine(Folder, strName + ".xml"), XmlReadMode.ReadSchema);
            return ds;
        }

        public static void Save(DataSet ds, string strName)
        {
            ds.WriteXml(Path.Combine(Folder, strName + ".xml"), XmlWriteMode.WriteSchema);
        }

        // Der Text der Zeile mit dem Schlüssel in Spalte 0, aus Spalte 1
        public static string Lookup(string strName, string strTable, object key)
        {
            foreach (DataRow row in Load(strName).Tables[strTable].Rows)
            {
                if (row[0].Equals(key))
                {
                    return row.IsNull(1) ? "" : (string)row[1];
                }
            }
            return "";
        }
    }
}
