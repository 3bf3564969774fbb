/// <summary>
/// Visitor pair: Accept receives an IVisitor, whose Visit method takes a Visit.
/// </summary>
public interface IVisit
{
    void Accept(IVisitor visitor);
}

public interface IVisitor
{
    void Visit(Visit visit);
}
