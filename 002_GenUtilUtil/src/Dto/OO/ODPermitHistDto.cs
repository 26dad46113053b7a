using System;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// A permit as of one of its supplements, a row of coo.MCS_PERMIT_ODOW_HIST (the columns of
    /// coo.MCS_PERMIT_ODOW plus SUP_NBR's version).
    /// </summary>
    [Serializable]
    public class ODPermitHistDto : ODPermitDto
    {
    }
}
