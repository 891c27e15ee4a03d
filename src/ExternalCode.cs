using UnityEngine;

/// <summary>
/// Sits on the "javaObject" GameObject so the Android side has a receiver to send messages to.
/// </summary>
public class ExternalCode : MonoBehaviour
{
}
