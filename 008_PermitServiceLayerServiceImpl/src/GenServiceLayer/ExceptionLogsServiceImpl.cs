/*
 * Stores and reads exception logs: logException flattens an exception chain into XML for the DAO,
 * and the getters fetch a session's latest log, for one user or for all users.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using GenDataLayer.Dao;
using GenUtil.Dto;
using GenUtil.Dto.vo;

namespace GenServiceLayer.service.Impl
{
    public class ExceptionLogsServiceImpl : ExceptionLogsService
    {
        public ExceptionLogsDto getExceptionLogsDto(string userId, string sessionId)
        {
            // A user id of null would select the session's logs of every user.
            return userId == null ? null : GenDaoFactory.getExceptionLogsDao().getExceptionLogsDto(userId, sessionId);
        }

        public ExceptionLogsDto getExceptionLogsDto(string sessionId)
        {
            return GenDaoFactory.getExceptionLogsDao().getExceptionLogsDto(null, sessionId);
        }

        public void logException(string userId, string sessionId, string lastPageUrl, Exception exception)
        {
            ExceptionLogDetailVo detail = new ExceptionLogDetailVo { ExceptionVos = new List<ExceptionVo>() };
            // Runs from the thrown exception through each InnerException, so the entries go from
            // outermost to innermost.
            for (Exception ex = exception; ex != null; ex = ex.InnerException)
            {
                // The full type name prefixes the message; StackTrace is null for an exception
                // that was never thrown.
                detail.ExceptionVos.Add(new ExceptionVo { Message = ex.GetType().FullName + ": " + ex.Message, StackTrace = ex.StackTrace });
            }
            StringWriter xml = new StringWriter();
            new XmlSerializer(typeof(ExceptionLogDetailVo)).Serialize(xml, detail);
            // The DTO carries only the XML and the page URL; the user and session go as separate
            // arguments.
            GenDaoFactory.getExceptionLogsDao().insertExceptionLogsDto(userId, sessionId, new ExceptionLogsDto { LogDetail = xml.ToString(), LastPageUrl = lastPageUrl });
        }
    }
}
