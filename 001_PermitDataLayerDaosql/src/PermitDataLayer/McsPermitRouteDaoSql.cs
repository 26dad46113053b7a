using System;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
    public class McsPermitRouteDaoSql : McsPermitRouteDao
    {
        /// <summary>The route's latest version.</summary>
        private const string SQL_GET_MAX_ROUTE =
            "SELECT ROUTE_UID, VIA_POINTS, VIA_ROUTE_STOPS, TOTAL_DIST, ROUTE_STATUS, ROUTE_REASON, BORDER_CROSSING_F, ETR_407_F,"
            + " TRANSPONDER_NBR, TRACTOR_PLATE_NBR, TRAILER_PLATE_NBR1, TRAILER_PLATE_NBR2, TRAILER_PLATE_NBR3"
            + " FROM coo.MCS_PERMIT_ROUTE WHERE ROUTE_UID = @ROUTE_UID ORDER BY ROUTE_SEQ_NBR DESC LIMIT 1";

        public McsPermitRouteDto getMaxMcsPermitRouteDto(int routeUid)
        {
            return DaoSupport.query(SQL_GET_MAX_ROUTE, reader => new McsPermitRouteDto
            {
                RouteUid = Convert.ToInt32(reader["ROUTE_UID"]),
                ViaPoints = DaoSupport.text(reader, "VIA_POINTS"),
                ViaRouteStops = DaoSupport.text(reader, "VIA_ROUTE_STOPS"),
                TotalDist = DaoSupport.text(reader, "TOTAL_DIST"),
                RouteStatus = DaoSupport.text(reader, "ROUTE_STATUS"),
                RouteReason = DaoSupport.text(reader, "ROUTE_REASON"),
                BorderCrossingF = DaoSupport.text(reader, "BORDER_CROSSING_F"),
                Etr407F = DaoSupport.text(reader, "ETR_407_F"),
                TransponderNbr = DaoSupport.text(reader, "TRANSPONDER_NBR"),
                TractorPlateNbr = DaoSupport.text(reader, "TRACTOR_PLATE_NBR"),
                TrailerPlateNbr1 = DaoSupport.text(reader, "TRAILER_PLATE_NBR1"),
                TrailerPlateNbr2 = DaoSupport.text(reader, "TRAILER_PLATE_NBR2"),
                TrailerPlateNbr3 = DaoSupport.text(reader, "TRAILER_PLATE_NBR3")
            }, "@ROUTE_UID", routeUid).FirstOrDefault();
        }
    }
}
