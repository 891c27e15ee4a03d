/*
 * Keeps one RobotSocket for the team server and forwards each call to it, so every caller shares
 * the same link. Commands take usercmd.TeamCmd, and the socket keys its listeners by the command's
 * numeric id.
 */
using System;

/// <summary>
/// The team server link (one RobotSocket); Instance is that link, for IsConnected.
/// </summary>
public static class TeamSocketManager
{
	private static RobotSocket _socket = new RobotSocket();

	public static RobotSocket Instance
	{
		get { return _socket; }
	}

	/// <summary>
	/// An open link is closed first without a Disconnect event, and the connect result is
	/// dispatched on a later frame.
	/// </summary>
	public static void Connect(string address)
	{
		_socket.Connect(address);
	}

	public static void Close(bool dispatchEvent)
	{
		_socket.Close(dispatchEvent);
	}

	public static void AddEventListener(string type, Action<BaseEvent> listener)
	{
		_socket.AddEventListener(type, listener);
	}

	public static void AddCmdListener(usercmd.TeamCmd cmd, Action<BaseEvent> listener)
	{
		_socket.AddCmdListener(cmd, listener);
	}

	public static void RemoveCmdListener(usercmd.TeamCmd cmd, Action<BaseEvent> listener)
	{
		_socket.RemoveCmdListener(cmd, listener);
	}

	public static void Send(usercmd.TeamCmd cmd)
	{
		_socket.Send(cmd);
	}

	public static void Send<T>(usercmd.TeamCmd cmd, T data)
	{
		_socket.Send<T>(cmd, data);
	}
}
