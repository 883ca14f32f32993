/*
 * Sheet holding Stop records in a list created empty at construction.
 */
using System.Collections.Generic;

namespace EvvaLio.Models.Excel.EvvaLio
{

    internal class StopSheet : Sheet
    {

        public List<Stop> Stops = new List<Stop>();

    }

}
