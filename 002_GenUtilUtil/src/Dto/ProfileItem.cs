namespace GenUtil.Dto
{
    /// <summary>
    /// The sign-in profile of a user (the ASP.NET profile property Info): its status
    /// (ODOWConstants.Status) and the failed sign-in attempts in a row.
    /// </summary>
    public class ProfileItem
    {
        public string Status { get; set; }
        public int LoginAttemptCount { get; set; }
    }
}
