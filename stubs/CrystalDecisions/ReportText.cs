// Stand-in for the Crystal Reports renderer: draws a report as plain text (title, each bound table
// as aligned columns, then the subreports), pages it on Letter paper in Courier 9 pt within the
// report's margins, and writes those pages as a minimal PDF 1.4 or sends them to a printer.
// PrintToPrinter without that printer installed (PrintOptions.PrinterName, or the default printer
// when empty) writes the PDF to $TMPDIR/PrintToPrinter/<report title> <yyyyMMdd-HHmmss-fff>.pdf
// (Path.GetTempPath(), /tmp by default) and names the file on standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CrystalDecisions
{
    internal static class ReportText
    {
        const float PageWidth = 612, PageHeight = 792, FontSize = 9, CharWidth = FontSize * 0.6f, Leading = 11;

        internal static DataTable ToTable(object data)
        {
            DataTable table = data as DataTable;
            if (table != null)
                return table;
            IEnumerable items = data as IEnumerable;
            if (items == null)
                throw new ArgumentException("A report data source must be a DataTable or a list.", "data");
            table = new DataTable();
            System.Reflection.PropertyInfo[] props = null;
            foreach (object item in items)
            {
                if (props == null)
                {
                    props = item.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0 && IsSimple(p.PropertyType)).ToArray();
                    foreach (var p in props)
                        table.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
                }
                table.Rows.Add(props.Select(p => p.GetValue(item, null) ?? DBNull.Value).ToArray());
            }
            return table;
        }

        static bool IsSimple(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime) || t == typeof(Guid) || t == typeof(TimeSpan);
        }

        internal static List<string> Lines(ReportDocument doc)
        {
            var lines = new List<string> { doc.Title, "" };
            foreach (Table table in doc.Database.Tables.Where(t => t.Rows != null))
            {
                if (doc.Database.Tables.Count > 1)
                    lines.Add(table.Name);
                var cols = table.Rows.Columns.Cast<DataColumn>().ToList();
                var cells = table.Rows.Rows.Cast<DataRow>()
                    .Select(r => cols.Select(c => Convert.ToString(r[c]).Replace("\r", " ").Replace("\n", " ")).ToArray()).ToList();
                int[] widths = cols.Select((c, i) => cells.Select(r => r[i].Length).Concat(new[] { c.ColumnName.Length }).Max()).ToArray();
                Func<IEnumerable<string>, string> line = vs => string.Join("  ", vs.Select((v, i) => v.PadRight(widths[i]))).TrimEnd();
                lines.Add(line(cols.Select(c => c.ColumnName)));
                lines.Add(line(widths.Select(w => new string('-', w))));
                lines.AddRange(cells.Select(line));
                lines.Add(cells.Count + " row(s)");
                lines.Add("");
            }
            foreach (ReportDocument sub in doc.Subreports)
                lines.AddRange(Lines(sub));
            return lines;
        }

        /// <summary>The report's lines, wrapped to the page width and split into pages.</summary>
        internal static List<List<string>> Pages(ReportDocument doc)
        {
            PageMargins m = doc.PrintOptions.PageMargins;
            int perLine = Math.Max(20, (int)((PageWidth - (m.leftMargin + m.rightMargin) / 20f) / CharWidth));
            int perPage = Math.Max(1, (int)((PageHeight - (m.topMargin + m.bottomMargin) / 20f) / Leading));
            var wrapped = new List<string>();
            foreach (string text in Lines(doc))
            {
                string rest = text;
                do
                {
                    wrapped.Add(rest.Substring(0, Math.Min(perLine, rest.Length)));
                    rest = rest.Substring(Math.Min(perLine, rest.Length));
                } while (rest.Length > 0);
            }
            var pages = new List<List<string>>();
            for (int i = 0; i < wrapped.Count; i += perPage)
                pages.Add(wrapped.Skip(i).Take(perPage).ToList());
            return pages;
        }

        internal static byte[] Pdf(List<List<string>> pages, PageMargins m)
        {
            var objects = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null,
                "<< /Type /Font /Subtype /Type1 /BaseFont /Courier /Encoding /WinAnsiEncoding >>" };
            var kids = new List<string>();
            foreach (List<string> page in pages)
            {
                var content = new StringBuilder();
                content.AppendFormat(CultureInfo.InvariantCulture, "BT /F1 {0} Tf {1} TL {2} {3} Td\n",
                    FontSize, Leading, m.leftMargin / 20f, PageHeight - m.topMargin / 20f - FontSize);
                foreach (string line in page)
                    content.Append('(').Append(Escape(line)).Append(") Tj T*\n");
                content.Append("ET");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 3 0 R >> >> /Contents "
                    + (objects.Count + 2) + " 0 R >>");
                kids.Add(objects.Count + " 0 R");
                objects.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream");
            }
            objects[1] = "<< /Type /Pages /Kids [" + string.Join(" ", kids) + "] /Count " + kids.Count + " >>";
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets)
                pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return pdf.ToString().Select(c => (byte)c).ToArray();
        }

        /// <summary>Escapes a PDF string; characters outside Latin-1 print as '?'.</summary>
        static string Escape(string s)
        {
            var sb = new StringBuilder();
            foreach (char c in s)
            {
                if (c == '\\' || c == '(' || c == ')')
                    sb.Append('\\');
                sb.Append(c < 32 || (c >= 127 && c < 160) || c > 255 ? '?' : c);
            }
            return sb.ToString();
        }

        internal static void Print(ReportDocument doc, int copies, bool collated, int startPage, int endPage)
        {
            IEnumerable<List<string>> range = Pages(doc);
            if (endPage > 0)
                range = range.Take(endPage);
            if (startPage > 1)
                range = range.Skip(startPage - 1);
            List<List<string>> pages = range.ToList();
            PrintOptions options = doc.PrintOptions;
            var settings = new PrinterSettings();
            string printer = string.IsNullOrEmpty(options.PrinterName) ? settings.PrinterName : options.PrinterName;
            if (!PrinterSettings.InstalledPrinters.Cast<string>().Contains(printer))
            {
                string dir = Path.Combine(Path.GetTempPath(), "PrintToPrinter");
                Directory.CreateDirectory(dir);
                string name = new string(doc.Title.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c).ToArray());
                string path = Path.Combine(dir, name + " " + DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + ".pdf");
                File.WriteAllBytes(path, Pdf(pages, options.PageMargins));
                Console.WriteLine("Printer '" + printer + "' is not installed; report written to " + path);
                return;
            }
            settings.PrinterName = printer;
            settings.Copies = (short)copies;
            settings.Collate = collated;
            using (var document = new PrintDocument { PrinterSettings = settings, DocumentName = doc.Title })
            using (var font = new Font(FontFamily.GenericMonospace, FontSize, GraphicsUnit.Point))
            {
                PageMargins m = options.PageMargins;
                // Twips to hundredths of an inch.
                document.DefaultPageSettings.Margins = new Margins(m.leftMargin * 100 / 1440, m.rightMargin * 100 / 1440,
                    m.topMargin * 100 / 1440, m.bottomMargin * 100 / 1440);
                if (options.DissociatePageSizeAndPrinterPaperSize)
                    document.DefaultPageSettings.PaperSize = new PaperSize("Letter", 850, 1100);
                int next = 0;
                document.PrintPage += (s, e) =>
                {
                    float y = e.MarginBounds.Top;
                    foreach (string line in pages[next])
                    {
                        e.Graphics.DrawString(line, font, Brushes.Black, e.MarginBounds.Left, y);
                        y += font.GetHeight(e.Graphics);
                    }
                    next++;
                    e.HasMorePages = next < pages.Count;
                };
                document.Print();
            }
        }
    }
}
