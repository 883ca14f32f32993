/*
 * Carries the outcome of a disposal ticket search: a ticket number, a ticket id and an optional
 * facility. SearchResultEventArgs wraps it so an event handler can receive it.
 */
using System;

namespace JalreRa.DisposalTickets
{
    public class SearchResultEventArgs : EventArgs
    {
        private SearchResult _searchResults;
        public SearchResult ResultsOfSearch
        {
            get { return _searchResults; }
        }
        public SearchResultEventArgs(SearchResult results) 
        {
            _searchResults = results;
        }
    }

    public class SearchResult
    {
        public const int _INVALID_ID_PARAM = -1;

        private int _ticketNum;
        /// <summary>
        /// Stays null when the two-argument constructor is used.
        /// </summary>
        private string _ticketFac = null;
        private int _ticketId;
        public int TicketNum
        {
            get { return _ticketNum; }
        }

        public string TicketFacility
        {
            get { return _ticketFac; }
        }

        public int TicketId
        {
            get { return _ticketId; }
        }
        public SearchResult(int ticketNum, int ticketId)
        {
            _ticketNum = ticketNum;
            _ticketId = ticketId;
        }
        public SearchResult(int ticketNum, int ticketId, string ticketFac)
        {
            _ticketNum = ticketNum;
            _ticketId = ticketId;
            _ticketFac = ticketFac;
        }
        /// <summary>
        /// Kinds of result a search can return; none of the members in these two classes reads it.
        /// </summary>
        public enum ReturnTypes
        {
            Ticket,
            Held,
            Current,
            HeldOrCurrent,
            Updated
        }
    }
}
