/*
 * One material-reward tile whose setters pass image, name and star count into child components,
 * while Update spins its light glow.
 */
using UnityEngine;

public class EndPageMaterialItemView : MonoBehaviour
{
    [SerializeField]
    private NativeTextSprite _materialName;

    [SerializeField]
    private Sprite _materialImage;

    [SerializeField]
    private GameObject _light;

    [SerializeField]
    private ChestStarsView _stars;

    public TextureRegion image
    {
        set
        {
            _materialImage.SetImageRegion(value);
        }
    }

    public string materialName
    {
        set
        {
            _materialName.text = value;
        }
    }

    public int level
    {
        set
        {
            _stars.count = value;
        }
    }

    void Update()
    {
        // Scaling by deltaTime keeps the spin at 30 degrees per second whatever the frame rate.
        _light.transform.Rotate(new Vector3(0, 0, Time.deltaTime * -30));
    }
}
