namespace MelveZo
{
    /// <summary>
    /// Tells the report center which report to open: its id, the node of the report tree (branch
    /// and node index) and the report's name.
    /// </summary>
    public class TxRCParas
    {
        public int ReportID = 0;
        public int BranchNum = 0;
        public int NodeNum = 0;
        public string ReportName = "";

        public TxRCParas()
        {
        }

        public TxRCParas(int branchNum, int nodeNum, string reportName)
        {
            BranchNum = branchNum;
            NodeNum = nodeNum;
            ReportName = reportName;
        }
    }
}
