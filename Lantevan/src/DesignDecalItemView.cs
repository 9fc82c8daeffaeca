/*
 * A list item for one decal. Setting decalID loads its image asynchronously behind a loading
 * circle, status shows at most one owned or sale marker, and size is a fixed 100 by 100.
 */
using UnityEngine;

public class DesignDecalItemView : UIContainerItem 
{
	public enum Status
	{
		Owned = 0,
		NotOwned = 1,
		Sale = 2,
	}
	[SerializeField]
	private Sprite _decal;
	[SerializeField]
	private Sprite _purchased;
	[SerializeField]
	private GameObject _saled;
	[SerializeField]
	private LoadingCircle _loadingCircle;
	private bool _isPurchased;
	private bool _isSaled;
	/// <summary>
	/// Stays -1 until decalID is first assigned.
	/// </summary>
	private int _decalID = -1;
	
	void Awake () 
	{
		_loadingCircle.Hide();
	}
	
	public int decalID
	{
		get{
			return this._decalID;
		}
		
		// The new ID is stored right away, before the image arrives. If the item is destroyed
		// before the callback runs, Unity's null test on the destroyed objects makes the callback
		// skip them.
		set{
			_loadingCircle.Show();
			DecalManager.LoadDecalUIAsync(value, (region)=>{
				if(_loadingCircle != null)
				{
					_loadingCircle.Hide();
				}
				if (this._decal == null) 
				{
					return;
				}
				this._decal.SetImageRegion(region);
			});
			this._decalID = value;
		}
	}
	
	public bool isPurchased
	{
		get {
			return _isPurchased;
		}
	}
	
	public bool isSaled
	{
		get {
			return _isSaled;
		}
	}
	
	public Status status
	{
		set{
			// Write-only. Both markers and flags are cleared first, so NotOwned leaves neither
			// shown and the other values show exactly one.
			_purchased.gameObject.SetActive(false);
			_saled.SetActive(false);
			
			_isPurchased = false;
			_isSaled = false;
			
			switch (value) 
			{
			case Status.NotOwned:
				break;
				
			case Status.Owned:
				_purchased.gameObject.SetActive(true);
				_isPurchased = true;
				break;

			case Status.Sale:
				_saled.SetActive(true);
				_isSaled = true;
				break;
			}
		}
	}
	
	public void Selected ()
	{
	}
	public void UnSelected ()
	{
	}
	
	public override Vector2 size 
	{
		get { return new Vector2(100 , 100); }
	}
}
