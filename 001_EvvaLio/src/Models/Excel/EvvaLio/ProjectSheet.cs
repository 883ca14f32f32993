/*
 * Sheet holding DefaultParameter entries in a list created empty at construction.
 */
using System.Collections.Generic;

namespace EvvaLio.Models.Excel.EvvaLio
{

    internal class ProjectSheet : Sheet
    {

        public List<DefaultParameter> DefaultParameters = new List<DefaultParameter>();

    }

}
