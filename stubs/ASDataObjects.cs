// Stand-in for the host's ASDataObjects library: the necessary-views entry of a database.
namespace ASDataObjects.AstorDetails
{
    public class NecessaryViewsConfiguration
    {
        public int Key { get; set; }
        public int? ViewType { get; set; }
        public int? BeamType { get; set; }
        public int? DetObjQualifierSet { get; set; }
        public int? Rule { get; set; }
        public bool NOT_BeamType { get; set; }
        public bool NOT_DetObjQualifierSet { get; set; }
        public string OwnerText { get; set; }
    }
}
