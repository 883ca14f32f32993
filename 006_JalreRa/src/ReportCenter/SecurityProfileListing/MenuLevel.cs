namespace JalreRa.ReportCenter.SecurityProfileListing {
    /// <summary>
    /// MenuLevel
    /// Structure to containg the different levels on the hierarchical
    /// menu structure
    /// </summary>
    public struct MenuLevel {
        public int ID;
        public string Name;
        public int Level;
        /// <summary>
        /// Order is stored as a string, so compare it as text, not as a number.
        /// </summary>
        public string Order;
    }
}
