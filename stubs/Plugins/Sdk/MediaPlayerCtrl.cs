// Stand-in for the mobile video plug-in's MediaPlayerCtrl: its callback delegate types and error codes, which DelegateFactory names.
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
    public enum MEDIAPLAYER_ERROR
    {
    }

    public delegate void VideoReady();

    public delegate void VideoEnd();

    public delegate void VideoError(MEDIAPLAYER_ERROR errorCode, MEDIAPLAYER_ERROR errorCodeExtra);

    public delegate void VideoFirstFrameReady();
}
