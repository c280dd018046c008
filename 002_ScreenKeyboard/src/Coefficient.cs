/// <summary>
/// SI prefix of a unit, from nano to giga; baseUnit is the unit without a prefix.
/// </summary>
public enum Coefficient
{
    n,
    u,
    m,
    baseUnit,
    k,
    M,
    G
}
