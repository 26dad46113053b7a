// Part of the report stand-ins (stubs/CrystalReports, stubs/PermitReport): how much of a line fits the PDF page.
using PdfSharp.Drawing;

namespace Stubs
{
    internal static class PdfLines
    {
        /// <summary>The length of the text's longest start that fits the page's width (535 points from x 30), broken after a space where there is one.</summary>
        internal static int fit(XGraphics graphics, XFont font, string text)
        {
            int low = 1, high = text.Length;
            while (low < high)
            {
                int middle = (low + high + 1) / 2;
                if (graphics.MeasureString(text.Substring(0, middle), font).Width <= 535)
                    low = middle;
                else
                    high = middle - 1;
            }
            int space = high < text.Length ? text.LastIndexOf(' ', high - 1) : -1;
            return space > 0 ? space + 1 : high;
        }
    }
}
