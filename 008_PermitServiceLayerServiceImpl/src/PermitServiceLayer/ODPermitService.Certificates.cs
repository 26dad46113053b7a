using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;
using GenUtil.Dto;
using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    public partial interface ODPermitService
    {
        /// <summary>
        /// The certificates of the account: the current supplements of the permits of the comma-separated
        /// permit codes scbOrSns, by certificate number and annual permit number ("" any) and status ("" any);
        /// uploadOrValidate "V" only those with a certificate file. totalCount gets their number. The
        /// application number, dates, page and queue arguments are not used.
        /// </summary>
        DataSet getTowTruckCertificateSearchRecords(int accountNbr, string applicationNbr, string permitNbr, int queueId, DateTime fromDate,
            DateTime toDate, string annualPermitNbr, string permitStatus, string uploadOrValidate, string scbOrSns, ref int totalCount, int pageNbr,
            string sortOrder, SortDirection sortDirection);

        /// <summary>
        /// Saves the permit's new status and the supplement's certificate file, and files the documents
        /// (each with the entry of the same place in relCpars, which gets its DocNbr).
        /// </summary>
        void updatePermitStatusforUploadedCertificate(ODPermitDto permitDto, ODSupplementDto supplementDto, List<McsDocumentDto> documents,
            List<McsDocumentRelCparsDto> relCpars);
    }
}
