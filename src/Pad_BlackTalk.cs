/*
 * Types text onto a black screen one character at a time, then stays for stayTime seconds and
 * closes. A new Show stops the running playback and starts again.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 黑屏字幕：黑底上逐行显示文字（每秒 speed 个字），停留 stayTime 秒后关闭
/// </summary>
public class Pad_BlackTalk : PadBase
{
    public UILabel wordsLabel;

    private Coroutine playing;

    public void Show(string[] words, int speed, int stayTime)
    {
        ShowPad(true);
        if (playing != null)
        {
            StopCoroutine(playing);
        }
        playing = StartCoroutine(Play(words, speed, stayTime));
    }

    private IEnumerator Play(string[] words, int speed, int stayTime)
    {
        // Lines are joined with "\n", and each newline counts as one typed character.
        string all = words == null ? string.Empty : string.Join("\n", words);
        // For example, speed 20 gives 0.05 s per character; a speed of 0 or less shows the whole
        // text in one frame.
        float interval = speed > 0 ? 1f / speed : 0f;
        for (int i = 1; i <= all.Length; i++)
        {
            if (wordsLabel != null)
            {
                wordsLabel.text = all.Substring(0, i);
            }
            if (interval > 0f)
            {
                yield return new WaitForSeconds(interval);
            }
        }
        // Waits stayTime seconds after the last character before closing.
        yield return new WaitForSeconds(stayTime);
        playing = null;
        ShowPad(false);
    }
}
