// Stand-in for UnityEngine.RuntimePlatform: the platforms the game tells apart, and the Linux player this
// machine is.
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        WindowsEditor,
        IPhonePlayer,
        Android,
        WSAPlayerX86,
        WSAPlayerX64,
        WSAPlayerARM,
        LinuxPlayer
    }
}
