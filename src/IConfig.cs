using System.Collections;

/// <summary>
/// A binary table; Parse runs as a coroutine over the loaded file bytes.
/// </summary>
public interface IConfig
{
    IEnumerator Parse(byte[] bytes);
}
