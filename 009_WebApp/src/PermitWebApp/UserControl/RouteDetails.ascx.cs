/*
 * Shows the route, load-dimension and account details of one permit supplement in read-only labels
 * and a route grid, and on amendments marks in red each value that differs from the previous
 * supplement. getRouteDetails is the entry point: it parses the key string, loads the permit,
 * supplement, route, client and load-dimension records, and fills the labels. It calls fillGrid to
 * bind the stop rows, then resetColor, and then setFieldColor, which compares against the previous
 * supplement. setFieldColorfillGrid finds rows by position, so it depends on the row layout
 * fillGrid builds earlier in the same call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;

using PermitServiceLayer.Service;
using PermitServiceLayer.Util;
using GenUtil.Dto.Routing;
using GenUtil.Dto.Enterprise;
using PermitUICOutbound.Service;
using GenServiceLayer.service;
using Resources;
using System.Data;
using GenUtil.Util;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util.OO;
using GenUtil.Dto.Routing.VO;

namespace PermitWebApp.UserControl
{
    public partial class RouteDetails : System.Web.UI.UserControl
    {
        /// <summary>
        /// Sets the labels to black on the first request only; on postbacks it leaves their colours
        /// as they are.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                resetColor();
            }
        }

        /// <summary>
        /// Fills every label and the grid for the supplement identified by tempString. isEnquiry
        /// false switches the left header, and together with the RPT function it takes the
        /// application number from odSupplementDtoForRepl, which must then be non-null. pageHeader
        /// goes straight to the right header label.
        /// </summary>
        public void getRouteDetails(string tempString, string pageHeader, bool isEnquiry = true, ODSupplementDto odSupplementDtoForRepl = null)
        {
            // This session context supplies the IRP function and the permit code and language used
            // for the load chart; setFieldColor reads a different context from UtilSettings.
            SessionContext sessionContext = ODOWSettings.ChildSessionContext;
            char[] separators = { ODOWConstants.CmndStrSep };
            String delimiter = ODOWConstants.CmndStrSep.ToString();
            // The key string must hold at least eight separator-delimited parts: account, year,
            // month, permit code, supplement sequence, supplement number, and two more that are
            // read but ignored. A missing part throws IndexOutOfRangeException; a non-numeric
            // number part throws FormatException.
            String[] sp = tempString.Split(separators);
            int accountNbr = Convert.ToInt32(sp[0]);
            short permitYear = Convert.ToInt16(sp[1]);
            short permitMm = Convert.ToInt16(sp[2]);
            string permitCode = sp[3];
            short supplimentSeqNbr = Convert.ToInt16(sp[4]);
            int suppNbr = Convert.ToInt32(sp[5]);
            // Reading these two parts still makes a key with fewer than eight parts fail here.
            _ = sp[6];
            _ = sp[7];


            ODPermitDto permitDto = odowServiceLocator.getPermitService().getPermitDto(accountNbr, permitCode, permitYear, suppNbr, permitMm);
            ODSupplementDto supplementDto = odowServiceLocator.getODSupplementService().getSupplement(accountNbr, permitCode, permitYear, suppNbr, supplimentSeqNbr, permitMm);

            // The route is looked up through the supplement's RouteUid, so this line needs a
            // supplement to have been found.
            McsPermitRouteDto RouteDto = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(supplementDto.RouteUid);
            
            EntClientDto entDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(accountNbr);

            McsPermitOdowLoadDimDto LoadDimDto = null;

            // The left header is only set outside enquiry mode; in enquiry mode it keeps whatever
            // text the markup gives it.
            if (!isEnquiry)
                lblLeftHdr.Text = Resources.Text.lblOOAccDetailsVer;
            lblRightHdr.Text = pageHeader;
            if (entDto != null)
            {
                lblAccountNbr.Text = entDto.can.ToString();
                lblLegalName.Text = entDto.bussClient.BussName.Trim();
                // The CVOR number is shown only when RinCoveInd is "C", as ParentRin padded to
                // nine digits, e.g. 12345 becomes "000012345"; otherwise the label is blank.
                lblCVOR.Text = entDto.RinCoveInd == "C" ? entDto.ParentRin.ToString("000000000") : "";
                lblNscNumber.Text = entDto.NscNo;

                if (supplementDto != null)
                {
                    // When the RPT function is replacing a supplement, the application number
                    // comes from the replacement supplement. In both branches a number of zero or
                    // less is shown as an empty label.
                    if (!isEnquiry && StringUtil.equalsIgnoreCaseOr(sessionContext.IrpFunction, new string[] { "RPT" }))
                    {
                        lblApplicationNbr.Text = odSupplementDtoForRepl.ApplicationNbr > 0 ? odSupplementDtoForRepl.ApplicationNbr.ToString() : string.Empty; //replacing with new supp application nbr
                    }
                    else
                        lblApplicationNbr.Text = supplementDto.ApplicationNbr > 0 ? supplementDto.ApplicationNbr.ToString() : string.Empty;
                }   
                if (permitDto != null)
                { 
                    lblExcemptionCode.Text = permitDto.ExemptionCode;
                }
            }
            // Unlike the application number, the permit number and transaction type are shown even
            // when no client record was found.
            if (supplementDto != null)
            {

                lblPermitNbr.Text = supplementDto.PermitNbr;
                // Turns the supplement type indicator into its description from the PMTTRNS code
                // table.
                lblTransTypeConfm.Text = GenServiceFactory.getCodeTableService().getCodeTableDescNew("PMTTRNS", supplementDto.SuppTypeInd);
            }

            // The grid, weight, dimensions and route fields are filled only when a route record
            // exists; otherwise those labels keep their earlier text.
            if (RouteDto != null)
            {
                fillGrid(RouteDto);
                PermitServiceLayer.Service.odowServiceLocator.getPermitService().getPermitDto(accountNbr, supplementDto.PermitCode, supplementDto.PermitYear, supplementDto.SupplimentSeqNbr, supplementDto.PermitMm);

                // The load-dimension record comes from the supplement's LdUid. It supplies the
                // group weight, the load chart id for OPT-3 and the recorded dimensions for OPT-1.
                LoadDimDto = PermitServiceLayer.Service.odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(supplementDto.LdUid);

                string gruppCode = PermitServiceUtil.getPermitCategory(permitCode);
                lblOverallWeight.Text = LoadDimDto.GroupWeight.ToString();

                #region Load Chart
                // Permit definition property 153 picks how the overall dimensions are shown: OPT-3
                // derives them from the load chart, OPT-1 shows the recorded dimensions. Any other
                // value leaves the three dimension labels unchanged.
                string mcs164Value = PermitServiceLayer.Service.odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, supplementDto.PermitCode, 153, supplementDto.PermitDefSeqNbr).PropertyValue;

                if (StringUtil.equalsIgnoreCase(mcs164Value, "OPT-3"))
                {
                    decimal htaWidth = Convert.ToDecimal(ODOWSettings.HTA_WIDTH);
                    decimal htaHeight = Convert.ToDecimal(ODOWSettings.HTA_HEIGHT);
                    decimal htaLength = Convert.ToDecimal(ODOWSettings.HTA_LENGTH);

                    decimal calWidth; calWidth = default(decimal);
                    decimal calHeight; calHeight = default(decimal);
                    decimal calLength; calLength = default(decimal);


                    // Gets the load chart rows for the base jurisdiction, the session's permit
                    // code, the supplement's definition sequence and the record's chart. Max over
                    // an empty list throws InvalidOperationException, so the chart must return at
                    // least one row.
                    List<PermitLoadChartValDtoVo> loadValuesProv = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, sessionContext.PermitCd, supplementDto.PermitDefSeqNbr, LoadDimDto.LoadChartUid, sessionContext.UserLanguagePref);
                    decimal widthSpacingIbhProv = loadValuesProv.Select(a => a.AllwdWidthTwoLane).Max();
                    decimal widthFbbProv = loadValuesProv.Select(a => a.AllwdWidthMultiLane).Max();
                    decimal heightAllowedProv = loadValuesProv.Select(a => a.AllwdHeight).Max();
                    decimal lengthAllowedProv = loadValuesProv.Select(a => a.AllwdLength).Max();

                    // The width shown is the larger of the two lane maxima. For example, two-lane
                    // widths 3.5 and 4.0 with a multi-lane width of 4.2 give 4.2.
                    calWidth = widthSpacingIbhProv > widthFbbProv ? widthSpacingIbhProv : widthFbbProv;
                    calHeight = heightAllowedProv;
                    calLength = lengthAllowedProv;

                    // If any chart row is flagged HTA-only for a dimension, the configured HTA
                    // limit becomes a floor for it. With a width of 4.2, an HTA width of 5.0 and
                    // one row with WidthHtaOnly "Y", the width shown is 5.0; with no flagged row
                    // it stays 4.2.
                    if (loadValuesProv.Where(a => a.WidthHtaOnly == "Y").Count() > 0)
                        calWidth = calWidth > htaWidth ? calWidth : htaWidth;
                    if (loadValuesProv.Where(a => a.HeightHtaOnly == "Y").Count() > 0)
                        calHeight = calHeight > htaHeight ? calHeight : htaHeight;
                    if (loadValuesProv.Where(a => a.LengthHtaOnly == "Y").Count() > 0)
                        calLength = calLength > htaLength ? calLength : htaLength;

                    lblOverallWidth.Text = calWidth.ToString();
                    lblOverHeight.Text = calHeight.ToString();
                    lblOverLength.Text = calLength.ToString();
                }
                else if (StringUtil.equalsIgnoreCase(mcs164Value, "OPT-1"))
                {
                    // OPT-1 shows the dimensions stored on the load-dimension record as they are,
                    // with no chart lookup.
                    lblOverallWidth.Text = LoadDimDto.OverAllWidth.ToString();
                    lblOverHeight.Text = LoadDimDto.OverAllHeight.ToString();
                    lblOverLength.Text = LoadDimDto.OverAllLength.ToString();
                } 
                #endregion

                // The 407 ETR flag, via route stops and border crossing flag go straight into
                // their labels with no translation.
                lblTravellingETRF.Text = RouteDto.Etr407F;
                lblComment.Text = RouteDto.ViaRouteStops;
                lblWithinProvince.Text = RouteDto.BorderCrossingF;

                // Transponder and plate numbers are filled only when the 407 ETR flag is exactly
                // "Y"; otherwise those labels keep their earlier text.
                if (RouteDto.Etr407F == "Y")
                {
                    lblTransponderno.Text = RouteDto.TransponderNbr;
                    lblTractorPlateNo.Text = RouteDto.TractorPlateNbr;
                    lblTrailerPlateNo1.Text = RouteDto.TrailerPlateNbr1;
                    lblTrailerPlateNo2.Text = RouteDto.TrailerPlateNbr2;
                    lblTrailerPlateNo3.Text = RouteDto.TrailerPlateNbr3;
                }
            }
            // Every label goes back to black before setFieldColor runs, so any red comes only from
            // the current comparison. The weight label is coloured only by setFieldColor.
            resetColor();
            setFieldColor(RouteDto, LoadDimDto, permitDto, supplementDto);
        }

        /// <summary>
        /// Binds one grid row per route point and then one total-distance row. For points
        /// A{##}B{##}C the rows are Origin A, Via B, Destination C and Total Distance, so the total
        /// row is always last and the destination row is next to last.
        /// </summary>
        public void fillGrid(McsPermitRouteDto RouteDto)
        {
            List<RouteStopDto> stopDto = new List<RouteStopDto>();
            // The status is trimmed and compared without regard to case, so " submit " shows as
            // "Y" and any other status shows as "N".
            lblViewSubmit.Text = StringUtil.equalsIgnoreCase(RouteDto.RouteStatus.Trim(), "SUBMIT") ? "Y" : "N";
            lblViewComment.Text = RouteDto.RouteReason.Trim();
            // Empty segments are dropped, so doubled or trailing separators add no rows.
            string[] viaPoints = RouteDto.ViaPoints.Split(new string[] { "{##}" }, System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < viaPoints.Length; i++)
            {
                RouteStopDto route = RouteStopDto.setStringObject(viaPoints[i]);

                // The first point is checked first, so a route with a single point gets a single
                // Origin row and no Destination row.
                if (i == 0)
                {
                    route.StopType = Text.lblOrigin;
                }
                else if (i == viaPoints.Length - 1)
                {
                    route.StopType = Text.lblDestination;
                }
                else
                {
                    route.StopType = Text.lblViaStop;
                }
                stopDto.Add(route);
            }

            // The total row sets routetype rather than StopType and carries the distance in
            // fullStopString.
            RouteStopDto dto = new RouteStopDto();
            dto.routetype = Text.lblTotalDistance;
            dto.fullStopString = RouteDto.TotalDist;
            stopDto.Add(dto);

            gvRouteDetails.DataSource = stopDto;
            gvRouteDetails.DataBind();

        }

        /// <summary>
        /// Puts every comparable label back to black so no red marking from an earlier binding
        /// remains.
        /// </summary>
        private void resetColor()
        {
            lblOverallWidth.ForeColor = System.Drawing.Color.Black;
            lblOverHeight.ForeColor = System.Drawing.Color.Black;
            lblOverLength.ForeColor = System.Drawing.Color.Black;

            lblComment.ForeColor = System.Drawing.Color.Black;
            lblWithinProvince.ForeColor = System.Drawing.Color.Black;
            lblViewSubmit.ForeColor = System.Drawing.Color.Black;
            lblViewComment.ForeColor = System.Drawing.Color.Black;
            lblTravellingETRF.ForeColor = System.Drawing.Color.Black;

            lblTransponderno.ForeColor = System.Drawing.Color.Black;
            lblTractorPlateNo.ForeColor = System.Drawing.Color.Black;
            lblTrailerPlateNo1.ForeColor = System.Drawing.Color.Black;
            lblTrailerPlateNo2.ForeColor = System.Drawing.Color.Black;
            lblTrailerPlateNo3.ForeColor = System.Drawing.Color.Black;
        }
        /// <summary>
        /// Marks in red each displayed value that differs from the previous supplement. It runs
        /// only for amendments and needs supplementDto non-null, plus permitdto whenever the type
        /// is an amendment.
        /// </summary>
        private void setFieldColor(McsPermitRouteDto RouteDto, McsPermitOdowLoadDimDto LoadDimDto, ODPermitDto permitdto, ODSupplementDto supplementDto)
        {
            // The type indicator is trimmed and then compared with case, so only an exact
            // amendment code turns the comparison on.
            if (supplementDto.SuppTypeInd.Trim().Equals(ODOWConstants.PermitSupplementType.AMEND_PERMIT))
            {

                SessionContext sessionContext = UtilSettings.SessionContext;
                string permitCategory = PermitServiceUtil.getPermitCategory(permitdto.PermitCD);

                // The previous supplement and its route are fetched before the route null check,
                // so an amendment needs a previous supplement whose RouteUid can be looked up.
                ODSupplementDto prevSupplementDto = odowServiceLocator.getODSupplementService().getPrevsupplement(supplementDto.AccountNbr, supplementDto.PermitCode, supplementDto.PermitYear, supplementDto.SupplimentSeqNbr, supplementDto.PermitMm, supplementDto.SuppNbr);
                McsPermitRouteDto prevRouteDto = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(prevSupplementDto.RouteUid);
                if (RouteDto != null)
                {
                    String mcs164Value = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, supplementDto.PermitCode, 153, supplementDto.PermitDefSeqNbr).PropertyValue;
                    // Colours the grid rows that fillGrid bound earlier in the same
                    // getRouteDetails call.
                    setFieldColorfillGrid(RouteDto, prevRouteDto);

                    McsPermitOdowLoadDimDto prevLoadDimDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(prevSupplementDto.LdUid);
                    // Weights are compared with Equals, so any difference at all turns the weight
                    // label red.
                    lblOverallWeight.ForeColor = (LoadDimDto.GroupWeight.Equals(prevLoadDimDto.GroupWeight)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;

                    #region Load Chart
                    // This picks the same property 153 branches as getRouteDetails, so the
                    // dimension colours follow the way the dimensions are shown.
                    if (StringUtil.equalsIgnoreCase(mcs164Value, "OPT-3"))
                    {
                        decimal htaWidth = Convert.ToDecimal(ODOWSettings.HTA_WIDTH);
                        decimal htaHeight = Convert.ToDecimal(ODOWSettings.HTA_HEIGHT);
                        decimal htaLength = Convert.ToDecimal(ODOWSettings.HTA_LENGTH);

                        decimal calWidth; calWidth = default(decimal);
                        decimal calHeight; calHeight = default(decimal);
                        decimal calLength; calLength = default(decimal);
                        decimal calWidth1; calWidth1 = default(decimal);
                        decimal calHeight1; calHeight1 = default(decimal);
                        decimal calLength1; calLength1 = default(decimal);

                        // The previous limits use the previous supplement's definition sequence
                        // and load chart. As in getRouteDetails, each list needs at least one row
                        // for Max.
                        List<PermitLoadChartValDtoVo> loadValuesProv = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, prevSupplementDto.PermitCode, prevSupplementDto.PermitDefSeqNbr, prevLoadDimDto.LoadChartUid, sessionContext.UserLanguagePref);
                        decimal widthSpacingIbhProv = loadValuesProv.Select(a => a.AllwdWidthTwoLane).Max();
                        decimal widthFbbProv = loadValuesProv.Select(a => a.AllwdWidthMultiLane).Max();
                        decimal heightAllowedProv = loadValuesProv.Select(a => a.AllwdHeight).Max();
                        decimal lengthAllowedProv = loadValuesProv.Select(a => a.AllwdLength).Max();

                        calWidth = widthSpacingIbhProv > widthFbbProv ? widthSpacingIbhProv : widthFbbProv;
                        calHeight = heightAllowedProv;
                        calLength = lengthAllowedProv;


                        // The current limits use the current definition sequence and load chart
                        // but the previous supplement's permit code.
                        List<PermitLoadChartValDtoVo> loadValuesProv1 = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, prevSupplementDto.PermitCode, supplementDto.PermitDefSeqNbr, LoadDimDto.LoadChartUid, sessionContext.UserLanguagePref);
                        decimal widthSpacingIbhProv1 = loadValuesProv1.Select(a => a.AllwdWidthTwoLane).Max();
                        decimal widthFbbProv1 = loadValuesProv1.Select(a => a.AllwdWidthMultiLane).Max();
                        decimal heightAllowedProv1 = loadValuesProv1.Select(a => a.AllwdHeight).Max();
                        decimal lengthAllowedProv1 = loadValuesProv1.Select(a => a.AllwdLength).Max();

                        calWidth1 = widthSpacingIbhProv1 > widthFbbProv1 ? widthSpacingIbhProv1 : widthFbbProv1;
                        calHeight1 = heightAllowedProv1;
                        calLength1 = lengthAllowedProv1;

                        // The HTA floor is applied to each set on its own, from that set's own
                        // HTA-only flags, before the two sets are compared.
                        if (loadValuesProv.Where(a => a.WidthHtaOnly == "Y").Count() > 0)
                            calWidth = calWidth > htaWidth ? calWidth : htaWidth;
                        if (loadValuesProv.Where(a => a.HeightHtaOnly == "Y").Count() > 0)
                            calHeight = calHeight > htaHeight ? calHeight : htaHeight;
                        if (loadValuesProv.Where(a => a.LengthHtaOnly == "Y").Count() > 0)
                            calLength = calLength > htaLength ? calLength : htaLength;

                        if (loadValuesProv1.Where(a => a.WidthHtaOnly == "Y").Count() > 0)
                            calWidth1 = calWidth1 > htaWidth ? calWidth1 : htaWidth;
                        if (loadValuesProv1.Where(a => a.HeightHtaOnly == "Y").Count() > 0)
                            calHeight1 = calHeight1 > htaHeight ? calHeight1 : htaHeight;
                        if (loadValuesProv1.Where(a => a.LengthHtaOnly == "Y").Count() > 0)
                            calLength1 = calLength1 > htaLength ? calLength1 : htaLength;

                        // A dimension turns red when the limits after the floor differ. For
                        // example, widths 4.2 and 5.0 differ, but if the floor lifts both to 5.0
                        // the label stays black.
                        lblOverallWidth.ForeColor = (calWidth1.Equals(calWidth)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                        lblOverHeight.ForeColor = (calHeight1.Equals(calHeight)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                        lblOverLength.ForeColor = (calLength1.Equals(calLength)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                    }
                    else if (StringUtil.equalsIgnoreCase(mcs164Value, "OPT-1"))
                    {
                        // OPT-1 compares the stored overall dimensions of the two load-dimension
                        // records directly.
                        lblOverallWidth.ForeColor = (LoadDimDto.OverAllWidth.Equals(prevLoadDimDto.OverAllWidth)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                        lblOverHeight.ForeColor = (LoadDimDto.OverAllHeight.Equals(prevLoadDimDto.OverAllHeight)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                        lblOverLength.ForeColor = (LoadDimDto.OverAllLength.Equals(prevLoadDimDto.OverAllLength)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                    } 
                    #endregion


                    // These are ordinal string comparisons, so a change of case or spacing alone,
                    // such as "SUBMIT " against "SUBMIT", turns the label red.
                    lblComment.ForeColor = (RouteDto.ViaRouteStops.Equals(prevRouteDto.ViaRouteStops)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                    lblWithinProvince.ForeColor = (RouteDto.BorderCrossingF.Equals(prevRouteDto.BorderCrossingF)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                    lblViewSubmit.ForeColor = (RouteDto.RouteStatus.Equals(prevRouteDto.RouteStatus)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                    lblViewComment.ForeColor = (RouteDto.RouteReason.Equals(prevRouteDto.RouteReason)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                    lblTravellingETRF.ForeColor = (RouteDto.Etr407F.Equals(prevRouteDto.Etr407F)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;

                    // The plates and transponder are compared only when the current route uses 407
                    // ETR; otherwise they stay black from resetColor.
                    if (RouteDto.Etr407F == "Y")
                    {
                        lblTransponderno.ForeColor = (RouteDto.TransponderNbr.Equals(prevRouteDto.TransponderNbr)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                        lblTractorPlateNo.ForeColor = (RouteDto.TractorPlateNbr.Equals(prevRouteDto.TractorPlateNbr)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                        lblTrailerPlateNo1.ForeColor = (RouteDto.TrailerPlateNbr1.Equals(prevRouteDto.TrailerPlateNbr1)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                        lblTrailerPlateNo2.ForeColor = (RouteDto.TrailerPlateNbr2.Equals(prevRouteDto.TrailerPlateNbr2)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                        lblTrailerPlateNo3.ForeColor = (RouteDto.TrailerPlateNbr3.Equals(prevRouteDto.TrailerPlateNbr3)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                    }
                }
            }
        }

        /// <summary>
        /// Colours the grid's origin, destination, total and via-stop rows by comparing each of
        /// them by position with the previous route's points.
        /// </summary>
        private void setFieldColorfillGrid(McsPermitRouteDto RouteDto, McsPermitRouteDto prevRouteDto)
        {
            // Both point lists are split the same way fillGrid splits them, so index i lines up
            // with grid row i.
            string[] viaPointsprev = prevRouteDto.ViaPoints.Split(new string[] { "{##}" }, System.StringSplitOptions.RemoveEmptyEntries);
            string[] viaPoints = RouteDto.ViaPoints.Split(new string[] { "{##}" }, System.StringSplitOptions.RemoveEmptyEntries);

            // The rows are taken from the last binding, so fillGrid must have run with this same
            // RouteDto.
            GridViewRowCollection gr = gvRouteDetails.Rows;

            // Both routes need an origin and a destination; if either has fewer than two points,
            // no grid row is coloured.
            if (viaPointsprev.Length >= 2 && viaPoints.Length >= 2)
            {
                RouteStopDto Prevroute = null;
                RouteStopDto route = null;

                // The origin is compared on its parsed routetype and stop text and coloured in row
                // 0.
                Prevroute = RouteStopDto.setStringObject(viaPointsprev[0]);
                route = RouteStopDto.setStringObject(viaPoints[0]);

                ((Label)gr[0].FindControl("lblRoueType")).ForeColor = (route.routetype.Equals(Prevroute.routetype)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                ((Label)gr[0].FindControl("lblRoutetext")).ForeColor = (route.fullStopString.Equals(Prevroute.fullStopString)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;


                // Each destination is the last point of its own list and is coloured in the
                // next-to-last row, before the total-distance row.
                Prevroute = RouteStopDto.setStringObject(viaPointsprev[viaPointsprev.Length - 1]);
                route = RouteStopDto.setStringObject(viaPoints[viaPoints.Length - 1]);

                ((Label)gr[gr.Count - 2].FindControl("lblRoueType")).ForeColor = (route.routetype.Equals(Prevroute.routetype)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                ((Label)gr[gr.Count - 2].FindControl("lblRoutetext")).ForeColor = (route.fullStopString.Equals(Prevroute.fullStopString)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;

                ((Label)gr[gr.Count - 1].FindControl("lblRoutetext")).ForeColor = (RouteDto.TotalDist.Equals(prevRouteDto.TotalDist)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;

                // i is declared outside the loop so the following loop can carry on from where the
                // shared via stops end.
                int i = 0;
                for (i = 1; i < viaPoints.Length - 1 && i < viaPointsprev.Length - 1; i++)
                {
                    Prevroute = RouteStopDto.setStringObject(viaPointsprev[i]);
                    route = RouteStopDto.setStringObject(viaPoints[i]);

                    ((Label)gr[i].FindControl("lblRoueType")).ForeColor = (route.routetype.Equals(Prevroute.routetype)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                    ((Label)gr[i].FindControl("lblRoutetext")).ForeColor = (route.fullStopString.Equals(Prevroute.fullStopString)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                }

                // Via stops beyond the previous count are new and turn red. With 4 previous and 5
                // current points, stops 1 and 2 are compared and stop 3 turns red. When the
                // current route has fewer points, only the shared stops are coloured.
                if (viaPoints.Length > viaPointsprev.Length)
                {
                    for (; i < viaPoints.Length - 1; i++)
                    {
                        route = RouteStopDto.setStringObject(viaPoints[i]);
                        ((Label)gr[i].FindControl("lblRoueType")).ForeColor = System.Drawing.Color.Red;
                        ((Label)gr[i].FindControl("lblRoutetext")).ForeColor = System.Drawing.Color.Red;
                    }
                }
            }
        }
    }
}
