/*
 * On Start, if a target is set, immediately destroys it and then this component.
 */
using UnityEngine;

[ExecuteInEditMode]
public class DestroyObject : MonoBehaviour
{
    public Object destroyCompont;
    private void Start()
    {
        if (destroyCompont!=null)
        {
        DestroyImmediate(destroyCompont);
        DestroyImmediate(this);
        }
    }
}
