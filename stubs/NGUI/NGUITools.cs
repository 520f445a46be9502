// Stand-in for NGUI's NGUITools: sound volume (PlayerPrefs "Sound"), played sounds, children.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
    // Clips PlaySound would have played, in order.
    public static readonly List<AudioClip> playedSounds = new List<AudioClip>();

    public static float soundVolume
    {
        get { return PlayerPrefs.GetFloat("Sound", 1f); }
        set { PlayerPrefs.SetFloat("Sound", value); }
    }

    public static void PlaySound(AudioClip clip, float volume = 1f)
    {
        if (clip != null && volume * soundVolume > 0.01f) playedSounds.Add(clip);
    }

    // A new child of parent: an empty object, or a copy of prefab.
    public static GameObject AddChild(GameObject parent, GameObject prefab = null)
    {
        GameObject go = prefab == null ? new GameObject() : (GameObject)Object.Instantiate(prefab);
        Transform t = go.transform;
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.layer = parent.layer;
        return go;
    }

    public static void SetActive(GameObject go, bool state)
    {
        go.SetActive(state);
    }
}
