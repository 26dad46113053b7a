using System.Collections.Generic;
using GenDataLayer.Dao;
using GenUtil.Dto;

namespace GenServiceLayer.service.Impl
{
    public partial class CodeTableServiceImpl : CodeTableService
    {
        public List<CodeTableDto> getAllCodeTable(string tableName)
        {
            return GenDaoFactory.getCodeTableDao().getAllCodeTable(tableName);
        }
    }
}
