namespace GenUtil.Dto.OO
{
    /// <summary>A parameter of the permit rules, by name (e.g. ISWEEKEND).</summary>
    public class McsPermitRuleparamDto
    {
        public string ParamName { get; set; }
    }
}
