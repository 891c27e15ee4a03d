/// <summary>
/// Toast colour: normal is white, warning the alert colour.
/// </summary>
public enum POP_TYPE
{
    normal,
    warning
}
