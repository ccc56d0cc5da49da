using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Fades out of the menu and loads a scene. There is no scene file to hold one, so the first use
/// of Instance makes it on its own GameObject.
/// </summary>
public class Fader : MonoBehaviour
{
    static Fader instance;
    public float fadeTime;
    public static Fader Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("Fader").AddComponent<Fader>();
            }
            return instance;
        }
    }
    public Fader FadeIn(float time)
    {
        fadeTime = time;
        return this;
    }
    public void LoadLevel(int level)
    {
        StartCoroutine(Load(level));
    }
    IEnumerator Load(int level)
    {
        // The scene loads once the fade has had its time.
        yield return new WaitForSeconds(fadeTime);
        SceneManager.LoadScene(level);
    }
}
