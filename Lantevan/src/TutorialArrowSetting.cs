/*
 * Holds public position, rotation and from/to vectors, with no logic of its own.
 */
using UnityEngine;

public class TutorialArrowSetting : object {
    // Fields
    public Vector2 position;
    public Vector3 rotation;
    public Vector3 fromPosition;
    public Vector3 toPosition;

    // Methods
    public TutorialArrowSetting() {
    }
}
