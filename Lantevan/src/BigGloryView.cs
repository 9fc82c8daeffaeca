/// <summary>
/// The large glory badge of the rank and level-change screens; it works as GloryView on a bigger
/// prefab.
/// </summary>
public class BigGloryView : GloryView
{
}
