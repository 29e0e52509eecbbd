using UnityEngine;

namespace Soomla.Store.SoomlaSytatia
{
    public class SoomlaController : MonoBehaviour
    {

        // Use this for initialization
        void Start()
        {
            // Survives scene loads. The store is set up once here with SytatiaAssets.
            DontDestroyOnLoad(gameObject);
            SoomlaStore.Initialize(new SytatiaAssets());
        }

        // Update is called once per frame
        void Update()
        {

        }

    }
}
