/*
 * Gives pages a static shortcut to a code table's rows through a new code table service.
 */
using System.Collections.Generic;
using GenServiceLayer.service;
using GenUtil.Dto;

namespace GenServiceLayer.Util
{
    public partial class ServiceUtil
    {
        /// <summary>The rows of the code table.</summary>
        public static List<CodeTableDto> getCdListByTableName(string tableName)
        {
            return GenServiceFactory.getCodeTableService().getAllCodeTable(tableName);
        }
    }
}
