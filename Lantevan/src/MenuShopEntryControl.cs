/*
 * Handles clicks on the shop entry: each click plays the button sound, and only the Shop type
 * opens the shop with ShopController.Load(0). The view is looked up on the same GameObject.
 */
using Lantevan.JallaBex.Protocol.Common;

using UnityEngine;

public class MenuShopEntryControl : MonoBehaviour
{
    void Awake()
    {
        view.SetClickEvent( type =>
        {
			AudioController.PlayButtonClick();
            switch(type)
            {
                case MenuShopEntryType.Shop:
                    ShopController.Load(0);
                    break;
                
                case MenuShopEntryType.Package:
                    break;
            }
        });
    }
	
    MenuShopEntryView view
    {
        get { return GetComponent<MenuShopEntryView>(); }
    }
}
