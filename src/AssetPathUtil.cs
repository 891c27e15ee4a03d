/*
 * Builds asset path strings by joining fixed folders under Prefabs/ or Xml/ with a name or numeric
 * id. Only config paths get a file extension added. Setup must run before GetConfigPath or
 * StreamingAssetPath, because the streaming assets root is read only there.
 */
using UnityEngine;


public class AssetPathUtil
{
    ///下面是这个对应的几个模块的文件后缀
	public static string XML_SUFFIX= ".xml";
    public static string BYTES_SUFFIX = ".bytes"; //所有bytes的格式统一定为.bytes

    /**预设位置*/
    private static string _prefabPath = "Prefabs/";
    /**资源特效模块*/
    private static string _effectPath = "Prefabs/Effect/";
    /**3D模型模块*/
    private static string _modelPath = "Prefabs/Model/";
    /**UI模块*/
    private static string _uiPath = "Prefabs/UI/";

    /**XML路径*/
    private static string _xmlPath = "Xml/";
    /**配置文件的路径*/
    private static string _streamingAsset; 


    public static void Setup()
    {
        _streamingAsset = UnityEngine.Application.streamingAssetsPath;
    }

	public static string ModelPath{
		get{return _modelPath;}
	}

    /// <summary>
    /// XML_SUFFIX is not appended here, so the result is Xml/ followed by the name exactly as
    /// passed.
    /// </summary>
    public static string GetXML(string name)
    {
        return _xmlPath + name;
    }

    public static string GetNPCModel(uint modelID)
    {
        return _modelPath + "NPC/" + modelID;
    }

    public static string GetNPCAvatarModel(uint modelID, int battleIndex = 1)
    {
        // Example: modelID 12 with the default battleIndex 1 gives Prefabs/Model/NPC/12a1.
        return _modelPath + "NPC/" + modelID + "a" + battleIndex;
    }

    public static string GetOtherModel(string name)
    {
        return _modelPath + "Other/" + name;
    }
    public static string GetPanel(string name)
    {
        return _modelPath + "Panel/" + name;
    }
    public static string GetCollider(uint modelID)
    {
        return _prefabPath + "Collider/" + modelID;
    }
    public static string GetUI(string name)
    {
        return _uiPath + name;
    }
    public static string GetBattleUI(string name)
    {
        return _uiPath + "BattleUI/" + name;
    }
    public static string StreamingAssetPath
    {
        get
        {
            return _streamingAsset;
        }
    }
    public static string GetConfigPath(string name)
    {
        // Example: after Setup, the name skill gives the streaming assets root followed by
        // /Config/skill.bytes. Before Setup, the null root joins as empty and gives
        // /Config/skill.bytes.
        return _streamingAsset + "/Config/" + name + BYTES_SUFFIX;
    }

    //资源特效
    public static string GetEffectPath ( uint id )
    {
        // Joins _prefabPath with Effect/, which is the same folder as _effectPath but without a
        // subfolder such as Flight/ or Boom/.
        return _prefabPath+"Effect/"+id;
    }
    //飞行特效
    public static string GetFlightEffectPath( uint id)
    {
        return _effectPath + "Flight/"+id;
    }
    //技能放大特效
    public static string GetBoomEffectPath( uint id)
    {
        return _effectPath + "Boom/"+id;
    }
    // 技能释放特效 / 子弹拖尾特效
    public static string GetReleaseEffectPath( uint id)
    {
        return _effectPath + "Skill/"+id;
    }
    //通用特效
    public static string GetCommonEffectPath( uint id)
    {
        return _effectPath + "Common/"+id;
    }

    public static string PlatformString
    {
        get {
            // Always returns android, whatever platform is running.
            return "android";
        }
    }
}
