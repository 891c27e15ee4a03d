/*
 * Repeats an Action by adding a SetInterval component to MainEntry's object and driving it with
 * InvokeRepeating; a static dictionary keyed by the Action tracks each component so Clear can
 * destroy it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SetInterval : MonoBehaviour
{

	private Action fun;
	private static Dictionary<Action, SetInterval> functionDict = new Dictionary<Action, SetInterval>();
	/// <summary>
	/// 启动setInterval
	/// </summary>
	/// <param name="function"></param>
	/// <param name="delay">时间间隔</param>
	public static void Start(Action function, float delay, bool isIgnoreTimeScale = true)
	{
		// Clearing first keeps one timer per Action and stops Dictionary.Add from throwing on a
		// repeated key; equal delegates, with the same method and target, share a key.
		Clear(function);
		if (function == null)
		{
			return;
		}

		if(MainEntry.Instance == null)
        {
			return;
        }
		//在入口物体上挂载脚本
		SetInterval instance = MainEntry.Instance.gameObject.AddComponent<SetInterval>();
		instance.Add(function, delay, isIgnoreTimeScale);
		functionDict.Add(function, instance);
	}
	/// <summary>
	/// 清除setinterval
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
			// Destroy waits until the end of the frame, so nulling fun also silences any Execute
			// before then.
			timer.fun = null;
		}
	}
	/// <summary>
	/// 添加setinterval
	/// </summary>
	/// <param name="function"></param>
	/// <param name="delay">时间间隔</param>
	public void Add(Action function, float delay, bool isIgnoreTimeScale = true)
	{
		fun = function;
		var targetDelay = (isIgnoreTimeScale)? delay: delay * Time.timeScale;
		this.InvokeRepeating("Execute", targetDelay, targetDelay);
	}

	void Execute()
	{
		if (fun != null)
		{
			fun();
		}
	}
}
