/*
 * Supplies the definition fee, edits and special-field rule group data access objects, each newly
 * created per call.
 */
namespace PermitDataLayer.Dao
{
    public partial class odowDaoFactory
    {
        public static PermitDefFeeDao getPermitDefFeeDao()
        {
            return new sql.PermitDefFeeDaoSql();
        }

        public static McsPermitEditsDao getMcsPermitEditsDao()
        {
            return new sql.McsPermitEditsDaoSql();
        }

        public static PermitSfRuleGroupDao getPermitSfRuleGroupDao()
        {
            return new sql.PermitSfRuleGroupDaoSql();
        }
    }
}
