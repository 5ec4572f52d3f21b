// Stand-in for UnityEngine.Analytics.AnalyticsTracker, the analytics service's component: it prints the
// event it would send.
namespace UnityEngine.Analytics
{
    public sealed class AnalyticsTracker : MonoBehaviour
    {
        public string eventName;

        public void TriggerEvent() => System.Console.WriteLine("Analytics: event " + eventName);
    }
}
