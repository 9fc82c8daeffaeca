/*
 * A selectable list row showing a friend's name, avatar, glory badge, picked highlight and unread
 * mark. Awake finds the name label, wires the TouchableObject's down, up and click callbacks, and
 * instantiates the glory and avatar views as children at fixed local offsets. A click runs Select,
 * which sets the selected flag and raises delegateOnItemSelected with this row. Init gives the row
 * its id, which UID then returns.
 */
using UnityEngine;
using System;

public class BuddyItemView : UIContainerItem
{
	private TouchableObject to;
	/// <summary>
	/// The prefab of AvatarView.
	/// </summary>
	[SerializeField]
	private GameObject PrefabAvatarView;
	/// <summary>
	/// The image of avatar.
	/// </summary>
	private AvatarView avatar;
	private NativeTextSprite tbName;
	/// <summary>
	/// Stays -1 until Init is called, so UID reads -1 for a row that was never given an id.
	/// </summary>
	private int selectId = -1;
	
	private string info;
	
	private bool isSelected;
	
	private bool isDown;
    
    [SerializeField]
    private Sprite sPickedLight;

    /// <summary>
    /// The prefab of GloryView.
    /// </summary>
    public GameObject PrefabGloryView;

    private GloryView glory;

	void Awake()
	{
		to = GetComponent<TouchableObject>();
		
		tbName = transform.Find("Name").GetComponent<NativeTextSprite>();
		
		rectangle.Size = new Vector2(737f, 61f);
		to.SetDownEvent(()=>
		{
			// isDown is true only between a down and an up on this row, and NotifyTouchUp checks
			// it before forwarding a release.
			isDown = true;
		});
		
		to.SetUpEvent(()=>
		{
			isDown = false;
		});
		
		to.SetClickEvent(()=>
		{
			Select();
		});
        
        // Both child views are instantiated from the serialized prefabs and parented here with
        // fixed offsets; the avatar sits at z -2 and the glory badge at z -1.
        glory = ((GameObject)Instantiate(PrefabGloryView)).GetComponent<GloryView>();
		glory.transform.parent = transform;
        glory.transform.localPosition = new Vector3(-40f, -15f, -1f);
        glory.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
		
		avatar = ((GameObject)Instantiate(PrefabAvatarView)).GetComponent<AvatarView>();
		avatar.transform.parent = transform;
		avatar.transform.localScale = new Vector3(0.42f, 0.42f, 1f);
		avatar.transform.localPosition = new Vector3(-88.5f, 2.5f, -2f);
		avatar.clip = true;

	}
	
	/// <summary>
	/// Sets the uid when created.
	/// </summary>
	/// <param name="id">Identifier.</param>
	public void Init(int id)
	{
		selectId = id;
	}
	
	public int UID
	{
		get
		{
			return selectId;
		}
	}
	
    public event Action<BuddyItemView> delegateOnItemSelected;
	/// <summary>
	/// Selects this item and notifies the listeners.
	/// </summary>
	public void Select()
	{
        isSelected = true;
		// The event is null when nothing is subscribed; the selected flag is still set in that
		// case.
		if (delegateOnItemSelected != null)
		{
			delegateOnItemSelected(this);
		}
	}

	private void UnSelected()
	{
		if (isSelected)
		{
			isSelected = false;
		}
	}
	
	public void NotifyTouchUp(TouchWrapper touch)
	{
		if (isDown)
		{
			to.NotifyUp(touch);
		}
	}
	
	public AvatarView Avatar
    {
        get
        {
            return avatar;
        }
    }
	
	public string Name
	{
		get
		{
			return info;
		}
		set
		{
			// The label shows the text clipped to a width limit of 200, while info keeps the full
			// string, so the getter returns the unclipped name.
			tbName.SetClipTextWithLimitWidth(value, 200);
			info = value;
		}
	}
	
	public int GloryLevel
	{
		set
		{
            glory.GloryLevel = value;
		}
	}

	public bool PickedLightIsActive
	{
	    set
	    {
	      // The shader switch runs only when the highlight is turned on; hiding it leaves the
	      // shader as it was.
	      sPickedLight.gameObject.SetActive(value);
	      if (value)
	      {
	        this.sPickedLight.ChangeShaderTo("Lantevan2D/TransColorZGreater");
	      }
	    }
	}
	
	[SerializeField]
	private GameObject _unreadMark;

	/// <summary>
	/// Marks a friend whose chat has messages not read yet.
	/// </summary>
	public bool Unread
	{
		set { _unreadMark.SetActive(value); }
	}
	
	public void DestroySelf()
	{
		// DestroyImmediate removes the object within this call, not at the end of the frame as
		// Destroy would.
		DestroyImmediate(gameObject);
	}

	public override Vector2 size
	{
		get
		{
			return new Vector2(250f, 73f);
		}
	}

}
