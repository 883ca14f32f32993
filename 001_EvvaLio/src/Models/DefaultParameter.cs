/*
 * Pairs a parameter definition ID with its value, both held as strings.
 */
namespace EvvaLio.Models
{

    internal class DefaultParameter
    {

        public string ParameterDefinitionID { get; set; }

        public string Value { get; set; }

    }

}
