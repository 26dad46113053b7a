namespace Utility.Standard.Util
{
    /// <summary>Keys of the message catalog (Constants.UtilSettings.ApplicationMessages).</summary>
    public static class ErrorMessages
    {
        public const string ENTCLT101 = "ENTCLT101";
        public const string ENTCLT131 = "ENTCLT131";
        public const string ENTCLT174 = "ENTCLT174";
        public const string ENTCLT252 = "ENTCLT252";
        public const string ENTCLT264 = "ENTCLT264";
        public const string ENTCLT265 = "ENTCLT265";
        public const string ENTCLT266 = "ENTCLT266";
        public const string ENTCLT267 = "ENTCLT267";
        public const string GEN1225 = "GEN1225";
        public const string GEN1352 = "GEN1352";
        public const string GEN1417 = "GEN1417";
        public const string GEN4485 = "GEN4485";
        public const string GEN6019 = "GEN6019";
        public const string GEN6021 = "GEN6021";
        public const string GEN6024 = "GEN6024";
        public const string IRPFLT22 = "IRPFLT22";
        public const string IRPFLT23 = "IRPFLT23";
        public const string IRPFLT32 = "IRPFLT32";
        public const string IRPFLT39 = "IRPFLT39";
        public const string IRPFLT94 = "IRPFLT94";
        public const string IRPFLT121 = "IRPFLT121";
        public const string PERMITACC69 = "PERMITACC69";
        public const string PERMITWEB04 = "PERMITWEB04";
        public const string PERMITWEB08 = "PERMITWEB08";
        public const string IRPVEH397 = "IRPVEH397";
    }
}
