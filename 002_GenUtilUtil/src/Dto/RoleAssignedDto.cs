namespace GenUtil.Dto
{
    /// <summary>
    /// A user role allowed to issue a permit type (definition property 413).
    /// </summary>
    public class RoleAssignedDto
    {
        public string RoleName { get; set; }
    }
}
