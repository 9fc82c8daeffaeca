/// <summary>
/// How RectMesh spreads its two gradient colours: Vertical puts the start colour on the left corners and the end
/// colour on the right ones, Horizontal the end colour at the bottom and the start colour at the top.
/// </summary>
public enum GradientDirection
{
	Horizontal,
	Vertical
}
