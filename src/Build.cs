/*
 * A home-screen building icon that stays greyed out, showing its unlock level, while the main
 * role's level is below the level BuildManager.homeLimitLevel gives for its BuildState. Awake
 * registers for the BnameFlash event and saves the original colours before Init can grey them.
 * FlashBuildState restores those colours once the level is reached. OnDestroy unregisters the
 * handler.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Build : MonoBehaviour {
    public UILabel txt;
    public UILabel txtName;
	public BuildManager.BuildState m_State;
	public GameObject NewIcon;
    public List<Material> materialList;
    public List<Shader> shaderList;
	public GameObject Effect;
    public UITexture Text;
    public Color txtColor;
    public Color iconColor;
    public BoxCollider _collider;
    Color txtOrgColor;
    Color iConOrgColor;
	bool IsOpen = true;

    /// <summary>
    /// Editor context-menu helper that fills the references from the child paths Icon,
    /// Icon/Limite_Level and Icon/Name and sets the default grey tints.
    /// </summary>
    [ContextMenu("MyReset")]
    void MyReset() 
    {
        Text = transform.Find("Icon").GetComponent<UITexture>();
        _collider = transform.Find("Icon").GetComponent<BoxCollider>();
        txt = transform.Find("Icon/Limite_Level").GetComponent<UILabel>();
        txtName = transform.Find("Icon/Name").GetComponent<UILabel>();
        txtColor = new Color(0.8f, 0.8f, 0.8f);
        iconColor = new Color(0.5f, 0.5f, 0.5f);
    }

	void Awake () 
	{
        OZEventManager.Instance.register(OZEventID.BnameFlash, new OZEventManager.EventHandler(FlashBuildState));
        // Must run before Init, which may overwrite these colours with the grey tints.
        iConOrgColor = Text.color;
        txtOrgColor = txtName.color;
		//如果未解锁则变灰色并置换字,等级可用
        Init();
	}

    void Init() {
        // B_Dispark returns 1 for locked and 0 for open. That value also indexes materialList or
        // shaderList.
        int disparkState = -1;
        disparkState = B_Dispark(m_State);
        ChengeText(disparkState);
        _collider.enabled = true;
        txt.gameObject.SetActive(false);
        if (disparkState == 1)
        {
			if (NewIcon != null) {
				NewIcon.SetActive (false);
			}
			if (Effect != null) {
              Effect.SetActive(false);
            }
            _collider.enabled = false;
            txtName.color = txtColor;
            txt.gameObject.SetActive(true);
            // The lookup uses the enum name as key. A BuildState missing from the table throws
            // KeyNotFoundException.
            txt.text = Language.Lang(1571261, BuildManager.Instance.homeLimitLevel[m_State.ToString()]);
            Text.color = iconColor;
            IsOpen = false;
        }
    }

    void OnDestroy() {
        OZEventManager.Instance.unregister(OZEventID.BnameFlash, new OZEventManager.EventHandler(FlashBuildState));
    }
    void FlashBuildState(int i, params System.Object[] level)
    {
		// The event arguments are ignored. The building unlocks only once, on the first event
		// after the level requirement is met.
		if (!IsOpen && B_Dispark(m_State) == 0)
        {

            int disparkState = -1;
            disparkState = B_Dispark(m_State);
            if (Text)
            {
                Text.color = iConOrgColor;
            }
            ChengeText(disparkState);
            _collider.enabled = true;
            txtName.color = txtOrgColor;
            txt.gameObject.SetActive(false);
            IsOpen = true;
        }
    }

    public int B_Dispark(BuildManager.BuildState State)
    {
		// If there is no player yet, the result is 0, so the building counts as open.
		if (Account.instance.mPlayer!=null && Account.instance.mPlayer.getMainRole().mLevel < BuildManager.Instance.homeLimitLevel[m_State.ToString()])
        {
            return 1;
        }
        return 0;
    }

    void ChengeText(int index)
    {
        if (index == -1)
        {
            return;
        }
        // Material wins over shader. With two materials, index 1 uses materialList[1]; with no
        // materials and two shaders, it uses shaderList[1]; otherwise nothing changes.
        if (materialList.Count > index)
        {
            Text.material = materialList[index];
        }
        else if (shaderList.Count > index)
        {
            Text.shader = shaderList[index];
        }
    }
	 
}
