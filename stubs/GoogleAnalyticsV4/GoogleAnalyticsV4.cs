// Stand-in for the Google Analytics v4 plugin: an empty component (the scripts only use it as a field type).
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
}
