// Stand-in for the UniRate plug-in: the rating prompt is only logged; no store is reached.
using UnityEngine;

public class UniRate : MonoBehaviour
{
    static UniRate current;

    public static UniRate Instance
    {
        get
        {
            if (current == null)
                current = PluginObject.Create<UniRate>();
            return current;
        }
    }

    public void PromptIfNetworkAvailable() { Debug.Log("UniRate: asking for a rating"); }
}
