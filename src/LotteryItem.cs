/*
 * Shows one lottery result card, either an item or a role, and later plays an effect based on its
 * quality. InitItem or InitRole toggles the matching child object, sets the background, quality
 * color, icon and name, and records the quality. ShowEffect then schedules activation of the S, SS
 * or SSS effect from that recorded quality, so it must follow an Init call.
 */
using UnityEngine;

public class LotteryItem : MonoBehaviour
{
    public UISprite BG;
    public UISprite Sprite_Quality;
    public UISprite Sprite_QualityIcon;
    public GameObject ItemGo;
    public GameObject RoleGo;

    public UITexture ItemPic;
    public UILabel Label_Name;

    /// <summary>
    /// Starts at C, which matches no effect case, so an uninitialized card shows no effect.
    /// </summary>
    private eQuality quality = eQuality.C;
    public GameObject Effec_S;
    public GameObject Effec_SS;
    public GameObject Effec_SSS;

    public void InitItem(ItemBase ib)
    {
        ItemGo.SetActive(true);
        RoleGo.SetActive(false);
        BG.spriteName = "UI_character_card_random_s";
        // The integer value of the quality enum indexes both the color and icon lookups.
        Sprite_Quality.color = ConstantManager.Instance.mColorsDict[((int)ib.m_Quality)];
        Sprite_QualityIcon.spriteName = ConstantManager.Instance.mQulityIcon[((int)ib.m_Quality)];
        // The texture is loaded synchronously from the item's asset name and then sized to a fixed
        // 122 by 122.
        ItemPic.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + ib.m_AssetName) as Texture;
        ItemPic.SetDimensions(122, 122);
        Label_Name.text = Language.Lang(ib.m_NameId);
        Label_Name.color = Sprite_Quality.color;

        quality = ib.m_Quality;
    }

    public void InitRole(Role role)
    {
        ItemGo.SetActive(false);
        RoleGo.SetActive(true);
        BG.spriteName = role.GetEquipViewCardName();
        // Quality is read as a number from the role's base attributes and cast back to eQuality at
        // the end.
        int q = (int)role.attr_base[rpc.AttrType.AT_Quality];
        Sprite_Quality.color = ConstantManager.Instance.mColorsDict[q];
        Sprite_QualityIcon.spriteName = ConstantManager.Instance.mQulityIcon[q];

        // mName is parsed as a language id; a non-numeric name throws.
        Label_Name.text = Language.Lang(int.Parse(role.mName));
        Label_Name.color = Sprite_Quality.color;

        GameObject go = CreateRoleItem(role, RoleGo);
        // Reparenting and resetting local position and scale place the model at the card's origin
        // at unit scale.
        go.transform.parent = RoleGo.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;

        quality = (eQuality)q;
    }


    GameObject CreateRoleItem(Role role, GameObject parent)
    {
        if (role == null) { return null; }

        // Builds a fresh actor description that copies the role's index, id and equipment
        // textures, with isLeft set and no box collider.
        Game2D.ActorVo actorVo = new Game2D.ActorVo();
        actorVo.index = role.mIndex;
        actorVo.id = role.mRoleID;
        actorVo.isLeft = true;
        actorVo.bAddBoxCollider = false;

        //穿戴武器模型
        actorVo.mainWeaponTextureName = role.actorVo.mainWeaponTextureName;
        actorVo.deputyWeaponTextureName = role.actorVo.deputyWeaponTextureName;
        actorVo.clothBoneName = role.actorVo.clothBoneName;

        //显示角色
        GameObject roleGameObj = Game2D.SceneController.instance.CreateActorUI(actorVo, parent, Vector3.zero, true,false).gameObject;
        roleGameObj.AddComponent<SetRenderQueue>().RenderQueue = 3004;

        return roleGameObj;
    }

    public void ShowEffect(float delay)
    {
        // Invoke finds the method by name and calls it without arguments after delay seconds,
        // which reaches the parameterless overload below; quality is read when it fires.
        Invoke("ShowEffect",delay);
    }

    void ShowEffect()
    {
        // Only S, SS and SSS have effects; other qualities leave all three untouched.
        switch (quality)
        {
            case eQuality.S:
                Effec_S.SetActive(true);
                break;
            case eQuality.SS:
                Effec_SS.SetActive(true);
                break;
            case eQuality.SSS:
                Effec_SSS.SetActive(true);
                break;
        }
    }
}
