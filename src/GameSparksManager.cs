/*
 * Keeps one GameSparksManager object alive across scene loads.
 */
using UnityEngine;
using GameSparks.Core;
using UnityEngine.UI;

public class GameSparksManager : MonoBehaviour
{
    #region Attributes
    private static GameSparksManager instance = null;
    #endregion

    #region Awake
    private void Awake()
    {
        if(instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            // Any later copy destroys its whole GameObject, not just this component, so only the
            // first one survives.
            Destroy(this.gameObject);
        }
    }
    #endregion
}
