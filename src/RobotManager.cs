/*
 * Creates bot accounts one at a time on a timer until 300 exist, giving each a random numeric
 * account, a sequential name and a fixed password, then starts a login item for it. StartRobot must
 * run first, because it copies the server address from LoginManager and creates the account
 * dictionary that CreateRobot uses.
 */
using System.Collections.Generic;

/// <summary>
/// 机器人管理
/// </summary>
public class RobotManager: SingletonBase<RobotManager>
{
	private const uint MAX_ROBOT_COUNT = 300;
	public static string IP;
	public static uint PORT;
	
	private Dictionary<string, RobotModel> accountDic;
	private int curRobotCount = 0;
	private float gapTime = 0.1f;
	
	public void StartRobot()
	{
		IP = LoginManager.IP;
		PORT = LoginManager.PORT;
		accountDic = new Dictionary<string, RobotModel> ();
		CreateRobot ();
	}
	
	private void CreateRobot()
	{
		SetTimeout.Clear(CreateRobot);
		if (curRobotCount >= MAX_ROBOT_COUNT)
			return;
		// Range with int arguments excludes the upper bound, so accounts run from 999 to 9999998.
		string account = UnityEngine.Random.Range (999, 9999999 ).ToString ();
		RobotModel model;
		if (!accountDic.ContainsKey(account)) 
		{
		    model = new RobotModel();
		    model.Account = account; 
		    model.Name = "Robot_" + curRobotCount.ToString(); 
		    model.Password = "123456";
			accountDic.Add (account, model);
		    curRobotCount ++;
		    MainEntry.Instance.StartCoroutine (StartRobotItem (model));
		}
		// A repeated account is skipped and another is tried on the next tick.
		SetTimeout.Start(CreateRobot, gapTime, true);
	}

	System.Collections.IEnumerator StartRobotItem(RobotModel model)
	{
		yield return null;
		RobotLoginItem item = new RobotLoginItem();
		item.Setup(model, IP, PORT);
	}
}
