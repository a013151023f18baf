/*
 * Per-frame pump kept alive across scenes: advances the DragonBones clock, handles incoming
 * protocol only while connected, and runs a ping test every frame.
 */
using UnityEngine;
using CydaVik;

public class UpdateGame : MonoBehaviour
{
    void Update()
    {
        DragonBones.Animation.WorldClock.Clock.AdvanceTime(Time.deltaTime);
        if (UnityNetWork.instance.IsNetConnect())
        {
            UnityNetWork.instance.MyProtocol.AnalyzeProtocol();
        }
        GameClient.instance.PingTest();              
    }

    void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
    }

}
