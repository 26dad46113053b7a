using System;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// An earlier version of a permit row, a row of coo.MCS_PERMIT_ODOW_HIST (PermitTs: when it was kept).
    /// </summary>
    public class ODPermitHistDto : ODPermitDto
    {
        public DateTime PermitTs { get; set; }
    }
}
