/*
 * Shows a 2D actor model under actorRoot, built from a role template id and from clothing given
 * either as ClothingInfo or as a whole ActorVo. The first Init creates the actor through
 * SceneController and keeps it. Later calls edit and rebone that same actor instead of creating
 * another. A template id of 0 goes to Del, which hides the root and marks the cell deleted, and
 * any later Init with a real id shows it again.
 */
using UnityEngine;
using rpc;
using Game2D;

public class RoleShowCell : MonoBehaviour
{
    public Transform actorRoot;

    /// <summary>
    /// Taken from each Init's argument and reset to 0 by Del.
    /// </summary>
    public long guid;
    [HideInInspector]
    public bool del;

    protected virtual void Reset()
    {
        actorRoot = transform.Find("Root");
    }

    #region RoleShowCell的Actor处理

    /// <summary>
    /// The single actor this cell owns; it is null until the first Init with a nonzero id, and Del
    /// only hides it, never clears it.
    /// </summary>
    private Actor m_Cache;

    public virtual void Init(int templateId, bool bUiScale = false, long guid = 0)
    {
        Init(templateId, (ClothingInfo)null, bUiScale, guid);
    }

    public virtual void Init(int templateId, ClothingInfo cloth, bool bUiScale = false, long guid = 0)
    {
        if (templateId == 0)
        {
            Del();
            return;
        }

        // This static value is shared by everything that reads SceneGlobal, and it is set on every
        // Init, not only for this cell.
        SceneGlobal.scaleType = MapScaleType.City;
        this.guid = guid;

        RoleData roleData = RoleCache.instance.GetRoleData(templateId);
        if (this.m_Cache == null)
        {
            ActorVo actorVo = new ActorVo();
            actorVo.id = templateId;
            actorVo.job = roleData.job;
            if (cloth != null)
            {
                actorVo.clothBoneName = roleData.bonesName;
                actorVo.SetClothingInfo(cloth);
            }
            else
            {
                actorVo.RemoveClothing();
                actorVo.clothBoneName = roleData.bonesName;
            }
            actorVo.bAddBoxCollider = false;

            // The actor is created without a box collider at actorRoot's origin, and bUiScale is
            // passed on to the factory.
            this.m_Cache = SceneController.instance.CreateActorUI(actorVo, actorRoot.gameObject, Vector3.zero, true, bUiScale);
        }
        else
        {
            // On reuse the existing actor data is edited in place, then ChangeBone applies the
            // bones again with the template's uiScale when bUiScale is set, or with its normal
            // scale otherwise.
            ActorVo actorVo = this.m_Cache.actor;
            actorVo.id = templateId;
            actorVo.job = roleData.job;
            if (cloth != null)
            {
                actorVo.clothBoneName = roleData.bonesName;
                this.m_Cache.actor.Copy(actorVo);
                actorVo.SetClothingInfo(cloth);
            }
            else
            {
                actorVo.RemoveClothing();
                actorVo.clothBoneName = roleData.bonesName;
                this.m_Cache.actor.Copy(actorVo);
            }
            this.m_Cache.GetActorBehaviour().body.transform.localScale = Vector3.zero;
            this.m_Cache.ChangeBone(actorVo.clothBoneName, !bUiScale ? roleData.scale : roleData.uiScale);
        }
        // The root is shown again in case an earlier Del hid it.
        actorRoot.gameObject.SetActive(true);

        this.del = false;
    }

    /// <summary>
    /// Follows the same flow as the ClothingInfo overload, but the clothing comes from a whole
    /// ActorVo through SetClothing, and the bone name always comes from the template.
    /// </summary>
    public virtual void Init(int templateId, ActorVo cloth, bool bUiScale = false, long guid = 0)
    {
        if (templateId == 0)
        {
            Del();
            return;
        }

        SceneGlobal.scaleType = MapScaleType.City;
        this.guid = guid;

        RoleData roleData = RoleCache.instance.GetRoleData(templateId);
        if (this.m_Cache == null)
        {
            ActorVo actorVo = new ActorVo();
            actorVo.id = templateId;
            actorVo.job = roleData.job;
            actorVo.clothBoneName = roleData.bonesName;
            actorVo.SetClothing(cloth);
            actorVo.bAddBoxCollider = false;

            this.m_Cache = SceneController.instance.CreateActorUI(actorVo, actorRoot.gameObject, Vector3.zero, true, bUiScale);
        }
        else
        {
            ActorVo actorVo = this.m_Cache.actor;
            actorVo.id = templateId;
            actorVo.job = roleData.job;
            actorVo.clothBoneName = roleData.bonesName;
            this.m_Cache.actor.Copy(actorVo);
            actorVo.SetClothing(cloth);
            this.m_Cache.GetActorBehaviour().body.transform.localScale = Vector3.zero;
            this.m_Cache.ChangeBone(actorVo.clothBoneName, !bUiScale ? roleData.scale : roleData.uiScale);
        }
        actorRoot.gameObject.SetActive(true);

        this.del = false;
    }

    #endregion

    /// <summary>
    /// The actor is hidden, not destroyed, so the next Init can reuse it.
    /// </summary>
    public virtual void Del()
    {
        guid = 0;
        actorRoot.gameObject.SetActive(false);
        del = true;
    }
}
