namespace GenUtil.Dto.OO
{
    public partial class ODSupplementDto
    {
        /// <summary>File name of the supplement's certificate under ReportFolderPath.Permit.ApplicationCertificatePath; "" none.</summary>
        public string TowTruckCertificatePath { get; set; }
        /// <summary>The work-queue item of the supplement, 0 none.</summary>
        public int QueueId { get; set; }
    }
}
