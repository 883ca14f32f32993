namespace JalreRa.ChangeReasonDialog {
    /// <summary>
    /// ChangeReasonLevel enum
    /// Indicates if the list of available reasons that
    /// the user is to select from should be presented based on what the user is changing ALL, CUSTOMER, SITE, or SERVICE
    /// </summary>
    public enum ChangeReasonLevel {
        /// <summary>
        /// Show all Customer, Site, Service Change Reasons
        /// </summary>
        ALL = 0,
        /// <summary>
        /// Show only Customer Change Reasons. Site and Service reasons are filtered from the list.
        /// </summary>
        CUSTOMER,
        /// <summary>
        /// Show only Site Change Reasons. Customer and Service reasons are filtered from Ths list.
        /// </summary>
        SITE,
        /// <summary>
        /// Show only Service Change Reasons. Customer and Site reasons are filtered from the list.
        /// </summary>
        SERVICE
    }
}
