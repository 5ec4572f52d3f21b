// Stand-in for UnityEngine.Handheld: the phone's vibration motor, counted and printed.
namespace UnityEngine
{
    public static class Handheld
    {
        public static int VibrateCount { get; private set; }

        public static void Vibrate()
        {
            VibrateCount++;
            System.Console.WriteLine("Handheld: vibrate");
        }
    }
}
