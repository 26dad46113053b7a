namespace GenUtil.Dto.OO
{
    public partial class ODPermitDto
    {
        /// <summary>The number of the requester of the permit (part of the vehicle drawing's file name; 0 when none).</summary>
        public int RequesterNbr { get; set; }
    }
}
