using System;
using System.Collections.Generic;
using System.Linq;
using MelveZo;

namespace TxObjects
{
    /// <summary>
    /// Hands out sequence numbers missing from an existing set, and after the gaps runs out,
    /// continues in steps of _step.
    /// </summary>
    public class TxRouteSequence
    {
        private readonly IEnumerator<decimal> _enumerator;
        private readonly decimal _step;
        private decimal _previous;
        private decimal[] _sequences;
        private readonly object _threadLock = new object();
      
        public TxRouteSequence(decimal[] sequence, decimal step=.01m)
        {
            _step = step;
            _sequences = sequence;
            
            // An empty set leaves _enumerator null and _previous at 0, so Next starts at _step.
            if (_sequences.Length>0)
            {
                _previous = _sequences.Min();
                var allValues = CommonUtility.Range(_previous, _sequences.Max(), step);
                // Except yields gaps in ascending order between the minimum and maximum, e.g. {1,
                // 1.03} with step .01 gives 1.01 then 1.02.
                var except = allValues.Except(_sequences);
                _enumerator = except.GetEnumerator();
            }
        }
        /// <summary>
        /// Call this method to get the next value
        /// </summary>
        /// <returns></returns>
        public decimal Next()
        {
            decimal next;
            lock (_threadLock)
            {
                if (_enumerator!=null && _enumerator.MoveNext())
                {
                    next= _enumerator.Current;
                }
                else
                {
                    // Once the gaps are used up, numbers continue above the existing set and the last one handed out.
                    next = (_sequences.Length > 0 ? Math.Max(_previous, _sequences.Max()) : _previous) + _step;
                }
                _previous = next;
            }

            return next;

        }

     


        /// <summary>
        /// Calling this method only for callins is to make sure that number generated is always has decimal value and does not have zero
        /// For example prior to 5.7, we have 1,2,3,4,5..21,22..1,1.01,1.02...21.01, all these number except 21.01 have decimal 0. Modifying code for 5.8, to make sure sequence starts in 
        /// 21.06,1.02.....20.98,21.06. Here is also the least possiblity for an occurence for a callin sequence being 000 and that is after 21.06.  It should always be 0.xy format.
        /// </summary>
        /// <returns></returns>
        public decimal NextCallIn()
        {
            decimal next;
            lock (_threadLock)
            {
                if (_enumerator != null && _enumerator.MoveNext())
                {
                    next = _enumerator.Current;
                    //next value derived should not end with trailing zero.
                    while (( next- Math.Round(next,0))==0)
                    {
                        if (_enumerator.MoveNext())
                        next = _enumerator.Current;
                        else
                        {
                            var temp = next + _step;
                            // If stepping lands on a whole number, one more step is added, e.g.
                            // 1.99 + .01 = 2.00 becomes 2.01.
                            next= ((temp - Math.Round(temp, 0)) == 0) ? (temp+ _step):temp;
                            
                        }
                    }
                }
                else // if none of the previous sequence and not none are within step, find next value in a contiguous set
                {
                    
                    // Continues above both the set's maximum and the last value handed out.
                    if (_sequences.Count() > 0)
                        _previous = Math.Max(_previous, _sequences.Max());

                    var current = _previous + _step;
                    next = ((current - Math.Round(current, 0)) == 0) ? (current + _step) : current;
                }

                _previous = next;
            }

            return next;

        }
    }
}
