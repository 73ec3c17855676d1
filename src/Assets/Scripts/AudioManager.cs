/*
 * Plays music, effects, voice lines and tool sounds on four child AudioSources of one lazily
 * created object that survives scene loads. Every public call builds a Resources path under Sound/
 * and hands it to Play, which loads the clip and does nothing when there is none. Voice paths
 * follow the last SetVoiceLoadPath, and tool sounds the last SetTool.
 */
using UnityEngine;

/// <summary>
/// 声音管理，声音文件从Resources/Sound读取，没有的声音不播放
/// </summary>
public class AudioManager : MonoBehaviour
{
    private static AudioManager _instance;
    public static AudioManager instance
    {
        get
        {
            // Created on first use; AddComponent runs Awake, which keeps the object across scene
            // loads and makes the four sources.
            if (_instance == null)
            {
                GameObject go = new GameObject();
                go.name = "AudioManager";
                _instance = go.AddComponent<AudioManager>();
            }
            return _instance;
        }
    }
    private string soundPath = "Sound/";
    private string voicePath = "Sound/Voice/English/";
    private string currentTool = "brush";
    private AudioSource bgSource;
    private AudioSource soundSource;
    private AudioSource voiceSource;
    private AudioSource toolSource;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        bgSource = CreateSource("bg");
        // Only the music source loops; PlayBgMusic and PlayGameBgMusic replace each other's clip
        // on it.
        bgSource.loop = true;
        soundSource = CreateSource("sound");
        voiceSource = CreateSource("voice");
        toolSource = CreateSource("tool");
    }

    private AudioSource CreateSource(string sourceName)
    {
        GameObject go = new GameObject();
        go.name = sourceName;
        go.transform.SetParent(transform);
        return go.AddComponent<AudioSource>();
    }

    public void PlayBgMusic()
    {
        Play(bgSource, soundPath + "bg");
    }

    public void PlayGameBgMusic()
    {
        Play(bgSource, soundPath + "gamebg");
    }

    public void PlayButtonSound()
    {
        Play(soundSource, soundPath + "button");
    }

    public void PlayWrongButton()
    {
        Play(soundSource, soundPath + "wrong");
    }

    public void PlaySound(string name)
    {
        Play(soundSource, soundPath + name);
    }

    /// <summary>
    /// 播放当前语言的语音
    /// </summary>
    public void PlayEnglishVoice(string name)
    {
        Play(voiceSource, voicePath + name);
    }

    /// <summary>
    /// 设置语音的文件夹
    /// </summary>
    public void SetVoiceLoadPath(string language)
    {
        // Rebuilt from soundPath: SetVoiceLoadPath("Chinese") gives Sound/Voice/Chinese/.
        voicePath = soundPath + "Voice/" + language + "/";
    }

    public void SetTool(string tool)
    {
        currentTool = tool;
    }

    /// <summary>
    /// 播放当前工具的声音，正在播放时不重新开始
    /// </summary>
    public void PlayToolSound()
    {
        // Calls while the tool sound plays do nothing, so repeated calls during a stroke don't
        // restart it.
        if (!toolSource.isPlaying)
        {
            Play(toolSource, soundPath + "Tool/" + currentTool);
        }
    }

    private void Play(AudioSource source, string path)
    {
        AudioClip clip = Resources.Load<AudioClip>(path);
        // A missing clip leaves the source as it was, still playing whatever it had.
        if (clip == null)
            return;
        // All effects share soundSource, so a new one cuts off the one before.
        source.clip = clip;
        source.Play();
    }
}
