/*
 * Keeps this object alive across scene loads by marking it in Awake.
 */
using UnityEngine;

public class God : MonoBehaviour
{
    #region MonoBehaviour Messages

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    #endregion
}
