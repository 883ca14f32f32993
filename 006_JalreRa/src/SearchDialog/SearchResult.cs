/*
 * Carries the customer, site and service numbers chosen in a search, plus the TxCustomer, TxSite
 * and TxService objects built from them. Each constructor fills one more level. Levels it is not
 * given get _INVALID_ID_PARAM and a null object. The parameterless constructor leaves every ID at
 * 0 and every object null.
 */
using TxObjects;

namespace JalreRa.SearchDialog
{
	/// <summary>
	/// Summary description for SearchResult.
	/// </summary>
	public class SearchResult
	{
		protected int _customerID;
		protected int _siteID;
		protected int _serviceID;

		public enum ReturnTypes
		{
			Customer,
			Site,
			Service,
			CustomerOrSite,
			CustomerOrSiteOrService,
			SiteOrService
		}

		/// <summary>
		/// Marks a level the chosen constructor was not given. For example, new SearchResult(5) has
		/// ToString "Customer: 5, Site: -1, Service: -1".
		/// </summary>
		public const int _INVALID_ID_PARAM = -1;

		public int CustomerID
		{
			get
			{
				return _customerID;
			}
		}

		public int SiteID
		{
			get
			{
				return _siteID;
			}
		}

		public int ServiceID
		{
			get
			{
				return _serviceID;
			}
		}

		private TxCustomer _customerResult;
		private TxSite _siteResult;
		private TxService _serviceResult;

		public TxCustomer Customer
		{
			get
			{
				return _customerResult;
			}
		}

		public TxSite Site
		{
			get
			{
				return _siteResult;
			}
		}

		public TxService Service
		{
			get
			{
				return _serviceResult;
			}
		}

		public SearchResult()
		{
		}

		public SearchResult(int customerID)
		{
			_customerID = customerID;
			_siteID = _INVALID_ID_PARAM;
			_serviceID = _INVALID_ID_PARAM;
			
			// Only the customer object is built here; Site and Service stay null, so callers must
			// check for null before using them.
			_customerResult = new TxCustomer(customerID);
		}

		public SearchResult(int customerID, int siteID)
		{
			_customerID = customerID;
			_siteID = siteID;
			_serviceID = _INVALID_ID_PARAM;

			_customerResult = new TxCustomer(customerID);
			_siteResult = new TxSite(customerID, siteID);
		}

		public SearchResult(int customerID, int siteID, int serviceID)
		{
			_customerID = customerID;
			_siteID = siteID;
			_serviceID = serviceID;

			_customerResult = new TxCustomer(customerID);
			_siteResult = new TxSite(customerID, siteID);
			_serviceResult = new TxService(customerID, siteID, serviceID);
		}

		public override string ToString()
		{
			return "Customer: " + _customerID + ", Site: " + _siteID + ", Service: " + _serviceID;
		}
	}
}
