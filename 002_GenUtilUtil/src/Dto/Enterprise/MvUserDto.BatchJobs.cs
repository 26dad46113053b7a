namespace GenUtil.Dto.Enterprise
{
    public partial class MvUserDto
    {
        /// <summary>"" when the user has none.</summary>
        public string UserEmail { get; set; }
    }
}
