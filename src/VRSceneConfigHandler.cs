/*
 * Component whose methods write the static start scene and VR flag held by VRSceneConfig.
 */
using UnityEngine;

public class VRSceneConfigHandler : MonoBehaviour {
    
    public void SetStartScene(string scName)
    {
        VRSceneConfig.startScene = scName;
    }

    public void SetVRMode(bool vrState)
    {
        VRSceneConfig.vrEnabled = vrState;
    }
}
