/*
 * Exposes a public callName string; Start and the click handler are empty.
 */
using UnityEngine;
public class GAMoreGames : MonoBehaviour
{
    public string callName;
    void Start()
    {
    }
    public void OnClickedShowLog(){
    }
}
