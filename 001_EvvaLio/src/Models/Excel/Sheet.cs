/*
 * Abstract base for every sheet type, which only subclasses can construct.
 */
namespace EvvaLio.Models.Excel
{

    internal abstract class Sheet
    {

        protected Sheet()
        {
        }

    }

}
