/*
 * Moves received datagrams from the socket thread to the main thread and dispatches them by
 * protocol. RecieveMessage enqueues under a lock. Update drains the queue, reads each message's
 * first byte as its protocol and hands the rest to P2PWorkUpdate.Handle. Sending serializes a
 * P2PWriteStream and goes through P2PManager.Send.
 */
using System.Collections.Generic;
using System.Net;
using UnityEngine;

/// <summary>
/// 语音消息管理,处理传输协议
/// </summary>
public class P2PMessageManager : SingletonBase<P2PMessageManager>
{
    struct Message
    {
        public byte[] Data;
        public IPEndPoint Ep;
    }

    class ImportantMessage
    {
        public byte[] Data;
        public float Time;
        public IPEndPoint Ep;
        public int UniqueId;
    }
    
    private Queue<Message> mMessages = new Queue<Message>();

    //重要的消息发出去以后未收到返回消息，则隔一段时间之后重发
    private Dictionary<IPEndPoint, Queue<ImportantMessage>> mImportantMessages = new Dictionary<IPEndPoint, Queue<ImportantMessage>>();

    //接收过的重要信息不再重复收到
    private Dictionary<IPEndPoint, HashSet<int>> mRecievedImportantMessages = new Dictionary<IPEndPoint, HashSet<int>>();

    private int mImportantMessageId;

    private static readonly float RESEND_TIME = 1f;

    public void Init()
    {
        
    }

    public void Clear()
    {
        // Clear also resets the id counter, so ids can repeat after a Clear.
        mImportantMessages.Clear();
        mRecievedImportantMessages.Clear();
        mImportantMessageId = 0;
    }

    public void Update()
    {
        // Handling runs inside the lock, so the receive thread waits until the whole queue has
        // been handled.
        lock (mMessages)
        {
            while (mMessages.Count > 0)
            {
                Message msg = mMessages.Dequeue();
                HandleMessage(msg);
            }
        }
    }

    /// <summary>
    /// 收到消息，放进处理队列
    /// </summary>
    /// <param name="data"></param>
    /// <param name="ep"></param>
    public void RecieveMessage(byte[] data, IPEndPoint ep)
    {
        lock (mMessages)
        {
            Message msg;
            msg.Data = data;
            msg.Ep = ep;
            mMessages.Enqueue(msg);
        }
    }

    public void SendMessage(P2PWriteStream stream, IPEndPoint ep)
    {
        if (ep == null)
        {
            return;
        }

        byte[] data = stream.GetBytes();
        P2PManager.Instance.Send(data, ep);
    }
    

    /// <summary>
    /// 向查找到的设备发送信息
    /// </summary>
    /// <param name="stream"></param>
    public void SendMessageToAllDevice(P2PWriteStream stream)
    {
        // With the default port this broadcasts to 7410, 7411 and 7412, matching the first three
        // ports Init can bind.
        for(int i = 0; i < 3; i++)
        {
            IPEndPoint ep = new IPEndPoint(IPAddress.Broadcast, P2PManager.DefaultPort + i);
            SendMessage(stream, ep);
        }
    }

    /// <summary>
    /// 处理输入的数据
    /// </summary>
    /// <param name="message"></param>
    void HandleMessage(Message message)
    {
        P2PReadStream stream = new P2PReadStream(message.Data);
        byte protocal = stream.ReadProtocal();

        P2PWorkUpdate.instance.Handle(protocal, stream);
    }

    public int GetImportantMessageId()
    {
        // Ids start at 1 after construction or Clear, since the counter is pre-incremented from 0.
        return ++mImportantMessageId;
    }
}
