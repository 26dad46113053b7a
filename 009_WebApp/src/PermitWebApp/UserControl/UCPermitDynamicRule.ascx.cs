using System.CodeDom.Compiler;
using System.Linq;
using Microsoft.CSharp;

namespace PermitWebApp.UserControl
{
    /// <summary>
    /// Edits the dynamic code of a permit edit and checks that it compiles as the body of
    /// "bool Verify()".
    /// </summary>
    public partial class UCPermitDynamicRule : System.Web.UI.UserControl
    {
        private const string Template = "namespace Dynamic.Code { public class DynamicCode { public bool Verify() { {0} } } }";

        public string PermitCode { get; set; }
        public int PermitSequence { get; set; }
        public string ExcludeParamCategory { get; set; }

        public PermitDynamicRuleDtoVO Data
        {
            get { return GetPermitDynamicRuleDtoVO(); }
            set { txtDynamicCode.Text = value == null ? "" : value.DynamicCode; }
        }

        public PermitDynamicRuleDtoVO GetPermitDynamicRuleDtoVO()
        {
            return new PermitDynamicRuleDtoVO { DynamicCode = txtDynamicCode.Text.Trim() };
        }

        /// <summary>
        /// True when the code compiles (blank code counts as none); else false with the compiler's
        /// errors in appErrors.
        /// </summary>
        public bool VerifyDE(AppErrors appErrors)
        {
            string code = txtDynamicCode.Text.Trim();
            if (code == "")
            {
                return true;
            }
            using (CSharpCodeProvider provider = new CSharpCodeProvider())
            {
                CompilerResults results = provider.CompileAssemblyFromSource(new CompilerParameters { GenerateInMemory = true },
                    Template.Replace("{0}", code));
                foreach (CompilerError error in results.Errors.Cast<CompilerError>().Where(a => !a.IsWarning))
                {
                    appErrors.addAppError(new AppError(error.ErrorText));
                }
                return !results.Errors.HasErrors;
            }
        }
    }
}
