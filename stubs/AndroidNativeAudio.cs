// Stand-in for the Android Native Audio plug-in: sounds are loaded by file name (same file, same id)
// and each play is logged, e.g. `sound ana_click.wav 0.23`, so a run shows what was heard.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class AndroidNativeAudio
{
    static readonly List<string> files = new List<string>();

    static AndroidNativeAudio()
    {
        Engine.Resetting += () => files.Clear();
    }

    // The plug-in's pool of Android audio streams: nothing to allocate here.
    public static void makePool(int maxStreams = 16)
    {
    }

    public static int load(string audioFile, bool usePersistentDataPath = false)
    {
        int index = files.IndexOf(audioFile);
        if (index < 0)
        {
            files.Add(audioFile);
            index = files.Count - 1;
        }
        return index + 1;
    }

    public static void play(int fileID, float leftVolume = 1f, float rightVolume = -1f, int priority = 1, int loop = 0, float rate = 1f)
    {
        string file = fileID >= 1 && fileID <= files.Count ? files[fileID - 1] : "unloaded-" + fileID;
        Debug.Log("sound " + file + " " + leftVolume.ToString("0.00", CultureInfo.InvariantCulture));
    }
}
