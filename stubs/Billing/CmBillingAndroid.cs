// Stand-in for the China Mobile billing SDK bridge: answers as PlatformChannelMrg does.
using UnityEngine;

public class CmBillingAndroid
{
    public static readonly CmBillingAndroid Instance = new CmBillingAndroid();

    /// <summary>The SDK's sound setting; a test may turn it off.</summary>
    public static bool MusicEnabled = true;

    public void DoBilling(bool useSms, bool isRepeated, string code, string cpParam, string objectName, string method)
    {
        Debug.Log("CmBillingAndroid.DoBilling " + code);
        EngineHost.SendLater(objectName, method, code + "|" + PlatformChannelMrg.TestAnswer);
    }

    public bool IsMusicEnabled()
    {
        return MusicEnabled;
    }
}
