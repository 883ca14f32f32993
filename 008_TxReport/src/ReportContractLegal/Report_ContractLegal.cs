/*
 * Builds the contract legal text report for one setup record: the constructor sets the layout,
 * dataset and file name, then CustomizeReport replaces that dataset with one loaded by the stored
 * ID.
 */
using TxReport.ReportBase;

namespace TxReport.ReportContractLegal
{
    public class Report_ContractLegal : ReportBase.TxReport
    {
        private int _ContractLegalID;

        public Report_ContractLegal(int ContractLegalID) {
            _ContractLegalID = ContractLegalID;
            CrystalReport = new CrystalReport_ContractLegal();
            ReportDataSet = new Dataset_ContractLegal();
            ReportFileName = "CrystalReport_ContractLegal.rpt";
        }

        public override bool CustomizeReport() {
            const string Query = " Select CONTLEGALSETUP_TEXT  as CONTLEGAL_TEXT from CONTLEGALSETUP where CONTLEGALSETUP_ID=";
            // The int ID is appended to the query text, and the returned table is named CONTLEGAL.
            ReportDataSet = dbCompany.GetDataSet(Query + _ContractLegalID.ToString(), "CONTLEGAL");
            return true;
        }
    }
}
