using System.Text;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    public sealed partial class MarkReadLevels
    {
        /// <summary>How the read levels are written out as text.</summary>
        internal enum SerializationFormat
        {
            /// <summary>One line a timing line, the levels separated by spaces.</summary>
            GridView,
            /// <summary>All levels in a row, timing line after timing line.</summary>
            Unformatted,
            Json,
            Xml
        }

        /// <summary>The read levels as text: each mark as its hex digit ("-" where no bubble was built).</summary>
        internal string ToString(SerializationFormat format)
        {
            StringBuilder text = new StringBuilder();
            if (format == SerializationFormat.Json)
                text.AppendFormat("{{\"SideOfSheet\":\"{0}\",\"ReadLevels\":[", _SideOfSheet);
            else if (format == SerializationFormat.Xml)
                text.AppendFormat("<MarkReadLevels SideOfSheet=\"{0}\">", _SideOfSheet);
            for (int row = 0; row < GetRowCount(); row++)
            {
                if (format == SerializationFormat.Json)
                    text.Append(row == 0 ? "\"" : ",\"");
                else if (format == SerializationFormat.Xml)
                    text.Append("<Row>");
                else if (format == SerializationFormat.GridView && row > 0)
                    text.AppendLine();
                for (int column = 0; column < GetColumnCount(); column++)
                {
                    if (format == SerializationFormat.GridView && column > 0)
                        text.Append(' ');
                    text.Append(_ReadLevels[row, column].ToString());
                }
                if (format == SerializationFormat.Json)
                    text.Append('"');
                else if (format == SerializationFormat.Xml)
                    text.Append("</Row>");
            }
            if (format == SerializationFormat.Json)
                text.Append("]}");
            else if (format == SerializationFormat.Xml)
                text.Append("</MarkReadLevels>");
            return text.ToString();
        }
    }
}
