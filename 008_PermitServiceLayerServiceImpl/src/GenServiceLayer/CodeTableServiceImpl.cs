using GenDataLayer.Dao;
using GenUtil.Dto;

namespace GenServiceLayer.service.Impl
{
    public partial class CodeTableServiceImpl : CodeTableService
    {
        public CodeTableDto getCodeTableDesc(string tableName, string code)
        {
            return GenDaoFactory.getCodeTableDao().getCodeTableDesc(tableName, code);
        }
    }
}
