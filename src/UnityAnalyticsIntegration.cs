/*
 * Component whose Start is empty, so attaching it runs nothing.
 */
using UnityEngine.Analytics;
using UnityEngine;

public class UnityAnalyticsIntegration: MonoBehaviour 
{
	void Start ()
    {
    }
}
