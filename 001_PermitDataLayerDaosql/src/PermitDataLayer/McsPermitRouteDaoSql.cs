using System;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
    public class McsPermitRouteDaoSql : McsPermitRouteDao
    {
        private const string SQL_GET_ROUTE =
            "SELECT ROUTE_UID, ORIGIN, DESTINATION, VIA_ROUTE_STOPS, ROUTE_DIRECTION, LANE_TYPE, TOTAL_DIST, ETR_407_F"
            + " FROM coo.MCS_PERMIT_ROUTE WHERE ROUTE_UID = @ROUTE_UID";

        public McsPermitRouteDto getMcsPermitRouteDto(int routeUid)
        {
            return DaoSupport.query(SQL_GET_ROUTE, reader => new McsPermitRouteDto
            {
                RouteUid = Convert.ToInt32(reader["ROUTE_UID"]),
                Origin = DaoSupport.text(reader, "ORIGIN") ?? "",
                Destination = DaoSupport.text(reader, "DESTINATION") ?? "",
                ViaRouteStops = DaoSupport.text(reader, "VIA_ROUTE_STOPS") ?? "",
                RouteDirection = DaoSupport.text(reader, "ROUTE_DIRECTION") ?? "",
                LaneType = DaoSupport.text(reader, "LANE_TYPE") ?? "",
                TotalDist = DaoSupport.text(reader, "TOTAL_DIST") ?? "",
                Etr407F = DaoSupport.text(reader, "ETR_407_F") ?? "N"
            }, "@ROUTE_UID", routeUid).FirstOrDefault();
        }
    }
}
