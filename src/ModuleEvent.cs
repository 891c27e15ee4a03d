/// <summary>
/// Sent by ModuleManager when a panel of ModuleType is shown.
/// </summary>
public class ModuleEvent : BaseEvent
{
    public ModuleEnum ModuleType { get; private set; }

    public ModuleEvent(string type, ModuleEnum moduleType, object data) : base(type, data)
    {
        ModuleType = moduleType;
    }
}
