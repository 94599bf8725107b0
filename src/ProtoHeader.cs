/*
 * Decoded 8-byte packet header; ToString labels sn as uuid and cmd as protoId.
 */
using UnityEngine;

public class ProtoHeader{

    public int packet_len;
    public int sn;
    public int cmd;
    public int state;

    public override string ToString()
    {
        return string.Format("packet_len:{0},uuid:{1},protoId:{2},state:{3}",packet_len,sn,cmd,state);
    }

}
