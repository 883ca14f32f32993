/*
 * Empty Material class in OnlineBin.Objects, declaring only a parameterless constructor.
 */
namespace DrataBex.OnlineBin.Objects
{
    public class Material
    {
        public Material()
        {
        }        
    }
}
