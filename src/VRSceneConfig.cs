/*
 * Keeps the start scene and VR flag in static fields, so setters on any instance change shared
 * values.
 */
using UnityEngine;

public class VRSceneConfig
{
    public static string startScene = "";

    public void SetVR(bool vrState)
    {
        vrEnabled = vrState;
    }
    public void SetStartScene(string sceneName)
    {
        startScene = sceneName;
    }
    
    public static bool vrEnabled;
}
