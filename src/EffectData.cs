/*
 * Describes one visual effect and builds it from a tab-separated config row, reading fixed columns
 * in order; fadeoutTime, interval and delayShowTime are not read by NewData and keep their zero
 * defaults.
 */
using System;
using System.Globalization;

public class EffectData
{
    public string id;      // 编号
    public string name;    // 特效名称
    public bool isFollowCamera; // 是否跟随相机
    public bool isLoop;     // 是否循环
    public EffectBulletType bulletType;
    public float bulletSpeed;
    public bool isFollowActor;
	public string seName;   // 特效音效名

    public EffectPosition position = EffectPosition.Foot;
    public float fadeoutTime;
    public float interval;
    public float delayShowTime;

    public static EffectData NewData(string data)
    {
        EffectData tmpData = new EffectData();
        // A null or empty row returns an object whose only set value is the default position Foot.
        if ( string.IsNullOrEmpty(data)) {
            return tmpData;
        }
        string[] objStr = data.Split('\t');
        int index = 0;
        tmpData.id = objStr[index++];
        tmpData.name = objStr[index++];
        // A flag is true only for the text 1, so 0 and 2 both give false; a row with fewer than
        // nine columns throws IndexOutOfRangeException.
        tmpData.isFollowCamera = int.Parse(objStr[index++]) == 1;
        tmpData.position = (EffectPosition)int.Parse(objStr[index++]);
        tmpData.isLoop = int.Parse(objStr[index++]) == 1;
        tmpData.bulletType = (EffectBulletType)int.Parse(objStr[index++]);
        tmpData.bulletSpeed = float.Parse(objStr[index++], CultureInfo.InvariantCulture);
        tmpData.isFollowActor = int.Parse(objStr[index++]) == 1;
		// The last column can keep the line's carriage return when rows are split on newline
		// alone, so it is stripped from the sound name.
		tmpData.seName = objStr[index++].Replace("\r",string.Empty);
        return tmpData;
    }
}
