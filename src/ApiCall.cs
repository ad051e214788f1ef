using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Reads the ad settings that choose AdsController's network, and the link of the NewGame panel.
/// A failed read changes nothing.
/// </summary>
public class ApiCall : SingletonComponent<ApiCall>
{
    public string AdApiUrl;

    public void GetAdApi()
    {
        StartCoroutine(ReadAdApi());
    }

    IEnumerator ReadAdApi()
    {
        UnityWebRequest request = UnityWebRequest.Get(AdApiUrl);
        yield return request.SendWebRequest();
        if (request.error != null)
        {
            Debug.Log("Ad settings not read: " + request.error);
            yield break;
        }

        AdApi api = JsonUtility.FromJson<AdApi>(request.downloadHandler.text);
        AdsController.US = api.US;
        AdsController.Type = api.Type;
        AdsController.DifferentAdmobId = api.DifferentAdmobId;
        AdsController.ApiAdmobId = api.ApiAdmobId;
        AdsController.AdmobApiReady = true;
        if (!string.IsNullOrEmpty(api.NewGameLink))
        {
            UIController.Instance.NewGameLink = api.NewGameLink;
            UIController.Instance.NewGameApiReady = true;
        }
    }
}
