/*
 * A tab key that swaps its background and recolours its icon and label between the selected and
 * unselected states. A click plays a tab sound, calls any onClick subscriber and then MoveDown,
 * which removes a tutorial flash added by MoveUp. The material badge starts hidden in Awake.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(Sprite))]
[RequireComponent(typeof(TouchableObject))]
public class GarageSoftKey : BaseMonoBehaviour 
{
	[SerializeField]
	private TextureRegion _background;
	[SerializeField]
	private TextureRegion _backgroundSelected;
	public Sprite icon;
	[SerializeField]
	private NativeTextSprite _label;
	[SerializeField]
	private Sprite _materialAdd;

    public event Action onClick;

    void Awake()
    {
        sprite.SetImageRegion(_background);
        touchableObject.SetDownEvent(delegate ()
        {                     
            return false;
        });

        touchableObject.SetUpEvent(delegate ()
        {          
        });

        touchableObject.SetClickEvent(delegate ()
        {
            AudioController.Play("tabSelect");

            if (onClick != null)
                onClick();
            // Runs after onClick, so any tutorial flash is removed even if a handler has just
            // added one.
            MoveDown();
        });

        hasMaterialAdd = false;
    }

	public bool hasMaterialAdd
	{
		set { _materialAdd.gameObject.SetActive(value); }
	}

    /// <summary>
    /// Sets the same label grey as UnSelect, 134/140/150 out of 255.
    /// </summary>
    public void Initialize(TextureRegion icon)
    {
        this.icon.SetImageRegion(icon);
		_label.textMesh.Color = new Color(134f/255f, 140f/255f, 150f/255f);
    }

    public void Select()
    {
        sprite.SetImageRegion(_backgroundSelected);
        icon.meshWrapper.Color = new Color(200f/255f, 200f/255f, 200f/255f);
		_label.textMesh.Color = new Color(100f/255f, 107f/255f, 119f/255f);
    }

    /// <summary>
    /// Each call adds another TutorialBehaviour. MoveDown removes only the one GetComponent finds.
    /// </summary>
    public void MoveUp()
    {
        gameObject.AddComponent<TutorialBehaviour>().isFlash = true;
    }

    public void MoveDown()
    {
        if (gameObject.GetComponent<TutorialBehaviour>() != null)
        {
            gameObject.GetComponent<TutorialBehaviour>().DestroySelf();
        }

        icon.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
    }

    public void UnSelect()
    {
        sprite.SetImageRegion(_background);
        icon.meshWrapper.Color = new Color(1f, 1f, 1f);
		_label.textMesh.Color = new Color(134f/255f, 140f/255f, 150f/255f);
    }

    /// <summary>
    /// An empty string hides the label object instead of setting its text. A non-empty value sets
    /// the text but does not reactivate a label hidden this way.
    /// </summary>
    public string label
    {
        set
        {
            if (value != string.Empty)
            {
                _label.text = value;
            }
            else
            {
                _label.gameObject.SetActive(false);
            }
        }
    }
}
