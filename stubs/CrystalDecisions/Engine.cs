// Stand-in for the Crystal Reports runtime (CrystalDecisions.CrystalReports.Engine): only the members
// the program calls. A report is a title, its named data tables and its subreports, drawn as plain
// text by ReportText (no layout, formulas or grouping): ExportToDisk writes that text as a PDF, and
// PrintToPrinter prints it or, when the chosen printer is not installed, writes the PDF to
// $TMPDIR/PrintToPrinter/ (see ReportText.Print).
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : Component
    {
        internal readonly string Title;

        public ReportDocument() : this("Report", null, null)
        {
        }

        internal ReportDocument(string title, string[] tables, string[] subreports)
        {
            Title = title;
            Database = new Database((tables ?? new[] { title }).Select(t => new Table(t)).ToList());
            Subreports = (subreports ?? new string[0]).Select(s => new ReportDocument(s, null, null)).ToList();
            PrintOptions = new PrintOptions();
        }

        public Database Database { get; private set; }

        /// <summary>Subreports in design order; each takes its own data.</summary>
        public IReadOnlyList<ReportDocument> Subreports { get; private set; }

        public PrintOptions PrintOptions { get; private set; }

        /// <summary>Binds a DataTable or a list of objects (one column per simple property) to the first table.</summary>
        public void SetDataSource(object data)
        {
            Database.Tables[0].SetDataSource(data);
        }

        /// <summary>Writes the report to fileName; PDF is the only format.</summary>
        public void ExportToDisk(ExportFormatType formatType, string fileName)
        {
            File.WriteAllBytes(fileName, ReportText.Pdf(ReportText.Pages(this), PrintOptions.PageMargins));
        }

        /// <summary>Start and end page 0 mean all pages.</summary>
        public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
        {
            ReportText.Print(this, nCopies, collated, startPageN, endPageN);
        }
    }

    /// <summary>Base of the program's report classes, which name the report, its tables and subreports.</summary>
    public class ReportClass : ReportDocument
    {
        protected ReportClass(string name, string[] tables = null, string[] subreports = null)
            : base(name, tables, subreports)
        {
        }
    }

    public class Database
    {
        internal Database(IReadOnlyList<Table> tables)
        {
            Tables = tables;
        }

        /// <summary>Tables in design order.</summary>
        public IReadOnlyList<Table> Tables { get; private set; }
    }

    public class Table
    {
        internal readonly string Name;
        internal DataTable Rows;

        internal Table(string name)
        {
            Name = name;
        }

        public void SetDataSource(object data)
        {
            Rows = ReportText.ToTable(data);
        }
    }

    public class PrintOptions
    {
        PageMargins margins = new PageMargins { leftMargin = 720, topMargin = 720, rightMargin = 720, bottomMargin = 720 };

        /// <summary>Empty means the default printer.</summary>
        public string PrinterName { get; set; }

        /// <summary>A copy; changes take effect through ApplyPageMargins.</summary>
        public PageMargins PageMargins
        {
            get { return margins; }
        }

        public void ApplyPageMargins(PageMargins pageMargins)
        {
            margins = pageMargins;
        }

        /// <summary>True keeps the report's Letter page instead of the printer's paper.</summary>
        public bool DissociatePageSizeAndPrinterPaperSize { get; set; }
    }
}
