// Stand-in for the RedGate SQL Compare engine's comparison kinds: the object kinds it reads
// (tables and views) and how an object of one database stands to the other's.
namespace RedGate.Shared.ComparisonInterfaces
{
    public enum ObjectType
    {
        Table,
        View
    }

    public enum DifferenceType
    {
        Equal,
        OnlyIn1,
        OnlyIn2,
        Different
    }
}
