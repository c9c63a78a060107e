using UnityEngine;

/// <summary>
/// Shared project state: the scene's ActiveThisInScene and whether ads have been removed.
/// </summary>
public static class ProjectManager
{
    public static ActiveThisInScene activeInScene;

    public static bool isRemoveAdsPurchased()
    {
        return PlayerPrefs.GetInt("RemoveAds") == 1;
    }
}
