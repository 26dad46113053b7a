namespace GenUtil.Util.OO
{
    public partial class CdPermitTypesDto
    {
        /// <summary>The version the fees, edits and rules of the definition belong to.</summary>
        public int SecondSeqNbr { get; set; }

        /// <summary>The definition's state (ODOWConstants.Status PENDING while being defined, COMPLETE).</summary>
        public string TransStatusInd { get; set; }

        public int getPermitSeqNbr()
        {
            return PermitSeqNbr;
        }
    }
}
