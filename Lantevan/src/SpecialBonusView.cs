/*
 * Shows an award amount in the text slot for a given rank.
 */
using UnityEngine;

public class SpecialBonusView : MonoBehaviour
{
    [SerializeField]
    private NativeTextSprite[] _dollar;

    public void SetAward(int rank, int value)
    {
        // rank is a direct index, so it must be within the _dollar array.
        _dollar[rank].text = value.ToString();
    }
}
