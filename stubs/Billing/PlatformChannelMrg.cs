// Stand-in for the carriers' billing SDK bridge: no carrier here, every payment answers failed.
using UnityEngine;

public class PlatformChannelMrg : NorberoEngine.Singleton<PlatformChannelMrg>
{
    /// <summary>Result code of every answer: "2" failed. Only a test sets "1" (paid) or "3" (cancelled).</summary>
    public static string TestAnswer = "2";

    /// <summary>The SIM's carrier ("CM", "CU", "CT"): empty, no SIM. Only a test sets one.</summary>
    public static string TestCarrier = string.Empty;

    public void init(string appName, string appId, string appKey)
    {
        Debug.Log("PlatformChannelMrg.init " + appName);
    }

    public string GetIMSI()
    {
        return TestCarrier;
    }

    public int GetPlatformID()
    {
        return 0;
    }

    /// <summary>Answers "code|result" to objectName's method on a later frame, as the SDK's message would.</summary>
    public void Pay(string codeId, string name, string summary, string extra, string objectName, string method)
    {
        Debug.Log("PlatformChannelMrg.Pay " + codeId + " " + name);
        EngineHost.SendLater(objectName, method, codeId + "|" + TestAnswer);
    }

    public void Exit()
    {
        Debug.Log("PlatformChannelMrg.Exit: would show the carrier's exit dialog and quit");
    }

    public void MoreGame()
    {
        Debug.Log("PlatformChannelMrg.MoreGame: would open the carrier's more-games page");
    }
}
