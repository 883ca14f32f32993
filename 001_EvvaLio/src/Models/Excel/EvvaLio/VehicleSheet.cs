/*
 * Sheet holding Vehicle records in a list created empty at construction.
 */
using System.Collections.Generic;

namespace EvvaLio.Models.Excel.EvvaLio
{

    internal class VehicleSheet : Sheet
    {

        public List<Vehicle> Vehicles = new List<Vehicle>();

    }

}
