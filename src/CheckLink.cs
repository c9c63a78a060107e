using UnityEngine;

/// <summary>
/// Shows the scene's ActiveThisInScene object only while a more-games link is stored.
/// </summary>
public class CheckLink : MonoBehaviour
{
    void CheckNow()
    {
        ProjectManager.activeInScene.gameObject.SetActive(PlayerPrefs.GetString("Game1Url") != string.Empty);
    }
}
