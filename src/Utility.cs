using UnityEngine;

public static class Utility
{
    /// <summary>
    /// True in the frame the mouse is released over the collider.
    /// </summary>
    public static bool isClicked_2D(Collider2D collider)
    {
        return Input.GetMouseButtonUp(0) && collider.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
    }
}
