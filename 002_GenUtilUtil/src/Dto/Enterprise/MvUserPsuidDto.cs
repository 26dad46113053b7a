namespace GenUtil.Dto.Enterprise
{
    /// <summary>
    /// A user linked to a PSUID (dbo.MV_USER): one PSUID may stand for several users.
    /// </summary>
    public class MvUserPsuidDto
    {
        public string UserId { get; set; }
        /// <summary>
        /// "A" active, "I" inactive (Constants.UserStatus).
        /// </summary>
        public string UserStatusInd { get; set; }
        /// <summary>
        /// The account the user belongs to, as text; "" when none.
        /// </summary>
        public string AccountNbr { get; set; }
        public string RoleName { get; set; }
    }
}
