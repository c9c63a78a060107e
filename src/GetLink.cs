using UnityEngine;

/// <summary>
/// Store links of the game itself.
/// </summary>
public static class GetLink
{
    public static string myRatingUrl
    {
        get { return "market://details?id=" + Application.identifier; }
    }
}
