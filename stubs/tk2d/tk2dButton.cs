// Stand-in for 2D Toolkit's tk2dButton: only the camera it is viewed through.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
    public Camera viewCamera;
}
