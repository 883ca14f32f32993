// Rest of the typed DataSet Dataset_CustSatement: the members its generated fragments use but do not declare.
namespace TxReport.ReportCustomerStatement {
    public partial class Dataset_CustSatement {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Dataset_CustSatement() {
            this.DataSetName = "Dataset_CustSatement";
            base.Tables.Add(new vDM01_INVTOTALSDataTable());
        }

        public partial class vDM01_INVTOTALSDataTable {
            public event vDM01_INVTOTALSRowChangeEventHandler vDM01_INVTOTALSRowChanging;
            public event vDM01_INVTOTALSRowChangeEventHandler vDM01_INVTOTALSRowChanged;
            public event vDM01_INVTOTALSRowChangeEventHandler vDM01_INVTOTALSRowDeleting;
            public event vDM01_INVTOTALSRowChangeEventHandler vDM01_INVTOTALSRowDeleted;
            public global::System.Data.DataColumn DM01_IDColumn {
                get {
                    return this.columnDM01_ID;
                }
            }
            public global::System.Data.DataColumn DM01_CUSTColumn {
                get {
                    return this.columnDM01_CUST;
                }
            }
            public global::System.Data.DataColumn DM01_SITEColumn {
                get {
                    return this.columnDM01_SITE;
                }
            }
            public global::System.Data.DataColumn DM01_INVCColumn {
                get {
                    return this.columnDM01_INVC;
                }
            }
            public global::System.Data.DataColumn DM01_DATEColumn {
                get {
                    return this.columnDM01_DATE;
                }
            }
            public global::System.Data.DataColumn INVTOTALColumn {
                get {
                    return this.columnINVTOTAL;
                }
            }
            public global::System.Data.DataColumn bal0030Column {
                get {
                    return this.columnbal0030;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public vDM01_INVTOTALSDataTable() {
                this.TableName = "vDM01_INVTOTALS";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
        }

        public delegate void vDM01_INVTOTALSRowChangeEventHandler(object sender, vDM01_INVTOTALSRowChangeEvent e);

        public class vDM01_INVTOTALSRowChangeEvent : global::System.EventArgs {
            public vDM01_INVTOTALSRowChangeEvent(vDM01_INVTOTALSRow row, global::System.Data.DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }
            public vDM01_INVTOTALSRow Row { get; private set; }
            public global::System.Data.DataRowAction Action { get; private set; }
        }
    }
}
