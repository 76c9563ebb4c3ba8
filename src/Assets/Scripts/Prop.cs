/*
 * Plain data holder pairing a float factor with a Vector3 power, both set by the constructor and
 * writable later.
 */
using UnityEngine;

/// <summary>
/// 一般数据道具的基类，包含不同种类型、颜色的道具基本数据
/// </summary>
public class Prop
{
    float _factor;
    Vector3 _power;
    public Prop(float facotr,Vector3 power)
    {
        this.factor = facotr;
        this.power = power;
        
    }
    public float factor
	{
		get{ return _factor;}
		set{ _factor = value;}
	}
	public Vector3 power
	{
		get{ return _power;}
		set{ _power = value;}
	}
}
