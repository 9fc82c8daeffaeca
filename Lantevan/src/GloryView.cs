using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// The reputation (glory) badge: the tier's emblem and one lit star per level inside the tier.
/// Levels run 0-4 in each tier; the global level is Tier * 5 + Level.
/// </summary>
public class GloryView : BaseMonoBehaviour
{
	public const int LevelsPerTier = 5;

	[SerializeField]
	private Sprite _emblem;

	[SerializeField]
	private TextureRegion[] _tierImages;

	[SerializeField]
	private GameObject[] _levelStars;

	private ReputationLevel _reputationLevel = new ReputationLevel();
	private bool _showLevel = true;

	public ReputationLevel reputationLevel {
		get {
			return _reputationLevel;
		}
		set {
			_reputationLevel = value;
			Refresh();
		}
	}

	public int GloryLevel {
		set {
			var level = new ReputationLevel();
			level.Tier = (byte)(value / LevelsPerTier);
			level.Level = (byte)(value % LevelsPerTier);
			reputationLevel = level;
		}
	}

	/// <summary>
	/// Shows the emblem of a tier alone, with no level.
	/// </summary>
	public int currentTier {
		set {
			var level = new ReputationLevel();
			level.Tier = (byte)value;
			reputationLevel = level;
		}
	}

	public bool showLevel {
		get {
			return _showLevel;
		}
		set {
			_showLevel = value;
			Refresh();
		}
	}

	void Refresh()
	{
		_emblem.SetImageRegion(_tierImages[_reputationLevel.Tier]);
		for (int i = 0; i < _levelStars.Length; i++)
			_levelStars[i].SetActive(_showLevel && i <= _reputationLevel.Level);
	}
}
