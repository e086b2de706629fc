/*
 * Debug GUI with two buttons. The first runs the version check and, unless the result is negative,
 * starts the download with logging callbacks. The second clears every stored PlayerPrefs key.
 */
using TalviNia;
using NorberoEngine;
using UnityEngine;

public class DynamicDownLoadTest : MonoBehaviour
{
    void OnGUI()
    {
        if (GUILayout.Button("DownLoad"))
        {
            DynamicNetManager.Instance.InitManager((int version) =>
            {
                Debug.Log(version);
                // A negative value is the result the version comparison returns when the two
                // versions have different formats.
                if (version < 0)
                {
                    Debug.Log("NO version!");
                    return;
                }

                DynamicNetManager.Instance.StartDownload(() =>
                {
                    Debug.Log("download success");
                }, () =>
                {
                    Debug.Log("download failed");
                }, () =>
                {

                });
            }, () =>
            {
                Debug.Log("To establish the connection");
            }, () =>
            {
                Debug.Log("newWork is error");
            });
        }

        if (GUILayout.Button("DelleteAll"))
        {
            // This also wipes the install flag, the saved version and the per-version download
            // records, so the next run copies the bundled assets again.
            PlayerPrefs.DeleteAll();
        }
    }
}
