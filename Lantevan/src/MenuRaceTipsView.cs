using UnityEngine;

/// <summary>
/// Lists the special rules of a race (half mile, no shift prompt, no nitrous), one line each,
/// stacked from the top.
/// </summary>
public class MenuRaceTipsView : MonoBehaviour
{
	[SerializeField]
	private GameObject _halfMile;
	[SerializeField]
	private GameObject _noPrompt;
	[SerializeField]
	private GameObject _noNitrous;
	[SerializeField]
	private float _lineHeight = 24f;

	public void SetRaceTips(bool isHalfMile, bool noPrompt, bool noNitrous)
	{
		int line = 0;
		line = ShowLine(_halfMile, isHalfMile, line);
		line = ShowLine(_noPrompt, noPrompt, line);
		ShowLine(_noNitrous, noNitrous, line);
	}

	int ShowLine(GameObject tip, bool show, int line)
	{
		tip.SetActive(show);
		if (!show)
			return line;
		Vector3 p = tip.transform.localPosition;
		tip.transform.localPosition = new Vector3(p.x, -_lineHeight * line, p.z);
		return line + 1;
	}
}
