/*
 * Spawns the elimination UI on wake and maps back to the exit dialog, then pops that back entry on
 * destroy.
 */
using UnityEngine;

public class EliminationSceneEntry : MonoBehaviour
{
    private void Awake()
    {
        Instantiate(UIPrefabManager.Load("Elimination/EliminationUI", false, true));
        BackController.PushBackEvent(() => EliminationMatchController.ShowExitDialog(), 10);
    }

    private void OnDestroy()
    {
        BackController.Pop(10);
    }
}
