namespace GenUtil.Dto.Enterprise
{
    /// <summary>
    /// A user of the Enterprise and permit apps (dbo.MV_USER).
    /// </summary>
    public partial class MvUserDto
    {
        public string UserId { get; set; }
        public string UserName { get; set; }
        /// <summary>"I" internal (ministry staff), "E" external (carriers, service providers).</summary>
        public string UserType { get; set; }
        public string UserRole { get; set; }
        public string OfficeId { get; set; }
        public string LocId { get; set; }
        /// <summary>"E" or "F".</summary>
        public string UserLanguagePreference { get; set; }
    }
}
