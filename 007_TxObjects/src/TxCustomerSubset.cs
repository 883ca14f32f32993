/*
 * Keeps one saved set of customer selection criteria and turns it into a SQL query that lists the
 * matching customers or customer sites. Every criterion is stored as text in one array indexed by
 * CSubParams, and the typed properties parse and format that text on every access. SaveParameters
 * writes a CSUB01 header row plus one CSUB02 row per criterion that is set, and the ID constructor
 * reads them back through LoadParameters. GetCustomersList and GetCustomersListSQL call
 * _getCustomersListSQL, which picks a service-based or a customer-based query shape. It then
 * builds that query from the private _Get...Filter methods, each of which returns a join fragment
 * or a string of " and ..." conditions.
 */
using System;
using System.Data;
using System.Linq;
using MelveZo;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.ComponentModel.Design;


namespace TxObjects
{
    /// <summary>
    /// A criteria set is bound to a database row through _nSubsetID once it has been saved or
    /// loaded. Query building reads only strParams, SubsetOwn and the static User settings, so the
    /// same object can build SQL many times without touching storage.
    /// </summary>
    public class TxCustomerSubset
    {
        /// <summary>
        /// Each member's integer value is both its slot in strParams and the CSUB02_PARAM key that
        /// SaveParameters writes and LoadParameters reads. Inserting, removing or reordering
        /// members would make stored rows land in different properties. Appending a member at the
        /// end leaves existing rows aligned.
        /// </summary>
        public enum CSubParams
        {
            UseServiceContractDate,
            ServiceContractDateFrom,
            ServiceContractDateTo,
            UseServiceContractExpiryDate,
            ServiceContractExpiryDate,
            SiteCity,
            SiteZipCode,
            SalesReps,
            ServiceTypes,
            BillingCycles,
            UseStartBillingDate,
            StartBillingDateStart,
            StartBillingDateEnd,
            WeekCodes,
            ContainerSizes,
            FrequencyStart,
            FrequencyEnd,
            Activities,
            ChargeUnits,
            ActivityRateMin,
            ActivityRateMax,
            Materials,
            UnitsOfMeasure,
            MaterialRateMin,
            MaterialRateMax,
            CustomFilter1,
            CustomFilter2,
            CustomFilter3,
            CustomFilter4,
            CustomFilter5,
            CustomFilter6,
            CustomFilter7,
            CustomFilter8,
            CustomFilter9,
            CustomFilter10,
            CustomerType,
            BusinessCode,
            TaxJurisdiction,
            SiteState,
            UseSiteContractDate,
            SiteContractDateFrom,
            SiteContractDateTo,
            UseSiteContractExpiryDate,
            SiteContractExpiryDate,
            UseCustomerContractDate,
            CustomerContractDateFrom,
            CustomerContractDateTo,
            UseCustomerContractExpiryDate,
            CustomerContractExpiryDate,
            Facilities,
            Routes,
            CollectionAgents,
            Brokers,
            UseIntercompany,
            Intercompany,
            UseCashOnDemand,
            CashOnDemand,
            UseCashOnly,
            CashOnly,
            UseContractBound,
            ContractBound,
            UseWContractStartDate,
            WContractStartDateFrom,
            WContractStartDateTo,
            UseWContractEndDate,
            WContractEndDateFrom,
            WContractEndDateTo,
            WContractSalesReps,
            WContractCategories,
            WContractOrigins,
            WContractWasteGens,
            WContractFixedLoadRateFrom,
            WContractFixedLoadRateTo,
            WVehicleTypes,
            WVehicleSizeFrom,
            WVehicleSizeTo,
            WVehicleTareWeightFrom,
            WVehicleTareWeightTo,
            UseWVehicleTareDate,
            WVehicleTareDateFrom,
            WVehicleTareDateTo,
            ClosedCustomers,
            ClosedSites,
            ClosedServices,
            /// <summary>
            /// Each Use... member is paired with the value member after it. The getters and filter
            /// builders read the value member only when its Use flag parses as true.
            /// </summary>
            UsePreauthCC,
            PreauthCC,
            UsePreauthACH,
            PreauthACH,
            UseOnlineAcnt,
            OnlineAcnt,
        }

        #region Variables / public properties
        /// <summary>
        /// SaveParameters writes this into CSUB01 and LoadParameters fills it. Query building never
        /// reads it.
        /// </summary>
        public string SubsetName;
        public string SubsetUser;
        /// <summary>
        /// SaveParameters sets this to the same timestamp it wrote to the header row.
        /// LoadParameters fills it with DateTime.Parse of CSUB01_DATE.
        /// </summary>
        public DateTime SubsetDate;
        /// <summary>
        /// Stored as 1 or 0 in CSUB01_ACTIVE. The query builders never read it.
        /// </summary>
        public bool SubsetIsActive;
        /// <summary>
        /// Taken from User.iHaulIt on every save and from CSUB01_OWN on load. A value of 1 makes
        /// _getCustomersListSQL use the service-based query shape even when the running software
        /// type is not Haul_iT.
        /// </summary>
        public int SubsetOwn;

        /// <summary>
        /// Stays -1 until the subset is saved or loaded. It is read-only, so only the ID
        /// constructor and the insert in SaveParameters can change it.
        /// </summary>
        public int SubsetID
        {
            get
            {
                return _nSubsetID;
            }
        }

        #region Service Contract detail

        /// <summary>
        /// List properties hold comma-separated text exactly as assigned. Each setter calls
        /// ToString on the value, so assigning null throws NullReferenceException. The filter
        /// builders call Length on these lists, so a slot that was never set and was not stored
        /// also throws once SQL is built. Set such lists to an empty string when they are not used.
        /// </summary>
        public string SalesReps
        {
            get { return strParams[(int)CSubParams.SalesReps]; }
            set { strParams[(int)CSubParams.SalesReps] = value.ToString(); }
        }

        public string CustomerTypes
        {
            get { return strParams[(int)CSubParams.CustomerType]; }
            set { strParams[(int)CSubParams.CustomerType] = value.ToString(); }
        }

        public string TaxJurisdictions
        {
            get { return strParams[(int)CSubParams.TaxJurisdiction]; }
            set { strParams[(int)CSubParams.TaxJurisdiction] = value.ToString(); }
        }
        
        /// <summary>
        /// Unlike most flag getters, a missing value reads as false here instead of throwing. False
        /// adds the open-customers date test in _GetCustomerFilter. Stored text that bool.Parse
        /// rejects still throws.
        /// </summary>
        public bool ClosedCustomers
        {
            get
            {
                return (strParams[(int)CSubParams.ClosedCustomers] != null && bool.Parse(strParams[(int)CSubParams.ClosedCustomers]));
            }
            set { strParams[(int)CSubParams.ClosedCustomers] = value.ToString(); }
        }
        #endregion

        #region Site detail

        /// <summary>
        /// A comma list matched with IN by _GetSiteFilter. The entry '- None -' also matches blank
        /// or null cities.
        /// </summary>
        public string SiteCity
        {
            get { return strParams[(int)CSubParams.SiteCity]; }
            set { strParams[(int)CSubParams.SiteCity] = value.ToString(); }
        }

        /// <summary>
        /// Compared as one value with =, not split into a list.
        /// </summary>
        public string SiteZipCode
        {
            get { return strParams[(int)CSubParams.SiteZipCode]; }
            set { strParams[(int)CSubParams.SiteZipCode] = value.ToString(); }
        }

        public string SiteState
        {
            get { return strParams[(int)CSubParams.SiteState]; }
            set { strParams[(int)CSubParams.SiteState] = value.ToString(); }
        }

        public string BusinessCode
        {
            get { return strParams[(int)CSubParams.BusinessCode]; }
            set { strParams[(int)CSubParams.BusinessCode] = value.ToString(); }
        }

        /// <summary>
        /// Null reads as false, which makes _GetSiteFilter add the CM04_EDTE test.
        /// </summary>
        public bool ClosedSites
        {
            get
            {
                return (strParams[(int)CSubParams.ClosedSites] != null && bool.Parse(strParams[(int)CSubParams.ClosedSites]));
            }
            set { strParams[(int)CSubParams.ClosedSites] = value.ToString(); }
        }
        #endregion

        #region Service detail

        public string ServiceTypes
        {
            get { return strParams[(int)CSubParams.ServiceTypes]; }
            set { strParams[(int)CSubParams.ServiceTypes] = value.ToString(); }
        }

        public string BillingCycles
        {
            get { return strParams[(int)CSubParams.BillingCycles]; }
            set { strParams[(int)CSubParams.BillingCycles] = value.ToString(); }
        }

        /// <summary>
        /// bool.Parse throws ArgumentNullException on an unset slot, so this flag must be stored or
        /// assigned before _GetServiceFilter runs.
        /// </summary>
        public bool UseStartBillingDate
        {
            get { return bool.Parse(strParams[(int)CSubParams.UseStartBillingDate]); }
            set { strParams[(int)CSubParams.UseStartBillingDate] = value.ToString(); }
        }

        /// <summary>
        /// The setter stores ToShortDateString text and the getter uses DateTime.Parse, both in the
        /// current culture. The time of day is dropped, so 5 March 14:30 reads back as 5 March at
        /// midnight.
        /// </summary>
        public DateTime StartBillingDateStart
        {
            get { return DateTime.Parse(strParams[(int)CSubParams.StartBillingDateStart]); }
            set { strParams[(int)CSubParams.StartBillingDateStart] = value.ToShortDateString(); }
        }

        public DateTime StartBillingDateEnd
        {
            get { return DateTime.Parse(strParams[(int)CSubParams.StartBillingDateEnd]); }
            set { strParams[(int)CSubParams.StartBillingDateEnd] = value.ToShortDateString(); }
        }

        /// <summary>
        /// Null reads as false, which adds the CM05_EDTE test in _GetServiceFilter.
        /// </summary>
        public bool ClosedServices
        {
            get
            {
                return (strParams[(int)CSubParams.ClosedServices] != null && bool.Parse(strParams[(int)CSubParams.ClosedServices]));
            }
            set { strParams[(int)CSubParams.ClosedServices] = value.ToString(); }
        }
        #endregion

        #region Container detail

        public string WeekCodes
        {
            get { return strParams[(int)CSubParams.WeekCodes]; }
            set { strParams[(int)CSubParams.WeekCodes] = value.ToString(); }
        }

        /// <summary>
        /// Each comma entry is a size, optionally followed by a space and a unit, such as "20 YD".
        /// _GetServiceFilter parses each entry.
        /// </summary>
        public string ContainerSizes
        {
            get { return strParams[(int)CSubParams.ContainerSizes]; }
            set { strParams[(int)CSubParams.ContainerSizes] = value.ToString(); }
        }

        /// <summary>
        /// Parsed with int.Parse on every read. _GetRoutingFilter reads both bounds whenever the
        /// service-based query is built, so these slots must hold whole numbers even when no route
        /// test is wanted.
        /// </summary>
        public int FrequencyStart
        {
            get { return int.Parse(strParams[(int)CSubParams.FrequencyStart]); }
            set { strParams[(int)CSubParams.FrequencyStart] = value.ToString(); }
        }

        public int FrequencyEnd
        {
            get { return int.Parse(strParams[(int)CSubParams.FrequencyEnd]); }
            set { strParams[(int)CSubParams.FrequencyEnd] = value.ToString(); }
        }

        /// <summary>
        /// Used only by _GetActivityFilter. Any non-empty value brings in the CM19 join.
        /// </summary>
        public string Activities
        {
            get { return strParams[(int)CSubParams.Activities]; }
            set { strParams[(int)CSubParams.Activities] = value.ToString(); }
        }

        public string ChargeUnits
        {
            get { return strParams[(int)CSubParams.ChargeUnits]; }
            set { strParams[(int)CSubParams.ChargeUnits] = value.ToString(); }
        }

        /// <summary>
        /// The text round trip uses the current culture in both directions. When both the minimum
        /// and maximum are 0, _GetActivityFilter adds no rate test.
        /// </summary>
        public decimal ActivityRateMin
        {
            get { return decimal.Parse(strParams[(int)CSubParams.ActivityRateMin]); }
            set { strParams[(int)CSubParams.ActivityRateMin] = value.ToString(); }
        }

        public decimal ActivityRateMax
        {
            get { return decimal.Parse(strParams[(int)CSubParams.ActivityRateMax]); }
            set { strParams[(int)CSubParams.ActivityRateMax] = value.ToString(); }
        }

        public string Materials
        {
            get { return strParams[(int)CSubParams.Materials]; }
            set { strParams[(int)CSubParams.Materials] = value.ToString(); }
        }

        public string UnitsOfMeasure
        {
            get { return strParams[(int)CSubParams.UnitsOfMeasure]; }
            set { strParams[(int)CSubParams.UnitsOfMeasure] = value.ToString(); }
        }
        /// <summary>
        /// LoadParameters stores an empty string here when nothing is stored, so this list reads as
        /// empty rather than null for subsets saved without it.
        /// </summary>
        public string Facilities
        {
            get { return strParams[(int)CSubParams.Facilities]; }
            set { strParams[(int)CSubParams.Facilities] = value.ToString(); }
        }
        /// <summary>
        /// When both bounds are 0, _GetMaterialFilter adds no cm09_rate test.
        /// </summary>
        public decimal MaterialRateMin
        {
            get { return decimal.Parse(strParams[(int)CSubParams.MaterialRateMin]); }
            set { strParams[(int)CSubParams.MaterialRateMin] = value.ToString(); }
        }

        public decimal MaterialRateMax
        {
            get { return decimal.Parse(strParams[(int)CSubParams.MaterialRateMax]); }
            set { strParams[(int)CSubParams.MaterialRateMax] = value.ToString(); }
        }

        #endregion

        #region Contract dates


        /// <summary>
        /// These map to the ServiceContract... enum members and drive the cm05_adte and cm05_xdte
        /// tests in _GetServiceFilter.
        /// </summary>
        public bool UseContractDate
        {
            get { return bool.Parse(strParams[(int)CSubParams.UseServiceContractDate]); }
            set { strParams[(int)CSubParams.UseServiceContractDate] = value.ToString(); }
        }
        public DateTime ContractDateFrom
        {
            get { return DateTime.Parse(strParams[(int)CSubParams.ServiceContractDateFrom]); }
            set { strParams[(int)CSubParams.ServiceContractDateFrom] = value.ToShortDateString(); }
        }

        public DateTime ContractDateTo
        {
            get { return DateTime.Parse(strParams[(int)CSubParams.ServiceContractDateTo]); }
            set { strParams[(int)CSubParams.ServiceContractDateTo] = value.ToShortDateString(); }
        }

        public bool UseContractExpiryDate
        {
            get { return bool.Parse(strParams[(int)CSubParams.UseServiceContractExpiryDate]); }
            set { strParams[(int)CSubParams.UseServiceContractExpiryDate] = value.ToString(); }
        }

        public DateTime ContractExpiryDate
        {
            get { return DateTime.Parse(strParams[(int)CSubParams.ServiceContractExpiryDate]); }
            set { strParams[(int)CSubParams.ServiceContractExpiryDate] = value.ToShortDateString(); }
        }

        /// <summary>
        /// If a loaded subset has no value here, LoadParameters sets this flag and the other site
        /// and customer contract flags to false. It also fills their dates from
        /// ServiceContractDateFrom, so these getters can parse.
        /// </summary>
        public bool UseSiteContractDate
        {
            get { return bool.Parse(strParams[(int)CSubParams.UseSiteContractDate]); }
            set { strParams[(int)CSubParams.UseSiteContractDate] = value.ToString(); }
        }
        public DateTime SiteContractDateFrom
        {
            get { return DateTime.Parse(strParams[(int)CSubParams.SiteContractDateFrom]); }
            set { strParams[(int)CSubParams.SiteContractDateFrom] = value.ToShortDateString(); }
        }

        public DateTime SiteContractDateTo
        {
            get { return DateTime.Parse(strParams[(int)CSubParams.SiteContractDateTo]); }
            set { strParams[(int)CSubParams.SiteContractDateTo] = value.ToShortDateString(); }
        }

        public bool UseSiteContractExpiryDate
        {
            get { return bool.Parse(strParams[(int)CSubParams.UseSiteContractExpiryDate]); }
            set { strParams[(int)CSubParams.UseSiteContractExpiryDate] = value.ToString(); }
        }

        public DateTime SiteContractExpiryDate
        {
            get { return DateTime.Parse(strParams[(int)CSubParams.SiteContractExpiryDate]); }
            set { strParams[(int)CSubParams.SiteContractExpiryDate] = value.ToShortDateString(); }
        }

        /// <summary>
        /// The customer contract dates are tested in _GetCustomerFilter only when the software type
        /// is Haul_iT.
        /// </summary>
        public bool UseCustomerContractDate
        {
            get { return bool.Parse(strParams[(int)CSubParams.UseCustomerContractDate]); }
            set { strParams[(int)CSubParams.UseCustomerContractDate] = value.ToString(); }
        }
        public DateTime CustomerContractDateFrom
        {
            get { return DateTime.Parse(strParams[(int)CSubParams.CustomerContractDateFrom]); }
            set { strParams[(int)CSubParams.CustomerContractDateFrom] = value.ToShortDateString(); }
        }

        public DateTime CustomerContractDateTo
        {
            get { return DateTime.Parse(strParams[(int)CSubParams.CustomerContractDateTo]); }
            set { strParams[(int)CSubParams.CustomerContractDateTo] = value.ToShortDateString(); }
        }

        public bool UseCustomerContractExpiryDate
        {
            get { return bool.Parse(strParams[(int)CSubParams.UseCustomerContractExpiryDate]); }
            set { strParams[(int)CSubParams.UseCustomerContractExpiryDate] = value.ToString(); }
        }

        public DateTime CustomerContractExpiryDate
        {
            get { return DateTime.Parse(strParams[(int)CSubParams.CustomerContractExpiryDate]); }
            set { strParams[(int)CSubParams.CustomerContractExpiryDate] = value.ToShortDateString(); }
        }
        #endregion
        /// <summary>
        /// Read only by _GetRoutingFilter. A non-empty value adds the RM02 join to the
        /// service-based query.
        /// </summary>
        public string Routes
        {
            get { return strParams[(int)CSubParams.Routes]; }
            set { strParams[(int)CSubParams.Routes] = value.ToString(); }
        }
        #region Custom Customer and Site fields

        /// <summary>
        /// Each custom filter is a coded string that _GetCustomFilterText reads: two digits for the
        /// field number, an include flag, an operator character, then the value text. Each of the
        /// ten slots is offered to the CM03, CM04 and CM05 filters, and only the table whose range
        /// holds the field number uses it.
        /// </summary>
        public string CustomFilter1
        {
            get { return strParams[(int)CSubParams.CustomFilter1]; }
            set { strParams[(int)CSubParams.CustomFilter1] = value.ToString(); }
        }
        public string CustomFilter2
        {
            get { return strParams[(int)CSubParams.CustomFilter2]; }
            set { strParams[(int)CSubParams.CustomFilter2] = value.ToString(); }
        }
        public string CustomFilter3
        {
            get { return strParams[(int)CSubParams.CustomFilter3]; }
            set { strParams[(int)CSubParams.CustomFilter3] = value.ToString(); }
        }
        public string CustomFilter4
        {
            get { return strParams[(int)CSubParams.CustomFilter4]; }
            set { strParams[(int)CSubParams.CustomFilter4] = value.ToString(); }
        }
        public string CustomFilter5
        {
            get { return strParams[(int)CSubParams.CustomFilter5]; }
            set { strParams[(int)CSubParams.CustomFilter5] = value.ToString(); }
        }
        public string CustomFilter6
        {
            get { return strParams[(int)CSubParams.CustomFilter6]; }
            set { strParams[(int)CSubParams.CustomFilter6] = value.ToString(); }
        }
        public string CustomFilter7
        {
            get { return strParams[(int)CSubParams.CustomFilter7]; }
            set { strParams[(int)CSubParams.CustomFilter7] = value.ToString(); }
        }
        public string CustomFilter8
        {
            get { return strParams[(int)CSubParams.CustomFilter8]; }
            set { strParams[(int)CSubParams.CustomFilter8] = value.ToString(); }
        }
        public string CustomFilter9
        {
            get { return strParams[(int)CSubParams.CustomFilter9]; }
            set { strParams[(int)CSubParams.CustomFilter9] = value.ToString(); }
        }
        public string CustomFilter10
        {
            get { return strParams[(int)CSubParams.CustomFilter10]; }
            set { strParams[(int)CSubParams.CustomFilter10] = value.ToString(); }
        }
        #endregion

        #region Customer preferences
        /// <summary>
        /// A '-999' entry in this list makes _GetCustomerFilter also accept a null CM03_COLLAGNT.
        /// </summary>
        public string CollectionAgents
        {
            get { return strParams[(int)CSubParams.CollectionAgents]; }
            set { strParams[(int)CSubParams.CollectionAgents] = value.ToString(); }
        }
        public string Brokers
        {
            get { return strParams[(int)CSubParams.Brokers]; }
            set { strParams[(int)CSubParams.Brokers] = value.ToString(); }
        }

        /// <summary>
        /// Read only when the software type is Haul_iT. It then adds an equality test on CM03_COD
        /// using CashOnDemand.
        /// </summary>
        public bool UseCashOnDemand
        {
            get { return bool.Parse(strParams[(int)CSubParams.UseCashOnDemand]); }
            set { strParams[(int)CSubParams.UseCashOnDemand] = value.ToString(); }
        }

        public int CashOnDemand
        {
            get { return int.Parse(strParams[(int)CSubParams.CashOnDemand]); }
            set { strParams[(int)CSubParams.CashOnDemand] = value.ToString(); }
        }

        /// <summary>
        /// Read only by _GetCustomerWFilter in the customer-based query shape. Together with
        /// UseCashOnly, it decides whether CP01 is joined.
        /// </summary>
        public bool UseIntercompany
        {
            get { return bool.Parse(strParams[(int)CSubParams.UseIntercompany]); }
            set { strParams[(int)CSubParams.UseIntercompany] = value.ToString(); }
        }

        public int Intercompany
        {
            get { return int.Parse(strParams[(int)CSubParams.Intercompany]); }
            set { strParams[(int)CSubParams.Intercompany] = value.ToString(); }
        }

        public bool UseCashOnly
        {
            get { return bool.Parse(strParams[(int)CSubParams.UseCashOnly]); }
            set { strParams[(int)CSubParams.UseCashOnly] = value.ToString(); }
        }

        public int CashOnly
        {
            get { return int.Parse(strParams[(int)CSubParams.CashOnly]); }
            set { strParams[(int)CSubParams.CashOnly] = value.ToString(); }
        }

        /// <summary>
        /// The try/catch makes a missing or unparseable value read as false. Subsets stored without
        /// the preauth and online members therefore build queries without error.
        /// </summary>
        public bool UsePreauthCC
        {
            get { try { return bool.Parse(strParams[(int)CSubParams.UsePreauthCC]); } catch { return false; } }
            set { strParams[(int)CSubParams.UsePreauthCC] = value.ToString(); }
        }

        /// <summary>
        /// A value of 1 makes _GetPreauthFilter require an active CC02 row. Any other number
        /// requires that no such row exists.
        /// </summary>
        public int PreauthCC
        {
            get { return int.Parse(strParams[(int)CSubParams.PreauthCC]); }
            set { strParams[(int)CSubParams.PreauthCC] = value.ToString(); }
        }
        public bool UsePreauthACH
        {
            get { try { return bool.Parse(strParams[(int)CSubParams.UsePreauthACH]); } catch { return false; } }
            set { strParams[(int)CSubParams.UsePreauthACH] = value.ToString(); }
        }

        public int PreauthACH
        {
            get { return int.Parse(strParams[(int)CSubParams.PreauthACH]); }
            set { strParams[(int)CSubParams.PreauthACH] = value.ToString(); }
        }

        /// <summary>
        /// Also falls back to false on a missing value, so _GetOnlineFilter then adds nothing.
        /// </summary>
        public bool UseOnlineAccnt
        {
            get { try { return bool.Parse(strParams[(int)CSubParams.UseOnlineAcnt]); } catch { return false; } }
            set { strParams[(int)CSubParams.UseOnlineAcnt] = value.ToString(); }
        }

        /// <summary>
        /// A value of 1 requires active online access; any other number requires none.
        /// </summary>
        public int OnlineAccnt
        {
            get { return int.Parse(strParams[(int)CSubParams.OnlineAcnt]); }
            set { strParams[(int)CSubParams.OnlineAcnt] = value.ToString(); }
        }



        #endregion

        #region WContract detail

        /// <summary>
        /// The WContract and WVehicle values are used only in the customer-based query shape,
        /// through _GetWContractFilter and _GetWVehicleFilter.
        /// </summary>
        public bool UseContractBound
        {
            get { return bool.Parse(strParams[(int)CSubParams.UseContractBound]); }
            set { strParams[(int)CSubParams.UseContractBound] = value.ToString(); }
        }

        /// <summary>
        /// Written as an integer into the LF10H_INBOUND equality test.
        /// </summary>
        public int ContractBound
        {
            get { return int.Parse(strParams[(int)CSubParams.ContractBound]); }
            set { strParams[(int)CSubParams.ContractBound] = value.ToString(); }
        }

        public bool UseWContractStartDate
        {
            get { return bool.Parse(strParams[(int)CSubParams.UseWContractStartDate]); }
            set { strParams[(int)CSubParams.UseWContractStartDate] = value.ToString(); }
        }

        public DateTime WContractStartDateFrom
        {
            get { return DateTime.Parse(strParams[(int)CSubParams.WContractStartDateFrom]); }
            set { strParams[(int)CSubParams.WContractStartDateFrom] = value.ToShortDateString(); }
        }

        public DateTime WContractStartDateTo
        {
            get { return DateTime.Parse(strParams[(int)CSubParams.WContractStartDateTo]); }
            set { strParams[(int)CSubParams.WContractStartDateTo] = value.ToShortDateString(); }
        }

        public bool UseWContractEndDate
        {
            get { return bool.Parse(strParams[(int)CSubParams.UseWContractEndDate]); }
            set { strParams[(int)CSubParams.UseWContractEndDate] = value.ToString(); }
        }

        public DateTime WContractEndDateFrom
        {
            get { return DateTime.Parse(strParams[(int)CSubParams.WContractEndDateFrom]); }
            set { strParams[(int)CSubParams.WContractEndDateFrom] = value.ToShortDateString(); }
        }

        public DateTime WContractEndDateTo
        {
            get { return DateTime.Parse(strParams[(int)CSubParams.WContractEndDateTo]); }
            set { strParams[(int)CSubParams.WContractEndDateTo] = value.ToShortDateString(); }
        }

        public string WContractSalesReps
        {
            get { return strParams[(int)CSubParams.WContractSalesReps]; }
            set { strParams[(int)CSubParams.WContractSalesReps] = value.ToString(); }
        }

        public string WContractCategories
        {
            get { return strParams[(int)CSubParams.WContractCategories]; }
            set { strParams[(int)CSubParams.WContractCategories] = value.ToString(); }
        }

        public string WContractOrigins
        {
            get { return strParams[(int)CSubParams.WContractOrigins]; }
            set { strParams[(int)CSubParams.WContractOrigins] = value.ToString(); }
        }

        public string WContractWasteGens
        {
            get { return strParams[(int)CSubParams.WContractWasteGens]; }
            set { strParams[(int)CSubParams.WContractWasteGens] = value.ToString(); }
        }

        /// <summary>
        /// When both bounds are 0, no LF10H_LRATE test is added. Otherwise the bounds go into
        /// BETWEEN as decimal text.
        /// </summary>
        public decimal WContractFixedLoadRateFrom
        {
            get { return decimal.Parse(strParams[(int)CSubParams.WContractFixedLoadRateFrom]); }
            set { strParams[(int)CSubParams.WContractFixedLoadRateFrom] = value.ToString(); }
        }
        
        public decimal WContractFixedLoadRateTo
        {
            get { return decimal.Parse(strParams[(int)CSubParams.WContractFixedLoadRateTo]); }
            set { strParams[(int)CSubParams.WContractFixedLoadRateTo] = value.ToString(); }
        }
        #endregion

        #region WVehicle detail

        public string WVehicleTypes
        {
            get { return strParams[(int)CSubParams.WVehicleTypes]; }
            set { strParams[(int)CSubParams.WVehicleTypes] = value.ToString(); }
        }

        /// <summary>
        /// When both bounds are 0, no TR01LF_SIZE test is added. The tare weight bounds below
        /// follow the same rule.
        /// </summary>
        public decimal WVehicleSizeFrom
        {
            get { return decimal.Parse(strParams[(int)CSubParams.WVehicleSizeFrom]); }
            set { strParams[(int)CSubParams.WVehicleSizeFrom] = value.ToString(); }
        }

        public decimal WVehicleSizeTo
        {
            get { return decimal.Parse(strParams[(int)CSubParams.WVehicleSizeTo]); }
            set { strParams[(int)CSubParams.WVehicleSizeTo] = value.ToString(); }
        }

        public decimal WVehicleTareWeightFrom
        {
            get { return decimal.Parse(strParams[(int)CSubParams.WVehicleTareWeightFrom]); }
            set { strParams[(int)CSubParams.WVehicleTareWeightFrom] = value.ToString(); }
        }
        
        public decimal WVehicleTareWeightTo
        {
            get { return decimal.Parse(strParams[(int)CSubParams.WVehicleTareWeightTo]); }
            set { strParams[(int)CSubParams.WVehicleTareWeightTo] = value.ToString(); }
        }

        /// <summary>
        /// When this is true, the TR01LF_TDTE BETWEEN test uses the two tare dates below, both
        /// inclusive.
        /// </summary>
        public bool UseWVehicleTareDate
        {
            get { return bool.Parse(strParams[(int)CSubParams.UseWVehicleTareDate]); }
            set { strParams[(int)CSubParams.UseWVehicleTareDate] = value.ToString(); }
        }

        public DateTime WVehicleTareDateFrom
        {
            get { return DateTime.Parse(strParams[(int)CSubParams.WVehicleTareDateFrom]); }
            set { strParams[(int)CSubParams.WVehicleTareDateFrom] = value.ToShortDateString(); }
        }

        public DateTime WVehicleTareDateTo
        {
            get { return DateTime.Parse(strParams[(int)CSubParams.WVehicleTareDateTo]); }
            set { strParams[(int)CSubParams.WVehicleTareDateTo] = value.ToShortDateString(); }
        }
        #endregion


        #endregion

        /// <summary>
        /// Built from the static User connection settings when the object is created, so each
        /// instance has its own Database object for the company database. Every query and save in
        /// this class goes through it.
        /// </summary>
        private Database _m_dbComp = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);
        /// <summary>
        /// Holds one slot per CSubParams member and is sized from the enum, so the two stay in
        /// step. Null means the criterion was never set and not stored. SaveParameters skips null
        /// slots.
        /// </summary>
        private string[] strParams = new string[Enum.GetNames(typeof(CSubParams)).Length];

        /// <summary>
        /// -1 marks an unsaved subset. SaveParameters inserts when it sees -1 and updates
        /// otherwise, and LoadParameters refuses any negative ID.
        /// </summary>
        private int _nSubsetID = -1;

        /// <summary>
        /// New Customer Subset
        /// </summary>
        public TxCustomerSubset()
        {

        }

        /// <summary>
        /// Constructor for existing Subset
        /// </summary>
        /// <param name="SubsetID">Subset ID</param>
        public TxCustomerSubset(int SubsetID)
        {
            // The ID must be set before LoadParameters runs, because it queries by it. If no
            // CSUB01 row exists, the object keeps the ID but every criterion stays null.
            _nSubsetID = SubsetID;
            LoadParameters();
        }


        /// <summary>
        /// Save new Subset
        /// </summary>
        /// <returns>True if no exception thrown</returns>
        public bool SaveParameters()
        {
            // The name passes through CheckSingleQuotation before it is placed inside the quoted
            // SQL literal in both the insert and the update.
            string strName = MelveZo.CommonUtility.CheckSingleQuotation(SubsetName);
            // One timestamp serves both the stored row and SubsetDate, so they match.
            // dt.ToString() uses the current culture, and LoadParameters parses it back with
            // DateTime.Parse in the current culture.
            DateTime dt = DateTime.Now;

            // For a new subset, the header row is inserted. _nSubsetID is passed by ref so the
            // call can store the new row's ID, which the CSUB02 inserts below then use as their
            // link.
            if (_nSubsetID == -1)
            {
                _m_dbComp.ExcuteSqlNonQuery("INSERT INTO CSUB01(CSUB01_NAME, CSUB01_USER, CSUB01_DATE, CSUB01_OWN, CSUB01_ACTIVE) VALUES('"
                                            + strName + "', '"
                                            + User.strUserId + "', '"
                                            + dt.ToString() + "', "
                                            + User.iHaulIt.ToString() + ", "
                                            + (SubsetIsActive ? "1" : "0") + ")",
                                            ref _nSubsetID);
            }
            else
            {
                // For an existing subset, all detail rows are deleted first and rewritten below. A
                // criterion that is now null therefore drops out of storage instead of keeping its
                // old value. The update leaves CSUB01_OWN unchanged.
                _m_dbComp.ExcuteSqlNonQuery("DELETE FROM CSUB02 WHERE CSUB02_LINK = " + _nSubsetID.ToString());
                _m_dbComp.ExcuteSqlNonQuery("UPDATE CSUB01 SET CSUB01_NAME='" + strName
                                                            + "', CSUB01_USER = '" + User.strUserId
                                                            + "', CSUB01_DATE = '" + dt.ToString()
                                                            + "', CSUB01_ACTIVE = " + (SubsetIsActive ? "1" : "0")
                                                            + " WHERE CSUB01_ID=" + _nSubsetID.ToString());
            }

            // These in-memory header fields copy what was just written. SubsetOwn takes the
            // current User.iHaulIt even on an update, where the stored owner is not changed.
            SubsetUser = User.strUserId;
            SubsetDate = dt;
            SubsetOwn = User.iHaulIt;

            string strSQL = "";
            // Enum.GetValues yields the members in value order, and the int loop variable turns
            // each one into its slot. Each non-null slot becomes one CSUB02 row holding the subset
            // ID, the parameter number and the value, with single quotes doubled.
            foreach (int i in Enum.GetValues(typeof(CSubParams)))
            {
                if (strParams[i] != null)
                {
                    strSQL += "INSERT INTO CSUB02 VALUES('" + _nSubsetID.ToString() + "', '" + i.ToString() + "', '"
                              + strParams[i].Replace("'", "''")
                              + "')";
                    // Inserts are batched into one command and sent once the text passes 1000
                    // characters. For example, if the buffer holds 980 characters and the next
                    // insert adds 60, the 1040-character batch is sent and the buffer starts empty
                    // again.
                    if (strSQL.Length > 1000)
                    {
                        _m_dbComp.ExcuteSqlNonQuery(strSQL);
                        strSQL = "";
                    }

                }
            }
            // Sends the remainder. Nothing is sent when every slot was null or when the last
            // insert had just triggered a flush.
            if (strSQL.Length > 0)
            {
                _m_dbComp.ExcuteSqlNonQuery(strSQL);
            }

            // There is no path that returns false, so any failure can leave this method only as an
            // exception.
            return true;
        }


        /// <summary>
        /// Load parameters using the SubsetID
        /// </summary>
        /// <returns>True if successful</returns>
        private bool LoadParameters()
        {
            DataView dtvTemp;

            // A negative ID has no stored row. The default constructor never calls this method,
            // and the ID constructor passes the caller's value through unchanged.
            if (_nSubsetID < 0)
            {
                return false;
            }
            dtvTemp = _m_dbComp.GetDataView("SELECT * FROM CSUB01 WHERE CSUB01_ID = " + _nSubsetID.ToString(), "CSUB01");

            // With no header row, every criterion stays null, and the list getters then throw once
            // SQL is built.
            if (dtvTemp.Count < 1)
            {
                return false;
            }
            SubsetName = dtvTemp[0]["CSUB01_NAME"].ToString();
            SubsetUser = dtvTemp[0]["CSUB01_USER"].ToString();
            SubsetDate = DateTime.Parse(dtvTemp[0]["CSUB01_DATE"].ToString());
            // Compares the value's text with TRUE, ignoring case. A boolean value renders as
            // "True" and matches, while any other text, including "1", gives false.
            SubsetIsActive = dtvTemp[0]["CSUB01_ACTIVE"].ToString().ToUpper().Equals("TRUE") ? true : false;
            // Unboxing cast, so the CSUB01_OWN value must be an int. Any other type throws
            // InvalidCastException.
            SubsetOwn = (int)dtvTemp[0]["CSUB01_OWN"];

            // Runs one SELECT per enum member, with the parameter number compared as text, and
            // takes the first returned row. Members with no stored row keep null.
            foreach (int i in Enum.GetValues(typeof(CSubParams)))
            {
                dtvTemp = _m_dbComp.GetDataView("SELECT CSUB02_VALUE FROM CSUB02 WHERE CSUB02_LINK = " + _nSubsetID.ToString() + " AND CSUB02_PARAM = '" + i.ToString() + "'", "CSUB02");
                if (dtvTemp.Count > 0)
                {
                    strParams[i] = dtvTemp[0]["CSUB02_VALUE"].ToString();
                }
            }

            // A null UseSiteContractDate stands in for the whole site and customer contract group.
            // The four flags become "false" so their bool getters parse. The six dates copy
            // ServiceContractDateFrom so their DateTime getters parse while they are unused.
            if (strParams[(int)CSubParams.UseSiteContractDate] == null) // Object added later: backwards compatibility for missing items
            {
                strParams[(int)CSubParams.UseSiteContractDate] = "false";
                strParams[(int)CSubParams.UseSiteContractExpiryDate] = "false";
                strParams[(int)CSubParams.UseCustomerContractDate] = "false";
                strParams[(int)CSubParams.UseCustomerContractExpiryDate] = "false";
                strParams[(int)CSubParams.SiteContractDateFrom] = strParams[(int)CSubParams.ServiceContractDateFrom];
                strParams[(int)CSubParams.CustomerContractDateFrom] = strParams[(int)CSubParams.ServiceContractDateFrom];
                strParams[(int)CSubParams.SiteContractDateTo] = strParams[(int)CSubParams.ServiceContractDateFrom];
                strParams[(int)CSubParams.SiteContractExpiryDate] = strParams[(int)CSubParams.ServiceContractDateFrom];
                strParams[(int)CSubParams.CustomerContractDateTo] = strParams[(int)CSubParams.ServiceContractDateFrom];
                strParams[(int)CSubParams.CustomerContractExpiryDate] = strParams[(int)CSubParams.ServiceContractDateFrom];

            }

            // An empty string lets _GetMaterialFilter read Facilities.Length without a null
            // reference.
            if (strParams[(int)CSubParams.Facilities] == null) // Object added later
            {
                strParams[(int)CSubParams.Facilities] = "";
            }

            return true;


        }

        /// <summary>
        /// Short form: Return customer list using subset criteria with site and service fields linked
        /// </summary>
        /// <param name="bIncludeSites">True to link site and service level fields</param>
        /// <param name="strTableName">Name of Dataset table to use</param>
        /// <returns>Customer/site listing based on subset criteria</returns>
        public DataSet GetCustomersList(bool bIncludeSites, string strTableName)
        {
            // Zero for both numbers means no single customer or site. _GetCustomerFilter and
            // _GetSiteFilter add their equality tests only for values above 0.
            return GetCustomersList(0, 0, bIncludeSites, strTableName);
        }

        /// <summary>
        /// Long form: Return customer list using subset criteria with site and service fields linked
        /// </summary>
        /// <param name="CustomerNumber">Optional limit to specific customer</param>
        /// <param name="SiteNumber">Optiona limit to specific site</param>
        /// <param name="bIncludeSites">True to include site fields</param>
        /// <param name="strTableName">Name of Dataset table to use</param>
        /// <returns>Customer/site listing based on subset criteria</returns>
        public DataSet GetCustomersList(int CustomerNumber, int SiteNumber, bool bIncludeSites, string strTableName)
        {
            string strSQL;
            DataSet dsTemp;

            // The ORDER BY is added only here. The statement returned by _getCustomersListSQL has
            // none.
            strSQL = _getCustomersListSQL(CustomerNumber, SiteNumber, bIncludeSites) + "\r\norder by CM03_CUST";

            dsTemp = _m_dbComp.GetDataSet(strSQL, strTableName);
            return dsTemp;

        }

        /// <summary>
        /// Returns the same statement for the whole subset, with no customer or site limit and no
        /// ORDER BY.
        /// </summary>
        public string GetCustomersListSQL(bool bIncludeSites)
        {
            return _getCustomersListSQL(0, 0, bIncludeSites);
        }


        /// <summary>
        /// Create a SQL string for a customer/site listing based on subset criteria 
        /// </summary>
        /// <param name="CustomerNumber">Optional limit to specific customer</param>
        /// <param name="SiteNumber">Optiona limit to specific site</param>
        /// <param name="bIncludeSites">True to include site fields</param>
        private string _getCustomersListSQL(int CustomerNumber, int SiteNumber, bool bIncludeSites)
        {
            string strSQL;
            string strCustomerFilter = _GetCustomerFilter(CustomerNumber);
            string strResult;
            string strSiteFilter;
            string strPreauthFilter;
            string strServiceFilter;
            string strOnlineFilter;
            string strWhere = "";
            string strPreauthWhere = "";
            string strOnlineWhere = "";

            // DISTINCT is needed because the joins to services, rates, activities and routes
            // produce one row per matching service or rate line. It collapses them to one row per
            // customer, or per customer and site.
            strResult = "select distinct CM03_CUST, ";

            if (bIncludeSites)
            {
                if (User.iHaulIt == (int)User.SoftwareType.Haul_iT)
                {
                    strResult += "CM04_SITE, CM04_NAME";
                }
                else
                {
                    // Keeps the CM04_SITE and CM04_NAME column names for callers, with a null site
                    // and the customer name, when the software type is not Haul_iT.
                    strResult += "null as CM04_SITE, CM03_NAME as CM04_NAME";
                }
            }
            else
            {
                strResult += "CM03_NAME";
            }


            // The service-based shape starts from CM05, so service, site, rate, activity and route
            // tests all apply. The other shape starts from CM03 and uses the CP01, LF10H and
            // TR01LF joins instead. SubsetOwn == 1 selects the service shape regardless of the
            // running software type.
            if (User.iHaulIt == (int)User.SoftwareType.Haul_iT || SubsetOwn == 1)
            {
                strSiteFilter = _GetSiteFilter(bIncludeSites, SiteNumber);
                strServiceFilter = _GetServiceFilter();
                // Both filters are told whether a site filter exists.
                // Both flags only decide whether CM04_SITE can be used in the join.
                strPreauthFilter = _GetPreauthFilter(strSiteFilter.Length > 0, ref strPreauthWhere);
                strOnlineFilter = _GetOnlineFilter(strSiteFilter.Length > 0, ref strOnlineWhere);
                // The service filter is already a complete "where ..." clause or empty, so it
                // seeds strWhere. Each later piece either starts the WHERE or is added with "and".
                strWhere = strServiceFilter;
                string strActivityFilter = _GetActivityFilter();
                string strMaterialFilter = _GetMaterialFilter();
                string strRouteFilter = _GetRoutingFilter();

                // The preauth and online tests are null checks on outer-joined rows. They go into
                // WHERE rather than the ON clause, so the left outer join keeps unmatched rows
                // first and the test then keeps or drops them.
                if (strPreauthWhere.Length > 0)
                {
                    if (strWhere.Length == 0)
                    {
                        strWhere = "\r\nwhere " + strPreauthWhere;
                    }
                    else
                    {
                        strWhere = strWhere + " and " + strPreauthWhere;
                    }
                }
                if (strOnlineWhere.Length > 0)
                {
                    if (strWhere.Length == 0)
                    {
                        strWhere = "\r\nwhere " + strOnlineWhere;
                    }
                    else
                    {
                        strWhere = strWhere + " and " + strOnlineWhere;
                    }
                }

                // The activity, material and route pieces are each wrapped in parentheses, because
                // they can hold several conditions joined by "and" with "or" tests inside.
                if (strActivityFilter.Length > 0)
                {
                    if (strWhere.Length == 0)
                    {
                        strWhere = "\r\nwhere (" + strActivityFilter + ")";
                    }
                    else
                    {
                        strWhere = strWhere + " and (" + strActivityFilter + ")";
                    }
                }
                if (strMaterialFilter.Length > 0)
                {
                    if (strWhere.Length == 0)
                    {
                        strWhere = "\r\nwhere (" + strMaterialFilter + ")";
                    }
                    else
                    {
                        strWhere = strWhere + " and (" + strMaterialFilter + ")";
                    }
                }

                if (strRouteFilter.Length > 0)
                {
                    if (strWhere.Length == 0)
                    {
                        strWhere = "\r\nwhere (" + strRouteFilter + ")";
                    }
                    else
                    {
                        strWhere = strWhere + " and (" + strRouteFilter + ")";
                    }
                }

                strResult += "\r\nfrom CM05\r\n";

                // For each customer, site, service and material, this picks the CM09 row with the
                // latest effective date not after today. It finds the maximum date per group, then
                // joins back to get the whole row. Services with no such row still come through
                // with nulls.
                string strCM09Join = @"
			        left join (select B.* from (select max(CM09_effd) as effd,cm09_cust,cm09_site,cm09_serv,cm09_matl
			            from CM09 
			            where CM09_effd <= GETDATE()
			        group by CM09_cust,CM09_site,CM09_serv,CM09_matl
			            ) A
			            left outer join cm09 B on A.CM09_CUST=B.CM09_CUST 
			        AND A.CM09_SITE=B.CM09_SITE 
			        AND A.CM09_SERV=B.CM09_SERV 
			        AND A.CM09_MATL = B.CM09_MATL 
			        and A.effd=B.cm09_effd
			            ) M on CM05_CUST = CM09_CUST and CM05_SITE = CM09_SITE and CM05_SERV = CM09_SERV";


                // Does the same for CM19 per activity code, picking the latest rate row effective
                // today or earlier. The outer alias A hides the inner grouping alias of the same
                // name only inside its own subquery.
                string strACTVJoin = @"
                    left join (select B.* from (select max(CM19_effd) as effd,cm19_cust,cm19_site,cm19_serv,cm19_actv 
					                     from CM19 
					                     where CM19_effd <= GETDATE()
					                     group by CM19_cust,CM19_site,CM19_serv,CM19_ACTV
	                      ) A
	                      left outer join cm19 B on A.CM19_CUST=B.CM19_CUST 
			                    AND A.CM19_SITE=B.CM19_SITE 
			                    AND A.CM19_SERV=B.CM19_SERV 
		                        AND A.CM19_ACTV = B.CM19_ACTV 
			                    and A.effd=B.cm19_effd
                    ) A on CM05_CUST = CM19_CUST and CM05_SITE = CM19_SITE and CM05_SERV = CM19_SERV";

                // Left join, so the route tests in WHERE decide which services are kept, including
                // the "is null" forms.
                string strRM02Join = @"
                    LEFT join RM02 on CM05_CUST = RM02_CUST and CM05_SITE = RM02_SITE and CM05_SERV = RM02_SERV ";

                // The customer filter always holds a CM03_CUST test, so CM03 is always inner
                // joined here, and its conditions sit in the ON clause. The CM19, CM09 and RM02
                // joins are added only when their filter text refers to them. The CC02 and OP
                // joins come after CM04 so they can refer to CM04_SITE. The resulting order is
                // CM05, CM03, CM04, CM19, CM09, RM02, CC02, OP, then WHERE.
                strResult += (strCustomerFilter.Length > 0 ? "inner " : "left outer ") + "join CM03 on CM05_CUST = CM03_CUST"
                          + strCustomerFilter + strSiteFilter + (strActivityFilter.Length > 0 ? strACTVJoin : "") + (strMaterialFilter.Length > 0 ? strCM09Join : "") + (strRouteFilter.Length > 0 ? strRM02Join : "")
                          + strPreauthFilter + strOnlineFilter + strWhere;
            }
            else
            {
                // The customer-based shape never joins CM04, so the preauth and online joins are
                // told there are no sites and compare their site column with itself.
                strPreauthFilter = _GetPreauthFilter(false, ref strPreauthWhere);
                strOnlineFilter = _GetOnlineFilter(false, ref strOnlineWhere);
                strResult += "\r\nfrom CM03\r\n" + _GetCustomerWFilter() + _GetWContractFilter() + _GetWVehicleFilter() + strPreauthFilter + strOnlineFilter;
                if (strCustomerFilter.Length > 0)
                {
                    // The customer filter starts with " and ", which is five characters.
                    // Substring(5) drops them so the rest can follow WHERE. Because the filter
                    // always holds a CM03_CUST test, this shape always has a WHERE clause.
                    strWhere = "\r\nwhere " + strCustomerFilter.Substring(5);
                }


                if (strPreauthWhere.Length > 0)
                {
                    if (strWhere.Length == 0)
                    {
                        strWhere = "\r\nwhere " + strPreauthWhere;
                    }
                    else
                    {
                        strWhere = strWhere + " and " + strPreauthWhere;
                    }
                }
                if (strOnlineWhere.Length > 0)
                {
                    if (strWhere.Length == 0)
                    {
                        strWhere = "\r\nwhere " + strOnlineWhere;
                    }
                    else
                    {
                        strWhere = strWhere + " and " + strOnlineWhere;
                    }
                }

                strResult += strWhere;
            }

            return strResult;


        }

        /// <summary>
        /// Utility function: put '('',''')' around a list of comma delimited values
        /// </summary>
        /// <param name="strIn">Comma delimited list</param>
        /// <returns>Quoted and parathesis list</returns>
        private string _InString(string strIn)
        {
            // Doubles any embedded quotes, then turns each comma into a closing quote, comma and
            // opening quote. "A,B" gives in ('A','B') followed by a space. Spaces are kept, so "A,
            // B" looks for ' B' with its leading space.
            return "in ('" + strIn.Replace("'", "''").Replace(",", "','") + "') ";
        }

        /// <summary>
        /// Create customer part of the where clause
        /// </summary>
        /// <param name="CustomerNumber">Optional limit to specific customer</param>
        /// <returns>SQL "AND..." clause syntax</returns>
        private string _GetCustomerFilter(int CustomerNumber)
        {
            // Every piece starts with " and ". Callers rely on this: the service shape appends the
            // string to the CM03 ON clause, and the customer shape strips the first five
            // characters.
            string strResult = "";
            string[] strValues;

            if (!ClosedCustomers)
            {
                strResult += " and (CM03_CDTE is null or CM03_CDTE > GETDATE())";
            }


            // Without a specific customer, the test CM03_CUST > 0 is used. It excludes customer
            // numbers of 0 and below and also guarantees this filter is never empty.
            if (CustomerNumber > 0)
            {
                strResult += " and CM03_CUST = " + CustomerNumber.ToString();
            }
            else
            {
                strResult += " and CM03_CUST > 0 ";
            }

            if (CustomerTypes.Length > 0)
            {
                strResult += " and cm03_custtype " + _InString(CustomerTypes);
            }
            if (TaxJurisdictions.Length > 0)
            {
                strValues = TaxJurisdictions.Split(',');
                // A '-999' entry adds a null test. "-999,5" gives (cm03_txju is null or cm03_txju
                // in ('-999','5') ), while "-999" alone gives cm03_txju is null. Without '-999', a
                // plain IN test is used. Sales reps, collection agents, brokers, business codes
                // and several service lists below follow the same pattern.
                strResult += " and " + (strValues.Contains("-999") ? (strValues.Length > 1 ? "(cm03_txju is null or cm03_txju " + _InString(TaxJurisdictions) + ")" : "cm03_txju is null") : "cm03_txju " + _InString(TaxJurisdictions));
            }


            if (SalesReps.Length > 0)
            {
                strValues = SalesReps.Split(',');
                strResult += " and " + (strValues.Contains("-999") ? (strValues.Length > 1 ? "(cm03_srep is null or cm03_srep " + _InString(SalesReps) + ")" : "cm03_srep is null") : "cm03_srep " + _InString(SalesReps));
            }
            if (CollectionAgents.Length > 0)
            {
                strValues = CollectionAgents.Split(',');
                strResult += " and " + (strValues.Contains("-999") ? (strValues.Length > 1 ? "(CM03_COLLAGNT is null or CM03_COLLAGNT " + _InString(CollectionAgents) + ")" : "CM03_COLLAGNT is null") : "CM03_COLLAGNT " + _InString(CollectionAgents));
            }
            if (Brokers.Length > 0)
            {
                strValues = Brokers.Split(',');
                strResult += " and " + (strValues.Contains("-999") ? (strValues.Length > 1 ? "(CM03_BROKE is null or CM03_BROKE " + _InString(Brokers) + ")" : "CM03_BROKE is null") : "CM03_BROKE " + _InString(Brokers));
            }

            // The customer contract dates and COD are tested only for Haul_iT. Their flag getters
            // are read only inside this block, so other software types never parse those slots
            // here.
            if (User.iHaulIt == (int)User.SoftwareType.Haul_iT)
            {
                if (UseCustomerContractDate)
                {
                    // Dates go in as short-date text in the current culture, and the database must
                    // read that format. BETWEEN includes both end dates.
                    strResult += " and cm03_adte between '" + CustomerContractDateFrom.ToShortDateString() + "' and '" + CustomerContractDateTo.ToShortDateString() + "'";
                }

                if (UseCustomerContractExpiryDate)
                {
                    strResult += " and cm03_xdte <= '" + CustomerContractExpiryDate.ToShortDateString() + "'";
                }

                if (UseCashOnDemand)
                {
                    strResult += " and CM03_COD = " + CashOnDemand.ToString();
                }
            }
            // Adds the custom-field tests for field numbers 1 to 10, which belong to CM03.
            strResult += _GetCustomFieldsFilter("CM03");

            return strResult;
        }

        /// <summary>
        /// Get filter for preauth accounts
        /// </summary>
        /// <param name="strWhereClause">WHERE clause for outer join</param>
        /// <returns>Inner of left outer join</returns>
        private string _GetPreauthFilter(bool bShowSites, ref string strWhereClause)
        {
            // Returns join text, and through strWhereClause the WHERE test that goes with it. When
            // both flags are off, both strings come back empty.
            string strResult = "";

            strWhereClause = "";
            if (!UsePreauthACH && !UsePreauthCC) return strResult;

            // With both flags set, the two CC02 groups are joined separately. CC02P holds type
            // 'PP' rows and is tested against PreauthACH; CC02C holds every other type and is
            // tested against PreauthCC. For example, PreauthACH 1 and PreauthCC 0 give
            // CC02P.CC02_CUST is not null and CC02C.CC02_CUST is  null.
            if (UsePreauthACH && UsePreauthCC)
            {
                if (User.iHaulIt == (int)User.SoftwareType.Haul_iT || User.iHaulIt == (int)User.SoftwareType.Manage_iT)
                {
                    // When CM03_BILLTO is 3, the site must equal CM04_SITE if sites are joined.
                    // Otherwise the site column is compared with itself, which holds for every row
                    // because ISNULL makes it non-null, so any of the customer's sites matches.
                    // Other BILLTO values match only site 0.
                    strResult = @"
LEFT OUTER JOIN (select CC02_CUST, ISNULL(CC02_SITE, 0) as CC02_SITE from CC02 where CC02_ACTIVE = 1 and CC02_TYPE = 'PP')CC02P on CC02P.CC02_CUST = CM03_CUST and CC02P.CC02_SITE = case when CM03_BILLTO = 3 then " + (bShowSites ? "CM04_SITE" : "CC02P.CC02_SITE") + @" else 0 end
LEFT OUTER JOIN (select CC02_CUST, ISNULL(CC02_SITE, 0) as CC02_SITE from CC02 where CC02_ACTIVE = 1 and CC02_TYPE <> 'PP')CC02C on CC02C.CC02_CUST = CM03_CUST and CC02C.CC02_SITE = case when CM03_BILLTO = 3 then " + (bShowSites ? "CM04_SITE" : "CC02C.CC02_SITE") + @" else 0 end
";

                }
                else
                {
                    // Other software types match only the customer-level row, which has site 0.
                    strResult = @"
LEFT OUTER JOIN (select CC02_CUST, ISNULL(CC02_SITE, 0) as CC02_SITE from CC02 where CC02_ACTIVE = 1 and CC02_TYPE = 'PP')CC02P on CC02P.CC02_CUST = CM03_CUST and CC02P.CC02_SITE =  0 
LEFT OUTER JOIN (select CC02_CUST, ISNULL(CC02_SITE, 0) as CC02_SITE from CC02 where CC02_ACTIVE = 1 and CC02_TYPE <> 'PP')CC02C on CC02C.CC02_CUST = CM03_CUST and CC02C.CC02_SITE = 0 
";

                }

                strWhereClause = " CC02P.CC02_CUST is " + (PreauthACH == 1 ? "not" : "") + " null and CC02C.CC02_CUST is " + (PreauthCC == 1 ? "not" : "") + " null";

            }
            else
            {
                // With one flag only, an INNER join keeps customers that have a matching active
                // row. If the chosen value is not 1, the join becomes LEFT OUTER and the WHERE
                // test keeps only rows with no match. The type test is = 'PP' when UsePreauthACH
                // is the flag that is set, and <> 'PP' otherwise.
                string strJoinType = "INNER";
                if ((UsePreauthACH && PreauthACH != 1) || (UsePreauthCC && PreauthCC != 1))
                {
                    strJoinType = "LEFT OUTER";
                    strWhereClause = " CC02_CUST is null";
                }

                if (User.iHaulIt == (int)User.SoftwareType.Haul_iT || User.iHaulIt == (int)User.SoftwareType.Manage_iT)
                {
                    strResult = "\r\n" + strJoinType + " join (select CC02_CUST, ISNULL(CC02_SITE, 0) as CC02_SITE from CC02 where CC02_ACTIVE = 1  and CC02_TYPE " + (UsePreauthACH ? "=" : "<>") + " 'PP')CC02 on CC02_CUST = CM03_CUST and CC02_SITE = case when CM03_BILLTO = 3 then " + (bShowSites ? "CM04_SITE" : "CC02_SITE") + " else 0 end\r\n";
                }
                else
                {
                    strResult = "\r\n" + strJoinType + " join (select CC02_CUST, ISNULL(CC02_SITE, 0) as CC02_SITE from CC02 where CC02_ACTIVE = 1  and CC02_TYPE " + (UsePreauthACH ? "=" : "<>") + " 'PP')CC02 on CC02_CUST = CM03_CUST and CC02_SITE = 0 \r\n";

                }
            }

            return strResult;

        }
        /// <summary>
        /// Get filter for online accounts
        /// </summary>
        /// <param name="strWhereClause">WHERE clause for outer join</param>
        /// <returns>Inner of left outer join</returns>
        private string _GetOnlineFilter(bool bShowSites, ref string strWhereClause)
        {
            // When OnlineAccnt is 1, an inner join on active access rows is used. Any other value
            // gives a left outer join plus OPACCESS_CUST is null. An active row has an activation
            // date and no deactivation date.
            string strResult = "";
            string strJoinType = "INNER";

            strWhereClause = "";
            if (!UseOnlineAccnt) return strResult;

            if (OnlineAccnt != 1)
            {
                strJoinType = "LEFT OUTER";
                strWhereClause = " OPACCESS_CUST is null";
            }

            if (User.iHaulIt == (int)User.SoftwareType.Haul_iT || User.iHaulIt == (int)User.SoftwareType.Manage_iT)
            {
                // OPACCESS is named with its database and schema and filtered to the logged-in
                // company code. Site matching follows the same BILLTO rule as _GetPreauthFilter.
                strResult = "\r\n" + strJoinType + " join (select OPACCESS_CUST, OPACCESS_SITE from MELTEREN_DATA.dbo.OPACCESS where OPACCESS_COMP = '" + User.strLoggedInCompanyCode + "' and OPACCESS_ACTIVEDTE is not null and OPACCESS_DEACTIVEDTE is null)OP on OPACCESS_CUST = CM03_CUST and OPACCESS_SITE = case when CM03_BILLTO = 3 then " + (bShowSites ? "CM04_SITE" : "OPACCESS_SITE") + " else 0 end\r\n";
            }
            else
            {
                strResult = "\r\n" + strJoinType + " join (select OPACCESS_CUST, OPACCESS_SITE from MELTEREN_DATA.dbo.OPACCESS where OPACCESS_COMP = '" + User.strLoggedInCompanyCode + "' and OPACCESS_ACTIVEDTE is not null and OPACCESS_DEACTIVEDTE is null)OP on OPACCESS_CUST = CM03_CUST and OPACCESS_SITE = 0 \r\n";
            }

            return strResult;

        }

        /// <summary>
        /// Create Waste Hauler subset critieria join and filters
        /// </summary>
        /// <returns>SQL input string</returns>
        private string _GetCustomerWFilter()
        {
            // CP01 is joined only when one of its tests is on. The conditions follow the ON clause
            // directly as " and ..." text, so a customer without a CP01 row is dropped.
            string strResult = "";

            if (UseIntercompany)
            {
                strResult += " and CP01_INTERCO = " + Intercompany.ToString();
            }

            if (UseCashOnly)
            {
                strResult += " and CP01_CASHONLY = " + CashOnly.ToString();
            }

            if (strResult.Length > 0)
            {
                strResult = "\r\ninner join CP01 on CM03_CUST = CP01_CUST" + strResult;
            }

            return strResult;

        }

        /// <summary>
        /// Create site part of the WHERE clause
        /// </summary>
        /// <param name="bShowSites">Include site details</param>
        /// <param name="SiteNumber">Optional limit to a specific site</param>
        /// <returns>SQL input string</returns>
        private string _GetSiteFilter(bool bShowSites, int SiteNumber)
        {
            // Builds the CM04 join with all its tests in the ON clause. The join is inner when any
            // test exists, so services at excluded sites drop out. It is left outer when the
            // caller only needs site columns.
            string strResult = "";
            string strFilter = "";

            if (SiteNumber > 0)
            {
                strFilter += " and CM04_SITE = " + SiteNumber.ToString();
            }

            // With ClosedSites false this test is always present, so the CM04 join is then always
            // inner.
            if (!ClosedSites)
            {
                strFilter += " and (CM04_EDTE is null or CM04_EDTE > GETDATE())";
            }


            if (SiteCity.Length > 0)
            {
                string[] strValues = SiteCity.Split(',');
                // '- None -' in the list matches null or empty cities. "- None -,CityA" gives
                // ((ISNULL(CM04_CITY,'') = '') or CM04_CITY in ('- None -','CityA') ).
                strFilter += " and " + (strValues.Contains("- None -") ? (strValues.Length > 1 ? "((ISNULL(CM04_CITY,'') = '') or CM04_CITY " + _InString(SiteCity) + ")" : "(ISNULL(CM04_CITY,'') = '')") : "CM04_CITY " + _InString(SiteCity));
            }

            if (SiteState.Length > 0)
            {
                strFilter += " and CM04_STAT " + _InString(SiteState);
            }

            if (SiteZipCode.Length > 0)
            {
                strFilter += " and CM04_PZIP='" + SiteZipCode.Replace("'", "''") + "'";
            }

            if (BusinessCode.Length > 0)
            {
                string[] strValues = BusinessCode.Split(',');
                strFilter += " and " + (strValues.Contains("-999") ? (strValues.Length > 1 ? "(CM04_BUCD is null or CM04_BUCD " + _InString(BusinessCode) + ")" : "CM04_BUCD is null") : "CM04_BUCD " + _InString(BusinessCode));
            }

            if (UseSiteContractDate)
            {
                strFilter += " and CM04_ADTE between '" + SiteContractDateFrom.ToShortDateString() + "' and '" + SiteContractDateTo.ToShortDateString() + "'";
            }

            if (UseSiteContractExpiryDate)
            {
                strFilter += " and CM04_XDTE <= '" + SiteContractExpiryDate.ToShortDateString() + "'";
            }

            strFilter += _GetCustomFieldsFilter("CM04");

            // The result is empty when sites are not requested and no test applies, so no CM04
            // join is added at all.
            if (bShowSites || strFilter.Length > 0)
            {
                strResult = "\r\n";
                strResult += (strFilter.Length > 0 ? "inner " : "left outer ") + " join CM04 on CM05_CUST = CM04_CUST and CM05_SITE = CM04_SITE" + strFilter;

            }

            return strResult;
        }


        private string _GetRoutingFilter()
        {
            // Collects the route tests and joins them with " and ". An empty result means the
            // caller adds no RM02 join.
            List<string> samples = new List<string>();
            string[] strValues = new string[0];
            if (Routes.Length > 0)
            {
                strValues = Routes.Split(',');
                samples.Add(strValues.Contains("-999") ? (strValues.Length > 1 ? "(RM02_NUMB is null or RM02_NUMB " + _InString(Routes) + ")" : "RM02_NUMB is null") : "RM02_NUMB " + _InString(Routes));
            }

            if (FrequencyStart != 0 || FrequencyEnd != 0)
            {
                // A start of 0 also accepts services with no RM02 quantity. 0 to 3 gives (rm02_qty
                // is null or rm02_qty between 0 and 3). 2 to 0 gives rm02_qty between 2 and 0,
                // which matches no quantity.
                if (FrequencyStart == 0)
                {
                    samples.Add("(rm02_qty is null or rm02_qty between " + FrequencyStart.ToString() + " and " + FrequencyEnd.ToString() + ")");
                }
                else
                {
                    samples.Add("rm02_qty between " + FrequencyStart.ToString() + " and " + FrequencyEnd.ToString());
                }
            }

            return string.Join(" and ", samples);
        }
        /// <summary>
        /// Create service part of the WHERE clause
        /// </summary>
        /// <returns>SQL input string</returns>
        private string _GetServiceFilter()
        {
            // Builds " and ..." pieces, then turns the first one into WHERE, so the result is
            // either empty or a complete WHERE clause on the CM05 rows.
            string strResult = "";
            string strCont;

            if (!ClosedServices)
            {
                strResult += " and (CM05_EDTE is null or CM05_EDTE > GETDATE())";
            }


            if (ServiceTypes.Length > 0)
            {
                // Service types, billing cycles and week codes are plain IN tests with no '-999'
                // null handling.
                strResult += " and CM05_TYPE " + _InString(ServiceTypes);
            }

            if (BillingCycles.Length > 0)
            {
                strResult += " and CM05_CYCL " + _InString(BillingCycles);
            }

            if (UseStartBillingDate)
            {
                strResult += " and cm05_bdte between '" + StartBillingDateStart.ToShortDateString() + "' and '" + StartBillingDateEnd.ToShortDateString() + "'";
            }

            if (WeekCodes.Length > 0)
            {
                strResult += " and CM05_WEEK " + _InString(WeekCodes);
            }
            string strContainerValues = "";
            // Each entry becomes one OR term. "20 YD,30" gives " or (CM05_SIZE = 20 and CM05_UOM =
            // 'YD') or (CM05_SIZE = 30)". An entry with a leading space has the space at position
            // 0, so it is treated as having no unit.
            if (ContainerSizes.Length > 0)
            {
                string[] strValuesArray = ContainerSizes.Split(',');
                bool bContCount = false;
                foreach (string cont in strValuesArray)
                {
                    strCont = cont.Trim();
                    string strUOM = "";
                    int nPos = cont.IndexOf(" ");
                    if (nPos > 0)
                    {
                        strCont = cont.Substring(0, nPos).Trim();
                        strUOM = cont.Substring(nPos + 1).Trim();
                    }
                    if (strCont.Length == 0)
                    {
                        continue;
                    }
                    decimal dSize;
                    // Parsing uses the invariant culture and allows only a sign and a decimal
                    // point, so "2.5" passes while "2,5" and "1e3" are skipped. Only entries that
                    // parse reach the SQL, and the trimmed text strCont is written rather than
                    // dSize.
                    if (!decimal.TryParse(strCont, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out dSize))
                    {
                        continue;
                    }
                    strContainerValues += " or (CM05_SIZE = " + strCont;
                    if (strUOM.Length != 0)
                    {
                        strContainerValues += " and CM05_UOM = '" + strUOM.Replace("'", "''") + "'";
                    }
                    strContainerValues += ")";
                    bContCount = true;
                }
                // Substring(4) drops the first " or ", so the example becomes " and ((CM05_SIZE =
                // 20 and CM05_UOM = 'YD') or (CM05_SIZE = 30))". When no entry parsed, the string
                // stays empty and adds nothing.
                if (bContCount)
                {
                    strContainerValues = " and (" + strContainerValues.Substring(4).Trim() + ")";
                }

                strResult += strContainerValues;
            }

            if (UseContractDate)
            {
                strResult += " and cm05_adte between '" + ContractDateFrom.ToShortDateString() + "' and '" + ContractDateTo.ToShortDateString() + "'";
            }

            if (UseContractExpiryDate)
            {
                strResult += " and cm05_xdte <= '" + ContractExpiryDate.ToShortDateString() + "'";
            }

            strResult += _GetCustomFieldsFilter("CM05");

            if (strResult.Length > 0)
            {
                // Drops the leading " and " before WHERE. With ClosedServices true and no other
                // test set, the result stays empty and the caller builds its WHERE from the later
                // pieces.
                strResult = "\r\nwhere " + strResult.Substring(5);
            }

            return strResult;
        }

        /// <summary>
        /// Create service Activity Code part of the WHERE clause
        /// </summary>
        /// <returns>SQL input string</returns>
        private string _GetActivityFilter()
        {
            // Each test goes into the list, and the list is joined with " and ". The caller wraps
            // the result in parentheses and adds the CM19 join only when it is not empty.
            List<string> samples = new List<string>();
            string[] strValues = new string[0];

            if (Activities.Length > 0)
            {
                strValues = Activities.Split(',');
                samples.Add(strValues.Contains("-999") ? (strValues.Length > 1 ? "(CM19_ACTV is null or CM19_ACTV " + _InString(Activities) + ")" : "CM19_ACTV is null") : "CM19_ACTV " + _InString(Activities));
            }


            if (ChargeUnits.Length > 0)
            {
                samples.Add(strValues.Contains("-999") ? (strValues.Length > 1 ? "(CM19_UNIT is null or CM19_UNIT " + _InString(ChargeUnits) + ")" : "CM19_UNIT is null") : "CM19_UNIT " + _InString(ChargeUnits));
            }
            // The rate test applies when either bound is non-zero. A minimum of 0 and a maximum of
            // 50 gives cm19_rate between 0 and 50, and decimal ToString writes the bounds in the
            // current culture.
            if (ActivityRateMin != 0 || ActivityRateMax != 0)
            {
                samples.Add(strValues.Contains("-999") ? (strValues.Length > 1 ? "(cm19_rate is null or cm19_rate between " + ActivityRateMin.ToString() + " and " + ActivityRateMax.ToString() + ")" : "cm19_rate is null") : "cm19_rate between " + ActivityRateMin.ToString() + " and " + ActivityRateMax.ToString());
            }

            return string.Join(" and ", samples);
        }

        /// <summary>
        /// Create service Material Code part of the WHERE clause
        /// </summary>
        /// <returns>SQL input string</returns>
        private string _GetMaterialFilter()
        {
            // Works like _GetActivityFilter for the current CM09 material rate rows. Facilities
            // are matched against CM09_DSTE, and a non-empty result makes the caller add the CM09
            // join.
            List<string> samples = new List<string>();
            string[] strValues = new string[0];

            if (Materials.Length > 0)
            {
                strValues = Materials.Split(',');
                samples.Add(strValues.Contains("-999") ? (strValues.Length > 1 ? "(CM09_MATL is null or CM09_MATL " + _InString(Materials) + ")" : "CM09_MATL is null") : "CM09_MATL " + _InString(Materials));
            }


            if (UnitsOfMeasure.Length > 0)
            {
                samples.Add(strValues.Contains("-999") ? (strValues.Length > 1 ? "(CM09_UOM is null or CM09_UOM " + _InString(UnitsOfMeasure) + ")" : "CM09_UOM is null") : "CM09_UOM " + _InString(UnitsOfMeasure));
            }

            if (Facilities.Length > 0)
            {
                samples.Add(strValues.Contains("-999") ? (strValues.Length > 1 ? "(CM09_DSTE is null or CM09_DSTE " + _InString(Facilities) + ")" : "CM09_DSTE is null") : "CM09_DSTE " + _InString(Facilities));
            }

            if (MaterialRateMin != 0 || MaterialRateMax != 0)
            {
                samples.Add(strValues.Contains("-999") ? (strValues.Length > 1 ? "(cm09_rate is null or cm09_rate between " + MaterialRateMin.ToString() + " and " + MaterialRateMax.ToString() + ")" : "cm09_rate is null") : "cm09_rate between " + MaterialRateMin.ToString() + " and " + MaterialRateMax.ToString());
            }

            return string.Join(" and ", samples);
        }

        /// <summary>
        /// Create part of the WHERE clause for custom fields
        /// </summary>
        /// <param name="strTable">Customer, Site, or Service File prefix</param>
        /// <returns>SQL input string</returns>
        private string _GetCustomFieldsFilter(string strTable)
        {
            // All ten slots are passed for every table. _GetCustomFilterText drops any slot whose
            // field number belongs to another table, so each slot adds to at most one of the CM03,
            // CM04 and CM05 filters.
            string strResult = "";

            _GetCustomFilterText(strTable, CustomFilter1, ref strResult);
            _GetCustomFilterText(strTable, CustomFilter2, ref strResult);
            _GetCustomFilterText(strTable, CustomFilter3, ref strResult);
            _GetCustomFilterText(strTable, CustomFilter4, ref strResult);
            _GetCustomFilterText(strTable, CustomFilter5, ref strResult);
            _GetCustomFilterText(strTable, CustomFilter6, ref strResult);
            _GetCustomFilterText(strTable, CustomFilter7, ref strResult);
            _GetCustomFilterText(strTable, CustomFilter8, ref strResult);
            _GetCustomFilterText(strTable, CustomFilter9, ref strResult);
            _GetCustomFilterText(strTable, CustomFilter10, ref strResult);
            return strResult;
        }

        /// <summary>
        /// Build a custom field for one field
        /// </summary>
        /// <param name="strTable">Table prefix to apply value to</param>
        /// <param name="strValues">Coded parameter string</param>
        /// <param name="strBuild">Build of SQL String</param>
        private void _GetCustomFilterText(string strTable, string strValues, ref string strBuild)
        {
            // An empty slot adds nothing. Otherwise the first two characters must be digits, or
            // int.Parse throws.
            if (strValues.Length == 0) return;
            // nID is the two-digit number plus one. 00 to 09 give 1 to 10 for CM03, 10 to 19 give
            // 11 to 20 for CM04, and 20 and above give 21 and up for CM05.
            int nID = (int.Parse(strValues.Substring(0, 2)) + 1);
            if (strTable.Equals("CM03") && nID > 10)
            {
                return;
            }
            if (strTable.Equals("CM04"))
            {
                if (nID < 11 || nID > 20)
                {
                    return;
                }
            }
            if (strTable.Equals("CM05") && nID < 21)
            {
                return;
            }
            // ConvertString receives the raw two-digit number and returns the conversion prefix
            // recorded for it in SY10, or an empty string.
            string strName = ConvertString(nID - 1);
            // bNumeric is false exactly when the prefix is the numeric conversion. False means
            // values go through _NumericLiteral and are written without quotes. True means values
            // are wrapped in single quotes.
            bool bNumeric = true;
            if (strName.ToUpper() == "CONVERT(NUMERIC,")
            {
                bNumeric = false;
            }

            // Reduces nID to the column number within its table, so 13 becomes 3 and the column is
            // CM04_FLD3.
            if (nID > 20)
            {
                nID -= 20;
            }
            else if (nID > 10)
            {
                nID -= 10;
            }
            // Every test starts by requiring the column to be non-null, except the '=' exclude and
            // ' ' include cases below, which replace the whole test.
            string strWhere = strTable + "_FLD" + nID.ToString() + " IS NOT NULL";
            if (!bNumeric)
            {
                if (strName.ToUpper() == "CONVERT(NUMERIC,")
                {
                    // Non-numeric text is treated as 0, so CONVERT is applied only to values that
                    // ISNUMERIC accepts.
                    strWhere += " and CASE WHEN ISNUMERIC(" + strTable + "_FLD" + nID.ToString() + ") = 1 then " + strName + strTable + "_FLD" + nID.ToString() + ") else 0 end ";
                }
                else
                {
                    strWhere += " and " + strTable + "_FLD" + nID.ToString() + " != '' AND " + strName + strTable + "_FLD" + nID.ToString();
                    if (strName.Length > 0)
                    {
                        strWhere += ") ";
                    }
                }
            }
            else if (strName.ToUpper() == "CONVERT(DATETIME,")
            {
                // Text that is not a date is treated as 1/1/1900, and the comparison value is
                // quoted.
                strWhere += " and CASE WHEN ISDATE(" + strTable + "_FLD" + nID.ToString() + ") = 1 then " + strName + strTable + "_FLD" + nID.ToString() + ") else CONVERT(datetime,'1/1/1900') end ";
            }
            else
            {
                // Text fields have an empty prefix and compare the raw column. A closing
                // parenthesis is added only when a prefix opened one.
                strWhere += " and " + strName + strTable + "_FLD" + nID.ToString();
                if (strName.Length > 0)
                {
                    strWhere += ") ";
                }

            }
            bool bIncl = true;
            // A third character of '0' inverts the test; any other character keeps it as written.
            if (strValues.Substring(2, 1).Equals("0"))
            {
                bIncl = false;
            }

            // The value starts at the fifth character. Both copies are the same until the 'B' case
            // reads two fixed-width parts.
            string strValue1 = strValues.Substring(4).Trim().Replace("'", "''");
            string strValue2 = strValues.Substring(4).Trim().Replace("'", "''");
            if (!bNumeric)
            {
                strValue1 = _NumericLiteral(strValue1);
                strValue2 = _NumericLiteral(strValue2);
            }


            // The fourth character chooses the comparison.
            switch (strValues[3])
            {
                // Excluding turns < into >=, and the '>' case turns into <=, so the two sides
                // together cover every non-null value.
                case '<':
                    if (bIncl)
                    {
                        strWhere += " < " + (bNumeric ? "'" : "") + strValue1 + (bNumeric ? "'" : "");
                    }
                    else
                    {
                        strWhere += " >= " + (bNumeric ? "'" : "") + strValue1 + (bNumeric ? "'" : "");
                    }
                    break;

                case '>':
                    if (bIncl)
                    {
                        strWhere += " > " + (bNumeric ? "'" : "") + strValue1 + (bNumeric ? "'" : "");
                    }
                    else
                    {
                        strWhere += " <= " + (bNumeric ? "'" : "") + strValue1 + (bNumeric ? "'" : "");
                    }
                    break;


                // 'B' reads two 20-character values starting at positions 4 and 24, so the coded
                // string needs at least 44 characters or Substring throws. Excluding gives NOT
                // BETWEEN.
                case 'B':
                    strValue1 = strValues.Substring(4, 20).Trim().Replace("'", "''");
                    strValue2 = strValues.Substring(24, 20).Trim().Replace("'", "''");
                    if (!bNumeric)
                    {
                        strValue1 = _NumericLiteral(strValue1);
                        strValue2 = _NumericLiteral(strValue2);
                    }
                    if (bIncl)
                    {
                        strWhere += " BETWEEN " + (bNumeric ? "'" : "") + strValue1 + (bNumeric ? "'" : "") + " and " + (bNumeric ? "'" : "") + strValue2 + (bNumeric ? "'" : "");
                    }
                    else
                    {
                        strWhere += " NOT BETWEEN " + (bNumeric ? "'" : "") + strValue1 + (bNumeric ? "'" : "") + " and " + (bNumeric ? "'" : "") + strValue2 + (bNumeric ? "'" : "");
                    }
                    break;


                // Excluding with '=' replaces the whole test with "column IS NULL OR column <>
                // value", without the non-null test or the conversion.
                case '=':
                    if (bIncl)
                    {
                        strWhere += " = " + (bNumeric ? "'" : "") + strValue1 + (bNumeric ? "'" : "");
                    }
                    else
                    {
                        strWhere = " " + strTable + "_FLD" + nID.ToString() + " IS NULL OR " + strTable + "_FLD" + nID.ToString() + "<>" + (bNumeric ? "'" : "") + strValue1 + (bNumeric ? "'" : "");
                    }
                    break;

                // ' ' tests for blank. Including replaces the test with IS NULL OR = ''. Excluding
                // adds <> '' for quoted fields and <> 0 for numeric ones.
                case ' ':
                    if (bIncl)
                    {
                        strWhere = " " + strTable + "_FLD" + nID.ToString() + " IS NULL OR " + strTable + "_FLD" + nID.ToString() + "=''";
                    }
                    else
                    {
                        strWhere += " <> " + (bNumeric ? "''" : "0");
                    }
                    break;

                default:
                    // Any other operator character appends "is null" to the text built so far.
                    strWhere += " is null";
                    break;
            }
            // Each test is wrapped in parentheses and prefixed with " and ", matching the callers'
            // piece format. "121<100" with SY10 type 2 gives " and (CM04_FLD3 IS NOT NULL and CASE
            // WHEN ISNUMERIC(CM04_FLD3) = 1 then CONVERT(numeric,CM04_FLD3) else 0 end  < 100)".
            strBuild += " and (" + strWhere + ")";

        }

        /// <summary>
        /// Format a numeric filter value as a SQL literal
        /// </summary>
        /// <param name="strValue">Filter value with quotes already doubled</param>
        /// <returns>Numeric literal, or quoted string if the value is not a number</returns>
        private static string _NumericLiteral(string strValue)
        {
            // NumberStyles.Number allows a sign, thousands separators and a decimal point in the
            // invariant culture, so "1,000" becomes 1000. Text that fails to parse goes back
            // inside quotes, and its quotes are already doubled.
            decimal dValue;
            if (decimal.TryParse(strValue, NumberStyles.Number, CultureInfo.InvariantCulture, out dValue))
            {
                return dValue.ToString(CultureInfo.InvariantCulture);
            }
            return "'" + strValue + "'";
        }

        /// <summary>
        /// Build inner join SQL string for Waste Hauler Service Contract details
        /// </summary>
        /// <returns></returns>
        private string _GetWContractFilter()
        {
            // LF10H is joined only when a test is on. The conditions follow the ON clause, so
            // customers with no matching contract row drop out.
            string strWhere = "";

            if (UseContractBound)
            {
                strWhere += " and LF10H_INBOUND = " + ContractBound.ToString();
            }

            if (UseWContractStartDate)
            {
                // Both date ranges use BETWEEN and include both ends. The dates are written as
                // current-culture short dates.
                strWhere += " and LF10H_SDTE between '" + WContractStartDateFrom.ToShortDateString() + "' and '" + WContractStartDateTo.ToShortDateString() + "'";
            }

            if (UseWContractEndDate)
            {
                strWhere += " and LF10H_EDTE between '" + WContractEndDateFrom.ToShortDateString() + "' and '" + WContractEndDateTo.ToShortDateString() + "'";
            }

            if (WContractSalesReps.Length > 0)
            {
                strWhere += " and LF10H_SREP " + _InString(WContractSalesReps);
            }

            if (WContractCategories.Length > 0)
            {
                strWhere += " and LF10H_CCTG " + _InString(WContractCategories);
            }

            if (WContractOrigins.Length > 0)
            {
                strWhere += " and LF10H_ORIG " + _InString(WContractOrigins);
            }

            if (WContractWasteGens.Length > 0)
            {
                strWhere += " and LF10H_WSTC " + _InString(WContractWasteGens);
            }

            if (WContractFixedLoadRateFrom != 0 || WContractFixedLoadRateTo != 0)
            {
                // Bounds are written in decimal ToString form without quotes. A minimum of 0 and a
                // maximum of 75.5 gives LF10H_LRATE between 0 and 75.5.
                strWhere += " and LF10H_LRATE between " + WContractFixedLoadRateFrom.ToString() + " and " + WContractFixedLoadRateTo.ToString();
            }

            if (strWhere.Length > 0)
            {
                strWhere = "\r\ninner join LF10H on CM03_CUST = LF10H_CUST" + strWhere;
            }

            return strWhere;
        }

        /// <summary>
        /// Build inner join SQL string for Waste Hauler Vehicle details
        /// </summary>
        /// <returns>SQL string</returns>
        private string _GetWVehicleFilter()
        {
            // TR01LF is joined only when a vehicle test is on. As with LF10H, the conditions sit
            // in the ON clause of an inner join.
            string strWhere = "";

            if (WVehicleTypes.Length > 0)
            {
                strWhere += " and TR01LF_TYPE " + _InString(WVehicleTypes);
            }

            if (WVehicleSizeFrom != 0 || WVehicleSizeTo != 0)
            {
                strWhere += " and TR01LF_SIZE between " + WVehicleSizeFrom.ToString() + " and " + WVehicleSizeTo.ToString();
            }

            if (WVehicleTareWeightFrom != 0 || WVehicleTareWeightTo != 0)
            {
                strWhere += " and TR01LF_TARE between " + WVehicleTareWeightFrom.ToString() + " and " + WVehicleTareWeightTo.ToString();
            }

            if (UseWVehicleTareDate)
            {
                strWhere += " and TR01LF_TDTE between '" + WVehicleTareDateFrom.ToShortDateString() + "' and '" + WVehicleTareDateTo.ToShortDateString() + "'";
            }

            if (strWhere.Length > 0)
            {
                strWhere = "\r\ninner join TR01LF on CM03_CUST = TR01LF_CUST" + strWhere;
            }

            return strWhere;
        }

        /// <summary>
        /// Validate and provide template SQL syntax for a custom field
        /// </summary>
        /// <param name="nID">Reference ID (the array index + 1)</param>
        /// <returns>Syntax to insert before and after the field name to convert</returns>
        private string ConvertString(int nID)
        {
            // Looks up the SY10 row for the field number. No row, or a type with no prefix, gives
            // an empty prefix, so the field is compared as text.
            string strName = "";
            DataView dtvTemp = _m_dbComp.GetDataView("SELECT * FROM SY10 WHERE SY10_FLD=" + nID.ToString(), "SY10");

            if (dtvTemp.Count == 0)
            {
                return "";
            }

            // The cast needs SY10_FLDT to be an int value, or unboxing throws. Types 2 and 3 both
            // give the numeric prefix; each prefix leaves its parenthesis open for the caller to
            // close.
            switch ((int)dtvTemp[0]["SY10_FLDT"])
            {
                case 2: // Numeric
                    strName = "CONVERT(numeric,";
                    break;
                case 3:
                    strName = "CONVERT(numeric,";
                    break;
                case 4: // Date
                    strName = "CONVERT(datetime,";
                    break;
                default:
                    break;
            }

            return strName;
        }
    }
}
