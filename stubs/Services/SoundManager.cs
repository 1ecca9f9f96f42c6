// Stand-in for the sound service: nothing is heard headless; it logs each request.
using NLib;

public class SoundManager : MonoSingleton<SoundManager>
{
    public void play(eResource resource, SoundType soundType, float delay = 0, float volume = 0, bool loop = false, int context = 0)
    {
        Console.trace("Sound stand-in: play " + resource + " " + soundType + " delay " + delay + " volume " + volume + " loop " + loop + " context " + context);
    }

    public void stop(eResource resource, float fade)
    {
        Console.trace("Sound stand-in: stop " + resource + " fade " + fade);
    }
}
