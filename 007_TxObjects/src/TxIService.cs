/*
 * Describes a service's container and scheduling terms. WeekCode is the only settable member; all
 * others are read-only.
 */
using System;

namespace TxObjects
{
    public interface TxIService
    {
        int Number { get; }
        TxServiceType Type { get; }
        decimal ContainerSize { get; }
        Boolean ContainerCompacted { get; }
        decimal ContainerQuantity { get; }
        int WeekCode { get; set; }
        Decimal MaxLiftsPerWeek { get; }
        Boolean Ownership { get; }
        TxUOM UnitOfMeasure { get; }
        Decimal NumberOfContainersAssigned { get; }
    }
}
