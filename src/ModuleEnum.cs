/// <summary>
/// Panels; each name is also the panel's prefab name (AssetPathUtil.GetPanel).
/// </summary>
public enum ModuleEnum
{
    ATTENTION_QQ_PANEL,
    MY_CARD_PANEL,
    CARD_INFO_PANEL
}
