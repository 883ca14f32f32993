/*
 * Builds the price-increase report in one of two layouts. The first constructor sets up a
 * landscape report with activity-material, exception, history and guarantee settings. The second
 * sets up a portrait layout that takes increase and exception counts instead. CustomizeReport
 * reads bWeighIT to pick the parameter set, then copies both source tables into a DataSet that
 * replaces ReportDataSet.
 */
using System;
using System.Data;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportPriceIncrease
{
    public class Report_PriceIncrease : TxReport.ReportBase.TxReport
    {
        DataView _dv;
        DataView _dvPI04;
        /// <summary>
        /// Filled with copies of both source tables by CustomizeReport, then assigned as
        /// ReportDataSet.
        /// </summary>
        DataSet ds = new DataSet ();
        string _strModelName;
        string _ActivityMat;
        bool _bExceptions;
        bool _bOnlyHistory;
        DateTime _dtEffective;
        DateTime _dtBefore;
        DateTime _dtGuarantee;
        bool bWeighIT;
        int iI;
        int iEx;

        public Report_PriceIncrease( DataView dv, DataView dvPI04, string strModelName, string strActMat, bool Exceptions, bool bOnlyHistory, DateTime dtEffective, DateTime dtBefore, DateTime dtGuarantee )
        {
            // False marks the landscape layout, so CustomizeReport sends the activity, exception,
            // history, guarantee and UserModified parameters.
            bWeighIT = false;
            CrystalReport = new CrystalReport_PriceIncrease();
            // Only a placeholder until CustomizeReport replaces it with ds.
            ReportDataSet = new Dataset_PriceIncrease();
            ReportFileName = "CrystalReport_PriceIncrease.rpt";
            bDefaultReport = CustReport.bdefault_ReportPriceIncrease;
            TopMargin = 500;
            BottomMargin = 0;
            ReportOrientation = TxReportOrientation.Landscape;
            _dv = dv;
            _dvPI04 = dvPI04;
            _strModelName = strModelName;
            _ActivityMat = strActMat;
            _bExceptions = Exceptions;
            _bOnlyHistory = bOnlyHistory;
            _dtEffective = dtEffective;
            _dtBefore = dtBefore;
            _dtGuarantee = dtGuarantee;
        }
        public Report_PriceIncrease( DataView dv, DataView dvPI04, string strModelName, DateTime dtEffective, DateTime dtBefore, int iIncrease, int iExceptions )
        {
            // True makes CustomizeReport send only the two counts; _ActivityMat, _bExceptions,
            // _bOnlyHistory and _dtGuarantee keep their default values with this constructor.
            bWeighIT = true;
            CrystalReport = new CrystalReport_PriceIncreaseW();
            ReportDataSet = new Dataset_PriceIncrease();
            ReportFileName = "CrystalReport_PriceIncreasew.rpt";
            bDefaultReport = CustReport.bdefault_ReportPriceIncrease;
            TopMargin = 500;
            BottomMargin = 0;
            ReportOrientation = TxReportOrientation.Portrait;
            _dv = dv;
            _dvPI04 = dvPI04;
            _strModelName = strModelName;
            _dtEffective = dtEffective;
            _dtBefore = dtBefore;
            iI = iIncrease;
            iEx = iExceptions;
        }

        public override bool CustomizeReport()
        {
            SetDiscreteParameterValue ( "CompanyName", new TxCompany ( true ).Name.Trim () );
            SetDiscreteParameterValue ( "LoginUser", MelveZo.User.strUserId );
            SetDiscreteParameterValue ( "ModelName", _strModelName );
            SetDiscreteParameterValue ( "EffectiveDate" , _dtEffective );
            SetDiscreteParameterValue ( "DateBefore", _dtBefore );
            if ( !bWeighIT )
            {
                SetDiscreteParameterValue ( "ActivityMaterial" , _ActivityMat );
                SetDiscreteParameterValue ( "ShowExceptions", _bExceptions );
                SetDiscreteParameterValue ( "OnlyHistory" , _bOnlyHistory );
                SetDiscreteParameterValue ( "GuaranteeDate" , _dtGuarantee );

                // Becomes true at the first row whose rates are both non-null and differ, for
                // example NewRate 1.25 against OrigNewRate 1.20. A row with a null in either
                // column is skipped, and an empty view leaves it false. Both columns must hold
                // decimals for the casts to succeed.
                bool bUserModified = false;
                foreach ( DataRowView dr in _dv)
                { 
                    if ( dr["NewRate"] != DBNull.Value && dr["OrigNewRate"] != DBNull.Value && (decimal) dr["NewRate"] != (decimal) dr["OrigNewRate"] )
                    {
                        bUserModified = true;
                        break;
                    }
                }
                SetDiscreteParameterValue ( "UserModified", bUserModified );
            }
            else
            {
                SetDiscreteParameterValue ( "Increases", iI, "parameters" );
                SetDiscreteParameterValue ( "Exceptions", iEx, "parameters" );
            }
            // Copies the view's underlying table, so every row goes in regardless of the view's
            // filter or sort. The two tables need distinct names, or Tables.Add throws.
            ds.Tables.Add ( _dv.Table.Copy () );
            ds.Tables.Add ( _dvPI04.Table.Copy () );
            ReportDataSet = ds;
            return true;
        }
    }
}
