/// <summary>
/// The reply of the ad settings server; each field is named as the static it fills.
/// </summary>
[System.Serializable]
public class AdApi
{
    public bool US;
    public int Type;
    public bool DifferentAdmobId;
    public string ApiAdmobId;
    public string NewGameLink;
}
