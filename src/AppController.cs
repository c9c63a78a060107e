/// <summary>
/// Holds app-wide state: isDialogue is set while a dialog owns the back key.
/// </summary>
public static class AppController
{
    public static bool isDialogue = false;
}
