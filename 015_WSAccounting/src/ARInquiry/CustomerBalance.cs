/*
 * Holds three public decimal balance fields that start at zero; the class has no logic.
 */
namespace WSAccounting.ARInquiry
{
    public class CustomerBalance
    {
        public decimal bin0to30 = 0;
        public decimal bin31to60 = 0;
        public decimal total = 0;

        public CustomerBalance()
        {
        }
    }
}
