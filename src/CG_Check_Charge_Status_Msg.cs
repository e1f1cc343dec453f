/*
 * Serializes a count-prefixed list of ChargeNoInfo entries, each read and written through its own
 * Read and Write, followed by the optional block. Element order in the list is kept on the wire.
 */
using UnityEngine;
using System.Collections.Generic;


public class CG_Check_Charge_Status_Msg
{
    public short optionalSize;
    public byte[]  optionalData;
    public List<ChargeNoInfo> chargeNoInfoList = new List<ChargeNoInfo>();

    public CG_Check_Charge_Status_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        // The int count comes first. Each entry is a new ChargeNoInfo filled from the reader and
        // appended, so entries already in the list stay ahead of those read here.
        int chargeNoInfoListLength = reader.readInt();
        for (int i = 0; i < chargeNoInfoListLength; i++)
        {
            ChargeNoInfo _chargeNoInfoListKey = new ChargeNoInfo();
            _chargeNoInfoListKey.Read(reader);
             
            chargeNoInfoList.Add(_chargeNoInfoListKey);
        }
        optionalSize = reader.readShort();
        // Bytes are read only when the size is positive.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        // The count written is chargeNoInfoList.Count, and each element then writes its own
        // fields; two entries write 2 followed by both entries' data.
        int chargeNoInfoListLength = chargeNoInfoList.Count;
        writer.writeInt(chargeNoInfoListLength);

        for (int i = 0; i < chargeNoInfoListLength; i++)
        {
            ChargeNoInfo _chargeNoInfoListKey = chargeNoInfoList[i];  
            _chargeNoInfoListKey.Write(writer);
        }
        // The optional block goes out only if optionalSize is nonzero and equals the array length.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
            writer.writeShort(0); 
        }
        else
        {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData); 
        }
    }
}
