/*
 * Linearly animates this object's local position, or the colour of the RectMesh components on it,
 * over a given time, using coroutines started on this component.
 */
using UnityEngine;
using System.Collections;


public class WindowTransform : BaseMonoBehaviour
{
    //平滑移动窗口
    public void StartMove(Vector3 startVec, Vector3 endVec , float time)
    {
        StartCoroutine(CreateMoveCoroutine( startVec, endVec,  time));
    }
    public IEnumerator CreateMoveCoroutine(Vector3 startVec, Vector3 endVec, float time)
    {
        // Moves at a constant rate each second; the position is set before each step, so the first
        // frame shows startVec.
        Vector3 OffsetSpeed = (endVec - startVec) / time;
        float countTime = 0;
        // Frame-sized steps can overshoot, so the end value is set exactly after the loop. With a
        // time of 0, the loop never runs and the object jumps straight to endVec.
        while(countTime < time )
        {
            transform.localPosition = startVec;
            startVec = startVec + OffsetSpeed * Time.deltaTime;
            countTime = countTime + Time.deltaTime;
            yield return 0;
        }
        transform.localPosition = endVec;
    }
    //平滑变色窗口
    public void StartColor(Color startColor, Color endColor, float time)
    {
         StartCoroutine(CreateColorCoroutine( startColor,  endColor,  time));
     }
    public IEnumerator  CreateColorCoroutine(Color startColor, Color endColor, float time)
    {

        Color OffsetSpeed = (endColor - startColor) / time;
        float countTime = 0;
        // Only RectMesh components on this GameObject, not on its children, are recoloured, and
        // all of them get the same colour each frame.
        RectMesh[] Rect = GetComponents<RectMesh>();
        while (countTime < time)
        {
            for(int i = 0; i < Rect.Length; i++)
            {
                Rect[i].Color = startColor;
                
            }

            startColor = startColor + OffsetSpeed * Time.deltaTime;
            countTime = countTime + Time.deltaTime;
            yield return 0;
        }
        for(int i = 0; i < Rect.Length; i++)
        {
            Rect[i].Color = endColor;
        }
    }
}
