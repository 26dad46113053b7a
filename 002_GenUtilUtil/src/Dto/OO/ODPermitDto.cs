using System;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// A permit as of its current supplement, a row of coo.MCS_PERMIT_ODOW. Partial: each job adds
    /// its members in a file of its own.
    /// </summary>
    [Serializable]
    public partial class ODPermitDto
    {
        /// <summary>
        /// The permit's current supplement.
        /// </summary>
        public short SuppNbr { get; set; }
    }
}
