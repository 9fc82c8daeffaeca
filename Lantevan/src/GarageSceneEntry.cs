/*
 * On wake, spawns the garage UI, sets the notification checker from the garage setting and adds
 * task and event components. The back action is registered in Start and popped on destroy.
 */
using UnityEngine;

public class GarageSceneEntry : MonoBehaviour
{
    [SerializeField] 
    private TopNotificationChecker _notificationChecker;
    
	private void Awake()
	{
	    Instantiate(UIPrefabManager.Load("Garage/GarageUI", false, true));
        _notificationChecker.enabled = GaragePageController.IsEnableNotification;
        gameObject.AddComponent<TaskInfoReceiver>();
        gameObject.AddComponent<EventDetector>();
	}

    void Start()
    {
        BackController.PushBackEvent(() => GaragePageController.Back(), 10);
    }
    
    private void OnDestroy()
    {
        BackController.Pop(10);
    }
}
