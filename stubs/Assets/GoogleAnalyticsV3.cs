// Stand-in for the Google Analytics plug-in, an outside service: AnalyticsManager only holds it.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
}
