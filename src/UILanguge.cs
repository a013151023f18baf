/*
 * Fills labels from the language table on Awake. Each entry pairs a label with an ID string. A
 * numeric ID is looked up; any other text is used as written.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ItemLabel
{
    [SerializeField]
    private UILabel mTarget;

    [SerializeField]
    private string languageId;

    public UILabel Target { get { return mTarget; } set { mTarget = value; } }
    public string Id { get { return languageId; } set { languageId = value; } }

    public void Clear()
    {
        mTarget = null;
        languageId = string.Empty;
    }
}

[ExecuteInEditMode]
public class UILanguage : MonoBehaviour
{
    public List<ItemLabel> listLabel = new List<ItemLabel>();

    void Awake()
    {
        foreach (ItemLabel label in listLabel)
        {
            int id;
            // For example, "12" displays Language.Lang(12), while "Hello" is shown unchanged.
            label.Target.text = int.TryParse(label.Id, out id) ? Language.Lang(id) : label.Id;
        }
    }
}
