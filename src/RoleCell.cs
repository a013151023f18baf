/*
 * One slot in a role list that shows either an add-role placeholder or a UIRole model built from a
 * Role, never both at once. Init can be called again at any time and replaces the model it built
 * before.
 */
using UnityEngine;
using rpc;

public class RoleCell : MonoBehaviour
{
    public GameObject addRole;
    public Transform roleRoot;
    public UIEventTrigger eventTrigger;
    public UIRole role;

    void Reset()
    {
        addRole = transform.Find("AddRole").gameObject;
        roleRoot = transform.Find("RoleRoot");
        eventTrigger = gameObject.GetComponent<UIEventTrigger>();
    }

    void Awake()
    {
        Init(null, RolesPanelPosType.Main);
    }

    public void Init(Role role, RolesPanelPosType rppt)
    {
        // roleRoot holds at most the one model this cell created, and that model is destroyed
        // before a new one is added.
        if (roleRoot.childCount == 1)
        {
            Destroy(roleRoot.GetChild(0).gameObject);
            this.role = null;
        }
        if (role == null)
        {
            addRole.SetActive(true);
        }
        else
        {
            addRole.SetActive(false);
            GameObject roleO = UIRole.New();
            Transform roleT = roleO.transform;
            roleT.parent = roleRoot;
            roleT.localPosition = Vector3.zero;
            roleT.localRotation = Quaternion.identity;
            roleT.localScale = Vector3.one;
            this.role = roleO.GetComponent<UIRole>();
            // The model's collider is turned off so the model itself takes no touches.
            this.role.GetComponent<BoxCollider>().enabled = false;
            this.role.Init(role, rppt, false);
        }
    }
}
