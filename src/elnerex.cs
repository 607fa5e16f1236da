/*
 * Static calls play short feedback sounds and particle bursts. Every sound goes through Instance,
 * which on first use creates a GameObject carrying an AudioSource and marks it DontDestroyOnLoad,
 * so later scenes reuse that one source. Each effect instead instantiates a ParticleSystem prefab
 * loaded from Resources by name, at a given object or at the main camera's x and y, and destroys
 * it after two seconds.
 */
using UnityEngine;

namespace elnerex_namespace
{
    /// <summary>
    /// The game's feedback: click and praise sounds, a hit burst at an object and the celebration
    /// effects. One persistent object holds the sound source; it is made on first use.
    /// </summary>
    public class elnerex : MonoBehaviour
    {
        static elnerex mInstance;
        AudioSource source;

        static elnerex Instance
        {
            get
            {
                // Unity's == reports a destroyed object as null, so if the holder object is ever
                // destroyed, the next call builds a new one with a fresh source.
                if (mInstance == null)
                {
                    GameObject obj = new GameObject("elnerex");
                    mInstance = obj.AddComponent<elnerex>();
                    mInstance.source = obj.AddComponent<AudioSource>();
                    DontDestroyOnLoad(obj);
                }
                return mInstance;
            }
        }

        static void Sound(string clip)
        {
            // The clip is loaded from Resources by its name on every call, and nothing is cached
            // between calls.
            Instance.source.PlayOneShot(Resources.Load<AudioClip>(clip));
        }

        static void Effect(string effect, Vector3 position)
        {
            ParticleSystem burst = Instantiate(Resources.Load<ParticleSystem>(effect), position, Quaternion.identity);
            burst.Play();
            // The copy is destroyed two seconds after it is made, whether or not the burst has
            // finished by then.
            Destroy(burst.gameObject, 2f);
        }

        static Vector3 ScreenCentre()
        {
            Vector3 centre = Camera.main.transform.position;
            // z is set to 0, so the burst appears at z 0 rather than at the camera's own z.
            return new Vector3(centre.x, centre.y, 0);
        }

        public static void click() { Sound("click"); }
        public static void amazing() { Sound("amazing"); }
        public static void very_good() { Sound("very_good"); }
        public static void good_job() { Sound("good_job"); }
        public static void fantastic() { Sound("fantastic"); }
        public static void nice() { Sound("nice"); }

        public static void hit(GameObject go) { Effect("hit", go.transform.position); }
        public static void particles_1() { Effect("particles_1", ScreenCentre()); }
        public static void particles_2() { Effect("particles_2", ScreenCentre()); }
        public static void particles_3() { Effect("particles_3", ScreenCentre()); }
    }
}
