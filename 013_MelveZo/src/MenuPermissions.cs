namespace MelveZo
{
    /// <summary>
    /// Security ids (PGMACC_MENUID) that are checked by name with CommonUtility.HasMenuPermissions.
    /// </summary>
    public static class MenuPermissions
    {
        /// <summary>
        /// May change fields that the service type's field security locks.
        /// </summary>
        public const int Customers_FieldSecurityAccess = 50912;
    }
}
