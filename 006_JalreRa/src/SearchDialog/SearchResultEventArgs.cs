/*
 * Event arguments that hand one SearchResult, fixed at construction, to handlers of the search
 * control's results-found event.
 */
using System;

namespace JalreRa.SearchDialog
{
	/// <summary>
	/// Summary description for SearchResultEventArgs.
	/// </summary>
	public class SearchResultEventArgs : System.EventArgs
	{
		private SearchResult _searchResults;
		
		public SearchResult ResultsOfSearch
		{
			get
			{
				return _searchResults;
			}
		}

		public SearchResultEventArgs(SearchResult results)
		{
			 _searchResults = results;
		}
	}
}
