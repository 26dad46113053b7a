/*
 * Answers a load chart's cascading lists. Each Fill method reloads the chart rows of the session's
 * permit type version and keeps the distinct values of one column, filtered by the choices above
 * it, in one LoadchartTest list. Parent choices match ignoring case and surrounding blanks, while
 * Distinct compares values exactly.
 */
using System.Collections.Generic;
using System.Linq;
using GenUtil.Dto.OO;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;

namespace PermitWebApp.WebServices
{
    /// <summary>The choices of a load chart's cascading lists, as shown in the user's language.</summary>
    public class LoadchartTest
    {
        /// <summary>
        /// Each list is replaced, not appended to, by its Fill method.
        /// </summary>
        public List<string> categories = new List<string>();
        public List<string> subcategry = new List<string>();
        public List<string> Loadtypes = new List<string>();
        public List<string> EquipmentTypes = new List<string>();
    }

    /// <summary>
    /// Fills a LoadchartTest from the session's permit type's load chart (coo.MCS_PERMIT_LOAD_CHART):
    /// the categories, the sub-categories of a category, the load types of both, the equipment types of all three.
    /// </summary>
    public class AnnualLoadChart
    {
        private static IEnumerable<McsPermitLoadChartDto> charts(SessionContext context)
        {
            // Each Fill calls this again, so the chart is read from the service on every request.
            return odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadCharts(ODOWSettings.BaseJuris, context.PermitCd, context.PermitSeqNbr, context.UserLanguagePref);
        }

        private static bool same(string a, string b)
        {
            // Null counts as blank, so a null category matches "" or "  ".
            return StringUtil.equalsIgnoreCase((a ?? "").Trim(), (b ?? "").Trim());
        }

        public void FillCategory(SessionContext context, LoadchartTest loadchart)
        {
            // Distinct is exact and case-sensitive, so "Boat" and "boat" are both listed even
            // though the filters treat them as one.
            loadchart.categories = charts(context).Select(c => c.LoadCategory).Distinct().ToList();
        }

        public void FillSubCategory(SessionContext context, LoadchartTest loadchart, string loadCategory)
        {
            loadchart.subcategry = charts(context).Where(c => same(c.LoadCategory, loadCategory)).Select(c => c.LoadSubCategory).Distinct().ToList();
        }

        public void FillLoadType(SessionContext context, LoadchartTest loadchart, string loadCategory, string subCategory)
        {
            loadchart.Loadtypes = charts(context).Where(c => same(c.LoadCategory, loadCategory) && same(c.LoadSubCategory, subCategory))
                .Select(c => c.LoadType).Distinct().ToList();
        }

        public void FillEquipmentType(SessionContext context, LoadchartTest loadchart, string loadCategory, string subCategory, string loadType)
        {
            // An empty subCategory or loadType matches rows where that column is null or blank.
            loadchart.EquipmentTypes = charts(context).Where(c => same(c.LoadCategory, loadCategory) && same(c.LoadSubCategory, subCategory)
                && same(c.LoadType, loadType)).Select(c => c.EquipType).Distinct().ToList();
        }
    }
}
