/*
 * Plays and stops sounds by id from a serialized list of SoundClass entries, each pairing a
 * SoundName with an AudioSource. Every lookup is a linear Find that takes the first matching
 * entry. Each requested id must exist in Sounds, or the call throws on the null result. The object
 * survives scene loads, so one instance serves every scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour
{

    [SerializeField]
    List<SoundClass> Sounds;

    void Awake()
    {
        // Forces the main camera to a 16:9 aspect ratio; Camera.main must exist when Awake runs.
        Camera.main.aspect = 16f / 9f;
        DontDestroyOnLoad(gameObject);
    }

    public void Play(SoundName n, float delayTime , bool isLoop )
    {
        SoundClass s = Sounds.Find(x => x.id == n);
        // PlayDelayed takes seconds, so 0.5 starts the clip half a second later.
        s.soundClip.PlayDelayed(delayTime);
        // Looping is only ever switched on here. A clip that once looped keeps looping until an
        // overload that assigns loop from isLoop runs.
        if (isLoop)
        {
            s.soundClip.loop = true;
        }
    }
    public void Play(SoundName n)
    {
        SoundClass s = Sounds.Find(x => x.id == n);
        s.soundClip.Play();
    }
    public void Play(SoundName n, float delayTime)
    {
        SoundClass s = Sounds.Find(x => x.id == n);
        s.soundClip.PlayDelayed(delayTime);
    }
    public void Play(SoundName n, bool isLoop )
    {
        SoundClass s = Sounds.Find(x => x.id == n);
        s.soundClip.Play();
        if (isLoop)
        {
            s.soundClip.loop = true;
        }
    }

    public void Play(SoundName[] soundNames, bool isLoop, float delayTime)
    {

        foreach (SoundName sn in soundNames)
        {
            SoundClass s = Sounds.Find(x => x.id == sn);
            s.soundClip.PlayDelayed(delayTime);
            if (isLoop)
            {
                s.soundClip.loop = true;
            }
        }
    }

    public void Play(SoundName[] soundNames, float delayTime)
    {

        foreach (SoundName sn in soundNames)
        {
            SoundClass s = Sounds.Find(x => x.id == sn);
            s.soundClip.PlayDelayed(delayTime);
        }
    }

    public void Play(SoundName[] soundNames, bool isLoop = false)
    {

        foreach (SoundName sn in soundNames)
        {
            SoundClass s = Sounds.Find(x => x.id == sn);
            s.soundClip.Play();
            // Unlike the other overloads, this assigns isLoop outright, so the default false turns
            // looping off again.
            s.soundClip.loop = isLoop;
        }
    }

    public void Play(SoundName[] soundNames)
    {

        foreach (SoundName sn in soundNames)
        {
            SoundClass s = Sounds.Find(x => x.id == sn);
            s.soundClip.Play();
        }
    }

    public void PlayInUpdate(SoundName n)
    {
        SoundClass s = Sounds.Find(x => x.id == n);
        // Starts the clip only when it has stopped, so calling this every frame keeps one playback
        // going instead of restarting it each frame.
        if (!s.soundClip.isPlaying)
        {
            s.soundClip.Play();
        }
    }

    public void Stop(SoundName n)
    {
        SoundClass s = Sounds.Find(x => x.id == n);
        s.soundClip.Stop();
    }

    public void Stop(SoundName[] n)
    {
        foreach (SoundName item in n)
        {
            Sounds.Find(x => x.id == item).soundClip.Stop();
        }
    }

    public void StopExcept(SoundName n)
    {
        // Every entry whose id differs from n is stopped, and all entries sharing id n keep
        // playing.
        List<SoundClass> s = Sounds.FindAll(x => x.id != n);
        foreach (SoundClass sc in s)
        {
            if (sc.id != n)
            {
                sc.soundClip.Stop();
            }
        }

    }

    public void StopExcept(SoundName[] soundNames)
    {
        List<SoundClass> saveNames = new List<SoundClass>();
        foreach (SoundName sound in soundNames)
        {
            // Only the first entry per listed id is saved, so a second entry with that id is still
            // stopped below; a missing id adds null, which matches nothing.
            SoundClass s = Sounds.Find(x => x.id == sound);
            saveNames.Add(s);
        }
        foreach (SoundClass sc in Sounds)
        {
            if (!saveNames.Contains(sc))
            {
                sc.soundClip.Stop();
            }
            
        }

    }

    public void StopAll()
    {
        foreach (SoundClass sc in Sounds)
        {
            sc.soundClip.Stop();
        }
    }

    public AudioSource GetSound(SoundName n)
    {
        SoundClass s = Sounds.Find(x => x.id == n);
        // Hands back the first matching entry's AudioSource; a missing id throws here as in the
        // Play overloads.
        return s.soundClip;
    }

}
