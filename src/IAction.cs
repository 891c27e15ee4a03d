/// <summary>
/// An action that ActionController runs on a unit (move, attack, shoot).
/// </summary>
public interface IAction
{
    void Start();

    int GetPriority();

    void Init(object data = null);

    EnumActionState GetState();

    void Pause();

    void Stop();

    void Update();

    void FixedUpdate();
}
