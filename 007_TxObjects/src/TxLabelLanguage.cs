/*
 * Builds a part label from a copy count and part details, returned as a string.
 */
namespace TxObjects
{
    public interface TxLabelLanguage
    {
        string Print(int copies, string partNumber, string partDesc, string vendor, string partLocation);
    }
}
