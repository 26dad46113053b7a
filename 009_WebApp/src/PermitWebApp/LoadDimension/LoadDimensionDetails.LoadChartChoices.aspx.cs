using System.Collections.Generic;
using System.Web.Services;
using GenUtil.Dto.OO;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using PermitWebApp.UserControl;
using PermitWebApp.WebServices;

namespace PermitWebApp.LoadDimension
{
    public partial class LoadDimensionDetails
    {
        // Created in code on every request (setUserControlValue), not declared in the markup.
        protected UCAxleDescription UCAxleDescriptionEdit;
        protected UCAxleDescription UCAxleDescriptionEdit2;
        protected UCSpecialFieldView UCSpecialFieldViewEditAXLDET;
        // Set on postbacks that keep the load entry: PreRender then restores the client-built lists.
        private bool maintainLoaddetailsFlag;

        /// <summary>
        /// The page's client script (callWeb) asks for a load chart list: level 1 the categories, 2 the
        /// sub-categories of the category, 3 the load types, 4 the equipment types; 5 the chosen row's
        /// width, height and length fillable flags (Y/N), its authorizing description, its load id and
        /// the description in English and French (the row's Authorized Movement Of).
        /// </summary>
        [WebMethod(EnableSession = true)]
        public static List<string> LoadChartChoices(int level, string category, string subCategory, string loadType, string equipType)
        {
            SessionContext context = ODOWSettings.SessionContext;
            LoadchartTest loadchart = new LoadchartTest();
            AnnualLoadChart annualLoadChart = new AnnualLoadChart();
            switch (level)
            {
                case 1:
                    annualLoadChart.FillCategory(context, loadchart);
                    return loadchart.categories;
                case 2:
                    annualLoadChart.FillSubCategory(context, loadchart, category);
                    return loadchart.subcategry;
                case 3:
                    annualLoadChart.FillLoadType(context, loadchart, category, subCategory);
                    return loadchart.Loadtypes;
                case 4:
                    annualLoadChart.FillEquipmentType(context, loadchart, category, subCategory, loadType);
                    return loadchart.EquipmentTypes;
                default:
                    McsPermitLoadChartDto chart = odowServiceLocator.getMcsPermitLoadChartService().GetMcwPermiLoadChartDtoByCombination(ODOWSettings.BaseJuris,
                        context.PermitCd, context.PermitSeqNbr, context.UserLanguagePref, category, subCategory, loadType, equipType);
                    return chart == null ? new List<string>() : new List<string> { chart.WidthFillableF, chart.HeightFillableF, chart.LengthFillableF,
                        context.UserLanguagePref == "F" ? chart.AuthorizingLoadDescF : chart.AuthorizingLoadDescE, chart.LoadId.ToString(),
                        chart.AuthorizingLoadDescE, chart.AuthorizingLoadDescF };
            }
        }
    }
}
