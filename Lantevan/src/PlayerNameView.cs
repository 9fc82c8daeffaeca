/*
 * Puts a player name on the attached NativeTextSprite, limited to width 150 unless needToClip is
 * false.
 */
using UnityEngine;

public class PlayerNameView : MonoBehaviour
{
    public bool needToClip = true;

    public void SetName(string name, int vipLevel)
    {
        if (needToClip)
            GetComponent<NativeTextSprite>().SetTextWithLimitWidth(name, 150);
        else
            GetComponent<NativeTextSprite>().text = name;
    }
}
