/*
 * Runs one skill's cooldown mask. PrepareCD fills the mask to mark a skill waiting to be used, and
 * RunCD starts a timed countdown. Update then sets fillAmount to remaining time over total time
 * each frame. When the countdown reaches zero, or at once if RunCD gets zero, handler is called
 * with the skill id. StopCD and ContinueCD pause and resume by toggling isCDing while curTime is
 * kept.
 */
using System;
using UnityEngine;

public class SkillCD : MonoBehaviour
{
    public UISprite m_SkillCD;
    public SkillCDEnd handler;

    private int skillId;
    private float time;
    private float curTime;

    public bool isCDing;


    void Awake()
    {
        m_SkillCD.fillAmount = 0;
    }

    public float GetCurCDTime()
    {
        return curTime;
    }

    #region 技能
    private bool isPrepare;

    public bool GetIsPrepare()
    {
        return isPrepare;
    }

    /// <summary>
    /// Returns false and changes nothing while a cooldown runs or a prepare is already pending;
    /// only a fresh prepare returns true.
    /// </summary>
    public bool PrepareCD()
    {
        if (isCDing)
        {
            return false;
        }

        if (isPrepare)
        {
            return false;
        }


        m_SkillCD.fillAmount = 1;
        isPrepare = true;

        return isPrepare;
    }

    public void CancelPrepareCD()
    {
        if (!isPrepare || isCDing)
        {
            return;
        }

        m_SkillCD.fillAmount = 0;

        isPrepare = false;
    }

    public void RunCD(int skillId, float time)
    {
        if (time > 0)
        {
            this.skillId = skillId;
            this.time = time;
            this.curTime = time;
        }
        else if (time == 0)
        {
            if (handler != null)
            {
                handler(skillId);
            }
            return;
        }
        else
        {
            throw new Exception("CD时间不能小于0");
        }

        isCDing = false;

        m_SkillCD.fillAmount = 1;

        isCDing = true;

        isPrepare = false;
    }

    void Update()
    {
        if (isCDing)
        {
            curTime -= Time.deltaTime;

            if (time < 0)
            {
                m_SkillCD.fillAmount = 0;
            }
            else
            {
                // Example: with time 4 s, after 1 s of frames curTime is 3, so the mask is 0.75
                // full.
                m_SkillCD.fillAmount = curTime / time;
            }



            if (curTime <= 0)
            {
                isCDing = false;
                if (handler != null)
                {
                    handler(skillId);
                }
            }
        }
    }
    #endregion

    public void StopCD()
    {
        isCDing = false;
    }

    public void ContinueCD()
    {
        isCDing = true;
    }

    public void EndCD()
    {
        isCDing = false;
        time = 0;
        m_SkillCD.fillAmount = 0;
    }
}
