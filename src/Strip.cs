/*
 * Animates a UISprite's width through a list of Config steps, each going linearly from srcLength
 * to destLength over its time. The static Move adds the component if it is missing and starts it.
 * Update then moves through the steps frame by frame, calling the callback with the step index and
 * the fraction done, and ends each step by snapping to destLength. Looping restores the width the
 * sprite had when move was called and starts over. Otherwise the list is dropped and the component
 * goes idle.
 */
using UnityEngine;
using System.Collections.Generic;

public class Strip : MonoBehaviour
{
    /// <summary>
    /// Used as srcLength to mean the step starts from the sprite's width at that moment.
    /// </summary>
    public const float CURRENT_LENGTH = -123456.78f; //代表采用读取的精灵的长度

	public class Config
	{
		public float srcLength;	//初始长度，大于等于0时生效，等于-123456.78时，代表采用读取的精灵的长度
		public float destLength;	//移动后长度
		public float time;	//动画播放时间
		
		public Config(float srcLength,float destLength, float time)
		{
			this.srcLength = srcLength;
			this.destLength = destLength;
			this.time = time;
		}
	}
	
	UISprite uiSprite;
	List<Config> paramList;
	int paramIndex = 0;
	float playTime = 0;	//播放时间(秒)
	bool isLoop;
	int lastLength;
    float curLength = 0; //当前长度
	SlideStripCallback callback;
	Object param;
	
	void Awake()
	{
		uiSprite = gameObject.GetComponent<UISprite>();
	}
	
	static void DefaultCallback(int index, float timePercent, Object param)
	{
		
	}
	
	public static void Move(GameObject go, List<Config> paramList, bool isLoop = false, SlideStripCallback callback = null, Object param = null)
	{		
		Strip strip = go.GetComponent<Strip>();
		if(strip == null)
			strip = go.AddComponent<Strip>();
		strip.move(paramList, isLoop,callback,param);
	}
	
	public void move(List<Config> paramList, bool isLoop = false, SlideStripCallback callback = null, Object param = null)
	{
		// The sprite is found in Awake, so without a UISprite the call does nothing.
		if(uiSprite == null)
			return;
		
		this.paramList = paramList;
		this.isLoop = isLoop;
		// A do-nothing callback lets Update call it without null checks.
		this.callback = callback == null ? new SlideStripCallback(Strip.DefaultCallback) : callback;
		this.param = param;
					
		paramIndex = 0;
		playTime = 0;
		// Remembered as the width to restore at the start of each loop.
		lastLength = uiSprite.width;
	}
	
	void Update()
	{
		if(paramList != null && paramList.Count > 0)
		{
			// A playTime of 0 marks the first frame of a step.
			if(playTime == 0)
			{
				if(paramList[paramIndex].srcLength == CURRENT_LENGTH)
                {
                    // The Config itself is changed here, so on later loops this step starts from
                    // the width recorded the first time.
                    paramList[paramIndex].srcLength = uiSprite.width;
                }
                else
                { 
                    uiSprite.width = (int)(paramList[paramIndex].srcLength);
                }
            }
			
			playTime += Time.deltaTime;

            // A step with time 0 or less finishes on its first frame.
            if (playTime >= paramList[paramIndex].time)
            {
                callback(paramIndex, 1, param);
                uiSprite.width = (int)(paramList[paramIndex].destLength);
                playTime = 0;
                
				paramIndex++;
				if(paramIndex >= paramList.Count)
				{
					if(isLoop)
					{
						paramIndex = 0;
						// The width is restored before the first step runs again.
						uiSprite.width = lastLength;
					}
					else
					{
						paramList = null;
					}
				}
			}
			else
			{
				callback(paramIndex, playTime/paramList[paramIndex].time, param);
                // Example: src 100, dest 200, time 2, playTime 0.5 gives width 125.
                uiSprite.width = (int)((playTime * (paramList[paramIndex].destLength - paramList[paramIndex].srcLength) / paramList[paramIndex].time) + paramList[paramIndex].srcLength);
            }
		}
	}

    public void setWidth(int width)
    {
        uiSprite.width = width;
    }
}
