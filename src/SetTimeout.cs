/*
 * Calls an Action once after a delay through a SetTimeout component on MainEntry's object, tracked
 * in a static Action-keyed dictionary so restarting replaces a pending call and Clear cancels it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SetTimeout : MonoBehaviour
{
	private Action fun;
	private static Dictionary<Action, SetTimeout> functionDict = new Dictionary<Action, SetTimeout>();
	/// <summary>
	/// 开始计时
	/// </summary>
	/// <param name="function"></param>
	/// <param name="delay">延时时间</param>
	public static void Start(Action function, float delay, bool isIgnoreTimeScale = true)
	{
		Clear(function);
		if (function == null)
		{
			return;
		}
		if (MainEntry.Instance == null)
		{
			return;
		}

		SetTimeout instance = MainEntry.Instance.gameObject.AddComponent<SetTimeout>();
		instance.Add(function, delay,isIgnoreTimeScale);
		functionDict.Add(function, instance);
	}
	/// <summary>
	/// 清除setTimeout
	/// </summary>
	/// <param name="function"></param>
	public static void Clear(Action function)
	{
		if (function == null)
		{
			return;
		}
		if (functionDict.ContainsKey(function))
		{
			var timer = functionDict[function];
			functionDict.Remove(function);
			GameObject.Destroy(timer);
			timer.fun = null;
		}
	}

	/// <summary>
	/// 添加setTimeout
	/// </summary>
	/// <param name="function"></param>
	/// <param name="delay">延时时间</param>
	public void Add(Action function, float delay, bool isIgnoreTimeScale = true)
	{
		fun = function;
		// Without ignoring scale, 2 s at timeScale 0.5 becomes 1 s, fixed when the timer starts.
		var targetDelay = (isIgnoreTimeScale) ? delay : delay * Time.timeScale;
		this.Invoke("Execute", targetDelay);
	}

	void Execute()
	{
		if (fun != null)
		{
			fun();
		}
		// If fun restarted its own timeout, that Start already cleared this component and nulled
		// fun, so this call gets null and the new timer survives.
		Clear(fun);
	}
}
