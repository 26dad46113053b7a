using System;

namespace GenUtil.Dto.OO
{
    public partial class ODPermitDto
    {
        /// <summary>The end of the third travel period of a single trip; DateTime.MinValue when none.</summary>
        public DateTime PermitExpDt3 { get; set; }
    }
}
