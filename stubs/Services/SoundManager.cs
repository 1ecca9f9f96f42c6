// Stand-in for the sound service: nothing is heard headless; it logs each request and keeps the
// sounds that play until stopped (music and looped sounds; a one-shot effect ends by itself).
using System.Collections.Generic;
using NLib;

public class SoundManager : MonoSingleton<SoundManager>
{
    private HashSet<eResource> m_playing = new HashSet<eResource>();

    public void play(eResource resource, SoundType soundType, float delay = 0, float volume = 0, bool loop = false, int context = 0)
    {
        Console.trace("Sound stand-in: play " + resource + " " + soundType + " delay " + delay + " volume " + volume + " loop " + loop + " context " + context);
        if (loop || soundType != SoundType.SE)
        {
            m_playing.Add(resource);
        }
    }

    public void stop(eResource resource, float fade)
    {
        Console.trace("Sound stand-in: stop " + resource + " fade " + fade);
        m_playing.Remove(resource);
    }

    public bool isPlaying(eResource resource)
    {
        return m_playing.Contains(resource);
    }
}
