using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows what song is playing.
/// </summary>
public class MusicBox : MonoBehaviour
{
    /// <summary>
    /// The text that shows the song.
    /// </summary>
    public Text text;

    /// <summary>
    /// Puts the info on the text and shows the box.
    /// </summary>
    public void ShowMusicBox(string info)
    {
        text.text = info;
        gameObject.SetActive(true);
    }
}
