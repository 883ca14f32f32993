/*
 * Sheet holding Base records in a list created empty at construction.
 */
using System.Collections.Generic;

namespace EvvaLio.Models.Excel.EvvaLio
{

    internal class BaseSheet : Sheet
    {

        public List<Base> Bases = new List<Base>();

    }

}
