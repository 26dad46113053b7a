// Stand-in for the Crystal Reports engine (SAP CrystalDecisions.CrystalReports.Engine.ReportDocument,
// .NET Framework only). It does not read the .rpt template: it writes the report's data, table by
// table and row by row (wrapped at the page's width), to a PDF through PDFsharp, with the template's name as the title.
using System;
using System.Data;
using System.IO;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument
    {
        private string reportPath;
        private DataSet dataSet;

        public void Load(string path)
        {
            reportPath = path;
        }

        public void SetDataSource(DataSet data)
        {
            dataSet = data;
        }

        public void ExportToDisk(string filePath)
        {
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new DejaVuFontResolver();
            PdfDocument document = new PdfDocument();
            XFont font = new XFont("DejaVu Sans", 8);
            XGraphics page = null;
            double y = 0;
            Action<string> line = null;
            line = text =>
            {
                if (page == null || y > 800)
                {
                    page?.Dispose();
                    page = XGraphics.FromPdfPage(document.AddPage());
                    y = 40;
                }
                // A row wider than the page goes on over the next lines.
                int end = Stubs.PdfLines.fit(page, font, text);
                page.DrawString(text.Substring(0, end), font, XBrushes.Black, 30, y);
                y += 11;
                if (end < text.Length)
                    line(text.Substring(end));
            };
            line(Path.GetFileNameWithoutExtension(reportPath));
            foreach (DataTable table in dataSet.Tables)
            {
                line("");
                line(table.TableName);
                line(string.Join(" | ", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                foreach (DataRow row in table.Rows)
                    line(string.Join(" | ", row.ItemArray.Select(v => Convert.ToString(v))));
            }
            page.Dispose();
            document.Save(filePath);
        }

        /// <summary>Every font is DejaVu Sans (Debian's fonts-dejavu-core).</summary>
        private class DejaVuFontResolver : IFontResolver
        {
            public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
            {
                return new FontResolverInfo("DejaVuSans");
            }

            public byte[] GetFont(string faceName)
            {
                return File.ReadAllBytes("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf");
            }
        }
    }
}
