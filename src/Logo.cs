/*
 * Shows a splash overlay under the UI root that steps through three image states during client
 * startup, then advances the global init state and destroys itself. show creates a single instance
 * and calls init, which polls until the client-init flag is set before showTexture1 runs.
 * showTexture1 reaches showTexture2 either after a fixed delay or by polling the nt module. The
 * per-tick update keeps the overlay scaled to the root and hides it once both flags and finished
 * are true. Each callback fires 0.05s after its stage begins.
 */
using payrpc;
using UnityEngine;

public class Logo : MonoBehaviour
{
    private const string RESOURCE_PATH = "Logo/Logo";

    private static GameObject LogoGo;
    public GameObject Texture0;
    public GameObject Texture1;
    public GameObject Texture2;
    public GameObject Blank;

    private NoParamCallback callback1 = null;
    private NoParamCallback callback2 = null;

    private bool finished = false;

    public static void show(NoParamCallback callback1 = null, NoParamCallback callback2 = null)
    {
        // A second show call while an overlay exists is ignored, and so are its callbacks.
        if (LogoGo != null) return;

        LogoGo = Util.LoadGameObject(RESOURCE_PATH);
        LogoGo.transform.parent = GameObject.Find("UIRootAnchor").transform;
        LogoGo.transform.localPosition = Vector3.zero;
        LogoGo.transform.localScale = Vector3.one;
        LogoGo.GetComponent<Logo>().init(callback1, callback2);
    }

    public static void hide()
    {
        Destroy(LogoGo);
        // Clearing the static lets a later show call build a new overlay.
        LogoGo = null;
    }

    private void init(NoParamCallback callback1, NoParamCallback callback2)
    {
        this.callback1 = callback1;
        this.callback2 = callback2;

        Texture0.SetActive(true);
        Texture1.SetActive(false);
        Texture2.SetActive(false);
        Blank.SetActive(true);

        object stateTimer = null;
        // The handle is captured so the lambda can remove its own interval; without that removal
        // showTexture1 would run on every tick.
        stateTimer = MyTimer.SetInterval(gameObject, 0.001f, delegate (object param)
        {
            if (InitGame.instance.ClientInitStated)
            {
                showTexture1();

                MyTimer.Remove(gameObject, stateTimer);
            }
        }, null);

        // A zero interval runs update on every tick until the object is destroyed.
        MyTimer.SetInterval(gameObject, 0f, update, null);
    }

    private void showTexture1(object result = null)
    {
        Texture0.SetActive(false);
        Texture1.SetActive(false);
        Texture2.SetActive(false);

        switch (InitGame.instance.accountType)
        {
            // Momo accounts reach the second image after a fixed 1.2s instead of waiting for the
            // nt module.
            case EAccountType.EAT_Momo:
                Texture1.SetActive(true);
                MyTimer.SetTimeout(gameObject, 1.2f, showTexture2, null);
                break;

            default:
                object stateTimer = null;
                stateTimer = MyTimer.SetInterval(gameObject, 0.001f, (object param) =>
                {
                    if (GameClient.instance.ntModule.isInitialized)
                    {
                        showTexture2();

                        MyTimer.Remove(gameObject, stateTimer);
                    }
                }, null);
                break;
        }

        MyTimer.SetTimeout(gameObject, 0.05f, Util.ConstructOneObjectCallback(callback1), null);
    }

    private void showTexture2(object result = null)
    {
        Texture0.SetActive(false);
        Texture1.SetActive(false);
        Texture2.SetActive(true);

        // finished is the last condition update waits for, so the second image stays up for at
        // least 1.2s.
        MyTimer.SetTimeout(gameObject, 1.2f, delegate (object param)
        {
            finished = true;
        }, null);

        MyTimer.SetTimeout(gameObject, 0.05f, Util.ConstructOneObjectCallback(callback2), null);
    }

    private void update(object param)
    {
        if (Util.checkScaleOnWidth())
        {
            GameObject uiroot = GameObject.Find("UIRootAnchor");
            Vector3 size = uiroot.transform.localScale;
            // For example, a root scale of (0.5, 0.25) gives a y scale of 2.
            LogoGo.transform.localScale = new Vector3(1f, size.x / size.y, 1f);
        }
        else
        {
            LogoGo.transform.localScale = Vector3.one;
        }

        // All three must hold; finished alone is not enough if either module flag is still false.
        if (InitGame.instance.ClientInitStated && GameClient.instance.ntModule.isInitialized && finished)
        {
            Global.initState = InitState.Init_DownloadPackage;
            hide();
        }
    }
}
