using System;

/// <summary>
/// The game's hub to its platform plugins: named application events (like "application.logon")
/// are broadcast to whichever plugin listens.
/// </summary>
public static class Plugins
{
    public class EventCenter
    {
        public event Action<string> delegateOnEvent;

        public void BroadCast(string eventName)
        {
            if (delegateOnEvent != null) delegateOnEvent(eventName);
        }
    }

    public static readonly EventCenter eventCenter = new EventCenter();
}
