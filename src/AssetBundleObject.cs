/*
 * Pairs a named bundle with a reference count that Use raises and Release lowers by one.
 */
using UnityEngine;

//bundle对象  loading时使用
public class AssetBundleObject
{
	public string name = string.Empty;
	public AssetBundle assetBundle;	
	public int count;//引用计数
	public AssetBundleObject() {
	}
	
	//引用计数+1
	public void Use() {
		count ++;
	}
	
	//引用计算-1
	public void Release() {
		count --;
	}
}
