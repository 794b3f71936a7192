// Stand-in for the Crystal Reports runtime (CrystalDecisions.Shared): only the types the program uses.
namespace CrystalDecisions.Shared
{
    public enum ExportFormatType
    {
        PortableDocFormat
    }

    /// <summary>Page margins in twips (1/1440 inch).</summary>
    public struct PageMargins
    {
        public int leftMargin;
        public int topMargin;
        public int rightMargin;
        public int bottomMargin;
    }

    /// <summary>Used by the program only as the ToolboxBitmap type of its cached reports.</summary>
    public class ExportOptions
    {
    }

    /// <summary>A viewer's request for a cached report.</summary>
    public class RequestContext
    {
    }
}
