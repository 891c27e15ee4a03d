/*
 * Defines an event type with two type strings, one for login failure and one for success.
 */
using System;

public class LoginEvent : BaseEvent
{
    public const string LOGIN_ERROR = "loginError";
    public const string LOGIN_SUCCESS = "loginSuccess";
    public LoginEvent(string type, System.Object eventObj) : base(type, eventObj) { }
}
