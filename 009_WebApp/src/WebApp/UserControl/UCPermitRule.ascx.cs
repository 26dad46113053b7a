/*
 * Declares a contract for a control holding a list of permit-rule objects, plus a bind operation.
 */
namespace WebApp.UserControl {
    /// <summary>
    ///UCPermitRule 的控制項。
    ///</summary>
    public interface IUCPermitRule {
        System.Collections.Generic.List<GenUtil.Dto.OO.Vo.PermitRuleDtoVO> Data { get; set; }
        void DataBind();
    }
}
