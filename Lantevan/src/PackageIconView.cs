/*
 * Switches a package icon between an unknown-package look and an assembly-package look, depending
 * on the package type. It also sets the sprite to the texture region at the type's integer value,
 * so _icons must be ordered by enum value.
 */
using UnityEngine;

public class PackageIconView : MonoBehaviour 
{
    [SerializeField]
    private TextureRegion[] _icons;
    [SerializeField]
    private GameObject _unkownPackage;
    [SerializeField]
    private GameObject _assemblyPackage;
    [SerializeField]
    private Sprite _packageIcon;

    public BlackShopPackageType packageType
    {
        set
        {
            if (value == BlackShopPackageType.Unknow)
            {
                _unkownPackage.SetActive(true);
                _assemblyPackage.SetActive(false);
            }
            else
            {
                _unkownPackage.SetActive(false);
                _assemblyPackage.SetActive(true);
            }
            _packageIcon.SetImageRegion(_icons[(int)value]);
        }
    }
}
