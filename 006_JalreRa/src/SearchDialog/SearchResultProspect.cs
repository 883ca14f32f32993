using TxObjects.Contract;

namespace JalreRa.SearchDialog
{
	/// <summary>
	/// Search result for a prospect row (PCUST/PSITE). A row whose number is shown in brackets
	/// holds a prospect number; otherwise the number is the customer the prospect belongs to.
	/// </summary>
	public class SearchResultProspect : SearchResult
	{
		private TxContProspect _prospectResult;

		public new TxContProspect Customer
		{
			get
			{
				return _prospectResult;
			}
		}

		public SearchResultProspect(int number, bool bIsProspectNumber)
		{
			_customerID = number;
			_siteID = _INVALID_ID_PARAM;
			_serviceID = _INVALID_ID_PARAM;

			_prospectResult = bIsProspectNumber ? new TxContProspect(number, 0) : new TxContProspect(0, number);
		}

		public SearchResultProspect(int number, int siteID, bool bIsProspectNumber)
			: this(number, bIsProspectNumber)
		{
			_siteID = siteID;
		}
	}
}
