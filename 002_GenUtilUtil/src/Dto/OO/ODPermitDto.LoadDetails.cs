namespace GenUtil.Dto.OO
{
    public partial class ODPermitDto
    {
        /// <summary>"Y" when the permit is for a leased vehicle (its lessor's name is given).</summary>
        public string LessorName { get; set; }
    }
}
