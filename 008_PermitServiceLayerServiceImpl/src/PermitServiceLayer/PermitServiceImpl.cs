using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Util;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class PermitServiceImpl : PermitService
    {
        public DataSet getTowTruckCertificateSearchRecords(int accountNbr, string applicationNbr, string permitNbr, int queueId, DateTime fromDate,
            DateTime toDate, string annualPermitNbr, string permitStatus, string uploadOrValidate, string scbOrSns, ref int totalCount, int pageNbr,
            string sortOrder, SortDirection sortDirection)
        {
            DataSet dataSet = odowDaoFactory.getPermitDao().getCertificateRecords(accountNbr, permitNbr, annualPermitNbr, permitStatus, uploadOrValidate,
                scbOrSns.Split(','), sortOrder, sortDirection);
            totalCount = dataSet.Tables[0].Rows.Count;
            return dataSet;
        }

        public ODPermitDto getPermitDto(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short permitMm)
        {
            return odowDaoFactory.getPermitDao().getPermitDto(accountNbr, permitCd, permitCcyy, seqNbr, permitMm);
        }

        public void updatePermitStatusforUploadedCertificate(ODPermitDto permitDto, ODSupplementDto supplementDto, List<McsDocumentDto> documents,
            List<McsDocumentRelCparsDto> relCpars)
        {
            odowDaoFactory.getPermitDao().updatePermitStatus(permitDto, UtilSettings.SessionContext.UserId);
            odowDaoFactory.getODSupplementDao().updateTowTruckCertificatePath(supplementDto);
            for (int i = 0; i < documents.Count; i++)
            {
                odowDaoFactory.getMcsDocumentDao().insertMcsDocument(documents[i]);
                relCpars[i].DocNbr = documents[i].DocNbr;
                odowDaoFactory.getMcsDocumentDao().insertMcsDocumentRelCpars(relCpars[i]);
            }
        }
    }
}
