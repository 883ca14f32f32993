/*
 * Sets up the announcements report: the constructor picks its Crystal report, typed dataset and
 * file name and keeps the caller's data, which CustomizeReport swaps in after setting the company
 * and user parameters.
 */
using System.Data;
using TxObjects;

namespace TxReport.ReportAnnouncements
{
  public class Report_Announcements : ReportBase.TxReport
  {
    private DataSet _ds;

    public Report_Announcements(DataSet ds)
    {
      CrystalReport = new CrystalReport_Announcements();
      ReportDataSet = new DataSet_Announcements();
      ReportFileName = "CrystalReport_Announcements.rpt";
      bDefaultReport = ReportBase.CustReport.bDefault_ReportAnnouncements;
      _ds = ds;
    }

    public override bool CustomizeReport()
    {
      // User id, today's short date and current short time, joined by single spaces.
      string userString = MelveZo.User.strUserId + " " +
                          System.DateTime.Today.ToShortDateString() + " " +
                          System.DateTime.Now.ToShortTimeString();
      SetDiscreteParameterValue("CompanyName", new TxCompany(true).Name);
      SetDiscreteParameterValue("User", userString);
      // Replaces the typed dataset chosen in the constructor with the data passed to it; the
      // method always returns true.
      ReportDataSet = _ds;
      return true;
    }
  }
}
