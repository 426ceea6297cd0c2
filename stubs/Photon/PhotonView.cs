// Stand-in for Photon PUN's PhotonView, PhotonStream, PhotonMessageInfo and Photon.MonoBehaviour.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class PhotonView : UnityEngine.MonoBehaviour
{
    public bool isMine;
    // For another player's copy: that player's owned view, whose writes this copy reads.
    public PhotonView source;
    List<object> sent;

    internal void Serialize()
    {
        // Views serialize once at each frame end here, not at PUN's send rate, and the data passes
        // in memory.
        var stream = new PhotonStream { isWriting = isMine, data = isMine ? sent = new List<object>() : source.sent };
        foreach (var c in GetComponents<UnityEngine.MonoBehaviour>())
            c.GetType().GetMethod("OnPhotonSerializeView", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(c, new object[] { stream, new PhotonMessageInfo() });
    }
}

public class PhotonStream
{
    public bool isWriting;
    internal List<object> data;
    int next;
    public void SendNext(object o) { data.Add(o); }
    public object ReceiveNext() { return data[next++]; }
}

public struct PhotonMessageInfo { }

namespace Photon
{
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
    }
}
