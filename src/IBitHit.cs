/// <summary>
/// Implementers react to a hit described by the HitObject passed in.
/// </summary>
public interface IBitHit
{
    public void BeHit(HitObject hitObject);
}
