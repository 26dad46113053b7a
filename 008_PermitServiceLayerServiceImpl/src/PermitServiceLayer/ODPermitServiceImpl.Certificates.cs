/*
 * Searches tow-truck certificates and saves an uploaded certificate. Both pass their work to the
 * data layer's permit, supplement and document DAOs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class ODPermitServiceImpl
    {
        public DataSet getTowTruckCertificateSearchRecords(int accountNbr, string applicationNbr, string permitNbr, int queueId, DateTime fromDate,
            DateTime toDate, string annualPermitNbr, string permitStatus, string uploadOrValidate, string scbOrSns, ref int totalCount, int pageNbr,
            string sortOrder, SortDirection sortDirection)
        {
            // The permit codes are split at each comma and nothing is trimmed, so "A, B" passes
            // "A" and " B".
            DataSet dataSet = odowDaoFactory.getPermitDao().getCertificateRecords(accountNbr, permitNbr, annualPermitNbr, permitStatus, uploadOrValidate,
                scbOrSns.Split(','), sortOrder, sortDirection);
            // The count is the row count of the first table, taken from the whole result the DAO
            // returned.
            totalCount = dataSet.Tables[0].Rows.Count;
            return dataSet;
        }

        public void updatePermitStatusforUploadedCertificate(ODPermitDto permitDto, ODSupplementDto supplementDto, List<McsDocumentDto> documents,
            List<McsDocumentRelCparsDto> relCpars)
        {
            odowDaoFactory.getPermitDao().updateMcsPermitOdowDto(permitDto);
            odowDaoFactory.getODSupplementDao().updateTowTruckCertificatePath(supplementDto);
            // Documents and link rows are paired by index, so relCpars needs at least as many
            // entries as documents. Each link row takes DocNbr from its document after that
            // document is inserted.
            for (int i = 0; i < documents.Count; i++)
            {
                odowDaoFactory.getMcsDocumentDao().insertMcsDocument(documents[i]);
                relCpars[i].DocNbr = documents[i].DocNbr;
                odowDaoFactory.getMcsDocumentDao().insertMcsDocumentRelCpars(relCpars[i]);
            }
        }
    }
}
