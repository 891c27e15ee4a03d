/// <summary>
/// 路径类型定义，因为路径有不同的类型，比如直线型，抛物线型等，当然你可以自定义更多路径类型。 
/// </summary>
public static class PathType
{
    /// <summary>
    /// Integer path kind ids: 1 straight line, 2 parabola.
    /// </summary>
    public static int LINEAR = 1;
    public static int PARABOLA = 2;
}
