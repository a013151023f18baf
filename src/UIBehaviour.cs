/// <summary>
/// 界面需要用到的参数
/// </summary>
using UnityEngine;

public class UIBehaviour :MonoBehaviour
{
    public GameObject uiRoot;
    public Camera uiCamera;

    void Awake()
    {
        // Survives scene loads, and passes its root and camera to UIManager, where
        // BlockManager.Init reads the camera.
        DontDestroyOnLoad(this);
        UIManager.Instance.uiRoot = uiRoot;
        UIManager.Instance.uiCamera = uiCamera;
    }
}
