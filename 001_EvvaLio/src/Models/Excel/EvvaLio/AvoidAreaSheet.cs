/*
 * Sheet subclass with no fields; only its type sets it apart.
 */
namespace EvvaLio.Models.Excel.EvvaLio
{

    internal class AvoidAreaSheet : Sheet
    {
        public AvoidAreaSheet()
        {
        }
    }
}
