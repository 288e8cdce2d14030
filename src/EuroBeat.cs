/*
 * Keeps a single copy of this object alive across scene loads; any later copy destroys itself in
 * Awake.
 */
using UnityEngine;

public class EuroBeat : MonoBehaviour {

    static EuroBeat instance = null;

    void Awake()
    {
        if(instance != null)
        {
            Destroy(gameObject);
            return;
        }
        else
        {
            instance = this;
        }

        DontDestroyOnLoad(gameObject);
    }

}
