using System;
using System.Collections;
using System.Collections.Generic;

namespace MelveZo
{
    /// <summary>
    /// Represents search meta-data that was previously entered via SearchBar form, for credential based functionality.
    /// </summary>
    public class SearchData
    {
        /// <summary>
        /// Static property that represents the list of previous searches.
        /// </summary>
        private static readonly Dictionary<int, ArrayList> _searchHistory = new Dictionary<int, ArrayList >();
        /// <summary>
        /// History is kept separately for each User.iHaulIt value. When there is none yet, a new
        /// empty list is returned without being stored, so anything added to it is lost; use
        /// AddToHistory.
        /// </summary>
        public static ArrayList SearchHistory {
            get {
               
                if ( ! _searchHistory.ContainsKey(User.iHaulIt))
                {
                    return new ArrayList (10);
                }
                else {
                    return _searchHistory[User.iHaulIt];
                }

            }
            
        }

        /// <summary>
        /// Static property that represents whether the last search came from the quick search image.
        /// </summary>
        private static bool _flagFromQuickSearch = false;
        public static bool FromQuickSearch {
            get {
                return _flagFromQuickSearch;
            }
            set {
                _flagFromQuickSearch = value;
            }
        }

        /// <summary>
        /// Static property that represents the last search keyword.
        /// </summary>
        private static string _currentSearch = "";
        public static string CurrentSearch {
            get {
                return _currentSearch;
            }
            set {
                _currentSearch = value;
            }
        }

        /// <summary>
        /// Static method that adds the keyword to the search history.
        /// </summary>
        /// <param name="text">Keyword to add</param>
        public static void AddToHistory(string text)
        {
            // The list stays most recent first and holds at most 20 entries. A repeated keyword
            // moves to the front instead of appearing twice; otherwise, at 20 entries the oldest,
            // index 19, is dropped before inserting. The capacity of 10 only presizes the list.
            if (!_searchHistory.ContainsKey(User.iHaulIt))
            {
                _searchHistory.Add( User.iHaulIt, new ArrayList(10));
            }

            ArrayList lista = _searchHistory[User.iHaulIt];

            if (lista.Contains(text))
            {
                lista.Remove(text);
            }
            else if (lista.Count == 20)
            {
                lista.RemoveAt(19);
            }

            lista.Insert(0, text);
        }
    }
}
