/*
 * Gives the top bar background a touch-down handler that only returns true.
 */
using UnityEngine;

public class TopBarBGView : MonoBehaviour
{
    #region MonoBehaviour
    void Awake()
    {
        GetComponent<TouchableObject>().SetDownEvent(() =>{
            return true;
        });
    }
    #endregion
}
