/*
 * Holds the data of one part found by a search, plus an event-argument type that passes such a
 * result to event handlers. SearchResultPart offers only getters over protected fields, so its
 * values come from its constructors or from derived classes. The event-args object keeps a
 * reference to the part it was given.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace JalreRa.SearchDialog
{
    public class SearchResultPartEventArgs : System.EventArgs
    {
        private SearchResultPart _searchResults;

        public SearchResultPart ResultsOfSearch
        {
            get
            {
                return _searchResults;
            }
        }

        /// <summary>
        /// Stores the part as passed, without a null check; ResultsOfSearch returns that same
        /// reference.
        /// </summary>
        public SearchResultPartEventArgs(SearchResultPart results) 
        {
            _searchResults = results;
        }
    }

    public class SearchResultPart
    {
        public enum ReturnTypes
        {
            Part
        }

        public const int _INVALID_ID_PARAM = -1;

        protected int _ID;
        protected string _Description;
        protected string _Number;
        protected decimal _Min;
        protected decimal _Max;
        protected string _UOM;
        protected decimal _Cost;
        protected string _Loc;

        public int ID
        {
            get
            {
                return _ID;
            }
        }

        public string Description
        {
            get
            {
                return _Description;
            }
        }

        public string Number
        {
            get
            {
                return _Number;
            }
        }

        public decimal Min
        {
            get
            {
                return _Min;
            }
        }

        public decimal Max
        {
            get
            {
                return _Max;
            }
        }

        public string UOM
        {
            get
            {
                return _UOM;
            }
        }

        public decimal Cost
        {
            get
            {
                return _Cost;
            }
        }

        public string LOC
        {
            get
            {
                return _Loc;
            }
        }

        /// <summary>
        /// Leaves every field at its default: strings null, decimals 0 and ID 0.
        /// </summary>
        public SearchResultPart() { }

        /// <summary>
        /// Sets only the part number; ID stays 0, not _INVALID_ID_PARAM.
        /// </summary>
        public SearchResultPart(string PartNumber)
        {
            _Number = PartNumber;
        }

        /// <summary>
        /// Sets number and ID; Description, Min, Max, UOM, Cost and LOC keep their defaults.
        /// </summary>
        public SearchResultPart(string PartNumber, int PartID)
        {
            _Number = PartNumber;
            _ID = PartID;
        }
    }
}
