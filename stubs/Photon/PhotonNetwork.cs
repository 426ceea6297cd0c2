// Stand-in for Photon PUN's PhotonNetwork (one local client, rooms kept in the process).
using System.Collections.Generic;
using UnityEngine;

public class Room
{
    public string Name;
    internal int players = 1;
}

public static class PhotonNetwork
{
    public static Room room;
    public static bool inRoom { get { return room != null; } }
    static List<Room> rooms = new List<Room>();
    static List<PhotonView> views = new List<PhotonView>();
    static int made;

    static PhotonNetwork()
    {
        Engine.FrameEnded += () =>
        {
            views.RemoveAll(v => !v);
            foreach (var v in views.FindAll(v => v.isMine)) v.Serialize();
            foreach (var v in views.FindAll(v => !v.isMine)) v.Serialize();
        };
    }

    // Another player opens a room (the game server's part).
    public static void OpenRoom(string name) { rooms.Add(new Room { Name = name }); }

    public static void JoinRandomRoom()
    {
        // Here the callbacks come at once, inside the call, while in PUN they arrive later from
        // the server.
        if (rooms.Count == 0) Engine.Broadcast("OnPhotonRandomJoinFailed", (object)new object[] { (short)32760, "No match found" });
        else Join(rooms[0]);
    }

    public static void CreateRoom(string name)
    {
        // A null name becomes "Room 1", "Room 2" and so on here, where in PUN the server picks a
        // unique name.
        var r = new Room { Name = name ?? "Room " + ++made };
        rooms.Add(r);
        room = r;
        Engine.Broadcast("OnCreatedRoom");
        Engine.Broadcast("OnJoinedRoom");
    }

    static void Join(Room r)
    {
        r.players++;
        room = r;
        Engine.Broadcast("OnJoinedRoom");
    }

    public static void LeaveRoom()
    {
        if (--room.players == 0) rooms.Remove(room);
        room = null;
        Engine.Broadcast("OnLeftRoom");
    }

    public static void LoadLevel(int level) { Application.LoadLevel(level); }

    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group)
    {
        var go = Object.Instantiate(Resources.Load<GameObject>(prefabName), position, rotation);
        foreach (var v in Views(go.transform)) { v.isMine = true; views.Add(v); }
        return go;
    }

    // Another player's truck joins: its owner's copy stays inactive, out of play; the copy in play reads what it writes.
    public static GameObject AddOpponent(string prefabName, Vector3 position, Quaternion rotation)
    {
        var owner = Instantiate(prefabName, position, rotation, 0);
        owner.SetActive(false);
        owner.name += " (owner)";
        var go = Object.Instantiate(Resources.Load<GameObject>(prefabName), position, rotation);
        List<PhotonView> from = Views(owner.transform), to = Views(go.transform);
        for (int i = 0; i < to.Count; i++) { to[i].source = from[i]; views.Add(to[i]); }
        return go;
    }

    static List<PhotonView> Views(Transform t)
    {
        var list = new List<PhotonView>(t.GetComponents<PhotonView>());
        foreach (Transform c in t) list.AddRange(Views(c));
        return list;
    }

    public static void Reset()
    {
        rooms.Clear();
        views.Clear();
        room = null;
        made = 0;
    }
}
