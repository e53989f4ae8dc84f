// Placeholders for the namespaces of SDKs that the game's scripts name in using lines but do not call:
// Unity's scene management, Unity Ads and Firebase Analytics. Each holds one empty class.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
    }
}

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
    }
}
