/*
 * Declares an empty class with no members, so it carries no data or behavior.
 */
namespace EvvaLio.Models
{
    class RoutesLineGeometry
    {
    }
}
