/*
 * Builds the container history print report from the choices on its ucContainerHistory parent.
 * Radio buttons become a detail level and a Range or Specific mode. These are passed to a new
 * Report_ContainerHistory together with the dates, container type, size unit, selection text,
 * range bounds, specific list and full-history flag.
 */
namespace JalreRa.ReportCenter.ContainerHistory
{
    using TxReport.ReportContainerHistory;
    using JalreRa.ReportCenter.Common;
    using JalreRa;
    using System.Windows.Forms;
    using MelveZo;

    public class RC_ContainerHistory : ReportBase
    {
        public ucContainerHistory ucParent;

        public RC_ContainerHistory(ucContainerHistory Parent)
        {
            ucParent = Parent;
        }

        public override bool BuildPrintReport()
        {
            int iDetailLevel = 0;
			string strAgreementType = "";

            // All maps to 0, Compacted to 1, and any other choice to 2.
            if (ucParent.radAll.Checked == true)
                iDetailLevel = 0;
            else if (ucParent.radCompacted.Checked == true)
                iDetailLevel = 1;
            else
                iDetailLevel = 2;

			if (ucParent.radRange.Checked == true)
				strAgreementType += "Range";
			else
				strAgreementType += "Specific";

            // cmbSizeUOM.SelectedValue is unboxed directly to decimal, so it must hold a boxed
            // decimal or the cast throws; a null cmbContainerType value fails on ToString.
            CurrentReport = new Report_ContainerHistory("", ucParent.dtStartDate.Value, ucParent.dtEndDate.Value, ucParent.cmbContainerType.SelectedValue.ToString(), (decimal)(ucParent.cmbSizeUOM.SelectedValue), iDetailLevel, ucParent.gSelection.Text, strAgreementType, CommonUtility.CheckSingleQuotation(ucParent.txtRangeFrom.Text), CommonUtility.CheckSingleQuotation(ucParent.txtRangeTo.Text), ucParent.specificList, ucParent.chkFullHistory.Checked);

            return true;
        }
    }
}
