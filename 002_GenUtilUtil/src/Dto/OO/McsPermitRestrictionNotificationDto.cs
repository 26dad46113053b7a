using System;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// The restrictions and warnings (JSON) found on a permit's route by one restriction-analysis
    /// job, a row of coo.MCS_PERMIT_RESTRICTION_NOTIFICATION.
    /// </summary>
    public class McsPermitRestrictionNotificationDto
    {
        public int JobId { get; set; }
        public int NotificationId { get; set; }
        public int AccountNbr { get; set; }
        public int ApplicationNbr { get; set; }
        public string PermitCd { get; set; }
        public short PermitCcyy { get; set; }
        public short PermitMm { get; set; }
        public int SeqNbr { get; set; }
        public short SupNbr { get; set; }
        public string PermitNbr { get; set; }
        public string Restrictions { get; set; }
        public string Warnings { get; set; }
        public DateTime RunDate { get; set; }
        public string OfficeId { get; set; }
        public string LastUpdUserid { get; set; }
        public DateTime LastUpdTs { get; set; }
    }
}
