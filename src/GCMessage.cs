/*
 * Keeps a command-to-callback table for incoming socket messages, shared by all instances, and a
 * pool of reusable MsgReader objects. Subclasses fill the table by overriding CollectObservers and
 * calling Register. GetObservers triggers that once per instance.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class GCMessage
{
	public static Dictionary<int, SocketCallbackFunc> dicMessageMethod;

	private static Queue<MsgReader> readerQueue;

	public bool hasCollected;

	static GCMessage()
	{
		dicMessageMethod = new Dictionary<int, SocketCallbackFunc>();
		readerQueue = new Queue<MsgReader>();
	}

	public GCMessage()
	{
	}

	protected virtual void CollectObservers()
	{
	}

	protected void Register(int cmd, SocketCallbackFunc excuter)
	{
		if (!dicMessageMethod.ContainsKey(cmd))
		{
			dicMessageMethod.Add(cmd, excuter);
		}
		else
		{
			// Registering the same command again replaces its earlier callback. The table is
			// static, so this affects every instance.
			dicMessageMethod[cmd] = excuter;
		}
	}

	public Dictionary<int, SocketCallbackFunc> GetObservers()
	{
		if (!hasCollected)
		{
			CollectObservers();
			hasCollected = true;
		}
		return dicMessageMethod;
	}

	public static MsgReader ObtainReader(byte[] buff)
	{
		MsgReader msgReader;
		if (readerQueue.Count > 0)
		{
			msgReader = readerQueue.Dequeue();
			// A pooled reader is cleared and its stream rewound to position zero before the new
			// buffer is written into it.
			msgReader.ClearStream();
			msgReader.ms.Seek(0L, SeekOrigin.Begin);
			msgReader.ms.Write(buff, 0, buff.Length);
		}
		else
		{
			msgReader = new MsgReader(buff);
		}
		return msgReader;
	}

	public static void RecycleReader(MsgReader reader)
	{
		readerQueue.Enqueue(reader);
	}

	public delegate void SocketCallbackFunc(MsgReader reader);
}
