using System.Collections.Generic;

/// <summary>
/// Base of the request senders: each sender takes a pooled writer for its message ID, writes its
/// fields and sends it; NetService releases the writer back to the pool once the reply is in.
/// </summary>
public class CGMessage
{
	public static MsgWriter msgWriter;

	private static Queue<MsgWriter> writerQueue = new Queue<MsgWriter>();

	public static MsgWriter ObtainWriter(int messageID)
	{
		MsgWriter writer = writerQueue.Count > 0 ? writerQueue.Dequeue() : new MsgWriter();
		writer.Begin(messageID);
		return writer;
	}

	public static void RecycleWriter(MsgWriter writer)
	{
		if (!writerQueue.Contains(writer))
		{
			writerQueue.Enqueue(writer);
		}
	}
}
