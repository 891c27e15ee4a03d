public enum EnumResouceType
{
    GAMEOBJECT,     // prefab from Resources
    BINARY          // file bytes from a path under streamingAssets
}
