using UnityEngine;

/// <summary>
/// A row of stars under a reward: count stars are lit, coloured by the chest grade (type) or, for a
/// material, by its level (starsLevel).
/// </summary>
public class ChestStarsView : MonoBehaviour
{
	[SerializeField]
	private MaterialUpgradeStar[] _stars;

	private bool _isMaterial;
	private int _starsLevel;
	private ChestType _type = ChestType.Copper;

	public int count {
		set {
			for (int i = 0; i < _stars.Length; i++)
				_stars[i].gameObject.SetActive(i < value);
		}
	}

	public ChestType type {
		set {
			_type = value;
			_isMaterial = false;
			Refresh();
		}
	}

	public bool isMaterial {
		set {
			_isMaterial = value;
			Refresh();
		}
	}

	public int starsLevel {
		set {
			_starsLevel = value;
			_isMaterial = true;
			Refresh();
		}
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	void Refresh()
	{
		foreach (MaterialUpgradeStar star in _stars) {
			star.status = MaterialUpgradeStar.Status.Full;
			if (_isMaterial)
				star.level = _starsLevel;
			else
				star.SetForChest(_type);
		}
	}
}
