// A plain stand-in for the Ogury (Presage) plug-in: AdToServe finds an ad for the handler and
// closes it again.
using UnityEngine;

public static class WPresage
{
    public interface IADHandler
    {
        void OnAdNotFound();
        void OnAdFound();
        void OnAdClosed();
    }

    public static void Initialize()
    {
        Debug.Log("Ogury: initialized");
    }

    public static void AdToServe(IADHandler handler)
    {
        Debug.Log("Ogury: serves an ad");
        handler.OnAdFound();
        handler.OnAdClosed();
    }
}
