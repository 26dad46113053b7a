namespace GenUtil.Util.OO
{
    public partial class CdPermitDefinitionDto
    {
        /// <summary>The order of a property that repeats (authorized movements 142/143, roles 413).</summary>
        public int DefinitionSeqNbr { get; set; }

        /// <summary>The generic SVC permit name a repeated property belongs to.</summary>
        public string GenSvcPermitName { get; set; }
    }
}
