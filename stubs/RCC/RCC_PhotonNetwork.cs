// Stand-in for the vehicle package's RCC_PhotonNetwork: syncs the loaded cargo number (-1: none).
using UnityEngine;

public class RCC_PhotonNetwork : Photon.MonoBehaviour
{
    public int cargo = -1;

    public void CargoMult(int n) { cargo = n; }
    public void LeaveCargo() { cargo = -1; }

    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting) { stream.SendNext(cargo); return; }
        int n = (int)stream.ReceiveNext();
        if (n == cargo) return;
        var c = GetComponent<CargoLists>();
        if (n < 0) c.CloseCargo();
        else { c.CargoNo = n; c.UseCargo(); }
    }
}
