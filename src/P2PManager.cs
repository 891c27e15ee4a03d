/*
 * Owns the UDP socket for peer voice traffic. Init binds a UdpClient and starts an asynchronous
 * receive loop. The loop's callback runs off the main thread and only queues each datagram in
 * P2PMessageManager. Update, called on the main thread, lets that manager process the queue.
 * StopListen clears the manager and closes the socket, which ends the loop.
 */
using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

/// <summary>
/// 处理UDP连接和监听
/// </summary>
public class P2PManager : SingletonBase<P2PManager>
{
    /// <summary>
    /// SendMessageToAllDevice broadcasts to this port and the next two, so a device bound further
    /// up is not reached by it.
    /// </summary>
    public static int DefaultPort = 7410;

    private UdpClient mUdp;

    private int mPort = DefaultPort;
    public int Port
    {
        get { return mPort; }
        set { mPort = value; }
    }

    public void Init()
    {
        if (mUdp != null)
        {
            mUdp.Close();
        }

        //尝试在不同的端口上进行连接
        for (int i = 0; i < 1000; i++)
        {
            // A busy port makes the constructor throw, so the next port is tried. mPort keeps the
            // one that bound, e.g. 7412 if 7410 and 7411 were taken.
            try
            {
                mUdp = new UdpClient(mPort);
                mUdp.EnableBroadcast = true;
            }
            catch (Exception)
            {
                mPort++;
                continue;
            }
            break;
        }
        if(mUdp == null)
        {
            Debuger.LogError("找不到可用端口");
        }
        StartListen();

        //初始化消息管理器
        P2PMessageManager.Instance.Init();
    }

    public void Update()
    {
        P2PMessageManager.Instance.Update();
    }

    public void StartListen()
    {
        Debuger.Log("StartListen...");
        mUdp.BeginReceive(OnRecv, mUdp);
    }

    public void StopListen()
    {
        if (mUdp == null) { return; }

        Debuger.Log("StopListen...");
        P2PMessageManager.Instance.Clear();

        mUdp.Close();
        mUdp = null;
    }

    /// <summary>
    /// 接收回调
    /// </summary>
    /// <param name="ar"></param>
    private void OnRecv(IAsyncResult ar)
    {
        IPEndPoint ep = new IPEndPoint(IPAddress.Any, 0);
        // The socket this receive was started on: StopListen or a new Init may have closed it.
        UdpClient udp = (UdpClient)ar.AsyncState;
        try
        {
            byte[] data = udp.EndReceive(ar, ref ep);

            P2PMessageManager.Instance.RecieveMessage(data, ep);
        }
        catch (SocketException)
        {
            // A peer's port was unreachable, or the socket was closed: received again below while open.
        }
        catch (ObjectDisposedException)
        {
            return;
        }

        //重新开启接收
        try
        {
            // Each completed receive starts the next one, so one receive is pending per open
            // socket.
            udp.BeginReceive(OnRecv, udp);
        }
        catch (ObjectDisposedException)
        {
        }
    }

    /// <summary>
    /// 发送
    /// </summary>
    /// <param name="buffer"></param>
    /// <param name="ep"></param>
    public void Send(byte[] buffer, IPEndPoint ep)
    {
        if (mUdp != null)
        {
            try
            {
                // This is a synchronous send on the caller's thread; a failure is logged and the
                // packet dropped.
                mUdp.Send(buffer, buffer.Length, ep);
            }
            catch(Exception exc)
            {
                Debuger.Log(exc.Message);
            }
        }
    }

    private void OnSend(IAsyncResult ar)
    {
        mUdp.EndSend(ar);
    }
}
