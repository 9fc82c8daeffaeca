/*
 * Spinner that rotates itself around z at 180 degrees per second while shown.
 */
using UnityEngine;
using System.Collections;

public class NetworkCircle : MonoBehaviour {
    public void Show()
    {
        gameObject.SetActive(true);
        // Under an inactive parent the object is not active in the hierarchy, and the rotation
        // coroutine is not started.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        StartCoroutine(RoutineLoopRotate());
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    IEnumerator RoutineLoopRotate()
    {
        while (true)
        {
            transform.Rotate(new Vector3(0f, 0f, 180f * Time.deltaTime));
            yield return 0;
        }
    }
}
