// Stand-in for the host's DotNetRoots library: database tables, texts, settings and help,
// read from the DataSet XML files of StubData.
using System;
using System.Data;
using HostLibraryStubs;

namespace Autodesk.RenreDex.DotNetRoots.DatabaseAccess
{
    // Tables of the Advance database; the derived classes read their qualifier sets from their own database
    public class AstorDetailsBase
    {
        public static AstorDetailsBase Instance { get; } = new AstorDetailsBase();

        protected virtual string Database => "Advance";

        public DataTable getDetViewSystemSourcesTable() { return StubData.Load("Advance").Tables["ViewTypes"]; }
        public DataTable getBeamTypeTable() { return StubData.Load("Advance").Tables["BeamTypes"]; }
        public DataTable getNecessaryViewsRulesTable() { return StubData.Load("Advance").Tables["NecessaryViewsRules"]; }
        public DataTable getDetObjQualifierSetTable() { return StubData.Load(Database).Tables["DetObjQualifierSets"]; }
    }

    public class AstorDetails : AstorDetailsBase
    {
        public static new AstorDetails Instance { get; } = new AstorDetails();
    }

    public class AstorDetailsCurrent : AstorDetailsBase
    {
        public static new AstorDetailsCurrent Instance { get; } = new AstorDetailsCurrent();
        protected override string Database => "User";
    }

    public class AstorCurrentAddIn : AstorDetailsBase
    {
        public static new AstorCurrentAddIn Instance { get; } = new AstorCurrentAddIn();
        protected override string Database => ASRepository.DatabaseFactory.RegisteredAddIn;
    }

    public class AstorBase
    {
        public static AstorBase Instance { get; } = new AstorBase();
        public DataTable getAuthorsTable() { return StubData.Load("Base").Tables["Authors"]; }
    }

    public class AstCrtlDb
    {
        public static AstCrtlDb Instance { get; } = new AstCrtlDb();
        public string readGUI_PRP(int nId) { return StubData.Lookup("Texts", "GUI", nId); }
        public string readUPS_PRP(int nId) { return StubData.Lookup("Texts", "UPS", nId); }
    }

    public class AstorSettings
    {
        public static AstorSettings Instance { get; } = new AstorSettings();
        public string GetDefaultString(string strName) { return StubData.Lookup("Settings", "Settings", strName); }
    }

    public static class AST_BASE_TEXT
    {
        public static readonly string strTEXT_ALL = "All";
    }
}

namespace Autodesk.RenreDex.DotNetRoots.SystemUtils
{
    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string str) { return string.IsNullOrEmpty(str); }
    }
}

namespace Autodesk.RenreDex.DotNetRoots
{
    // The host's help viewer: this stand-in only reports the topic asked for
    public static class AstHelp
    {
        public static void showOnlineHelp(object owner, string strTopic)
        {
            Console.WriteLine("Help: " + strTopic);
        }
    }
}
