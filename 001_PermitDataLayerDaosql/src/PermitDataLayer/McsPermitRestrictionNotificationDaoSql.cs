/*
 * Writes route restriction findings to coo.MCS_PERMIT_RESTRICTION_NOTIFICATION and hands out job
 * ids from a database sequence. The two methods are not tied together here: the insert stores
 * whatever JobId each dto already carries.
 */
using System;
using System.Collections.Generic;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
    public class McsPermitRestrictionNotificationDaoSql : McsPermitRestrictionNotificationDao
    {
        private const string SQL_INSERT =
            "INSERT INTO coo.MCS_PERMIT_RESTRICTION_NOTIFICATION (JOB_ID, NOTIFICATION_ID, ACCOUNT_NBR, APPLICATION_NBR, PERMIT_CD,"
            + " PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_NBR, RESTRICTIONS, WARNINGS, RUN_DATE, OFFICE_ID, LAST_UPD_USERID,"
            + " LAST_UPD_TS) VALUES (@JOB_ID, @NOTIFICATION_ID, @ACCOUNT_NBR, @APPLICATION_NBR, @PERMIT_CD, @PERMIT_CCYY, @PERMIT_MM,"
            + " @SEQ_NBR, @SUP_NBR, @PERMIT_NBR, @RESTRICTIONS, @WARNINGS, @RUN_DATE, @OFFICE_ID, @LAST_UPD_USERID, @LAST_UPD_TS)";

        public void insertMcsPermitRestrictionNotificationDto(List<McsPermitRestrictionNotificationDto> dtos)
        {
            // One INSERT per dto, in list order; an empty list writes nothing.
            foreach (McsPermitRestrictionNotificationDto dto in dtos)
            {
                DaoSupport.execute(SQL_INSERT, "@JOB_ID", dto.JobId, "@NOTIFICATION_ID", dto.NotificationId, "@ACCOUNT_NBR", dto.AccountNbr,
                    "@APPLICATION_NBR", dto.ApplicationNbr, "@PERMIT_CD", dto.PermitCd, "@PERMIT_CCYY", dto.PermitCcyy, "@PERMIT_MM", dto.PermitMm,
                    "@SEQ_NBR", dto.SeqNbr, "@SUP_NBR", dto.SupNbr, "@PERMIT_NBR", dto.PermitNbr, "@RESTRICTIONS", dto.Restrictions,
                    "@WARNINGS", dto.Warnings, "@RUN_DATE", dto.RunDate, "@OFFICE_ID", dto.OfficeId, "@LAST_UPD_USERID", dto.LastUpdUserid,
                    "@LAST_UPD_TS", dto.LastUpdTs);
            }
        }

        public int getRestrictionNotificationJobId()
        {
            // nextval is PostgreSQL's sequence call, and each call advances the sequence, so a
            // value drawn but never stored is not given back. The result is converted to int,
            // which throws OverflowException if it passes 2147483647.
            return Convert.ToInt32(DaoSupport.scalar("SELECT nextval('coo.RESTRICTION_NOTIFICATION_JOB_SEQ')"));
        }
    }
}
