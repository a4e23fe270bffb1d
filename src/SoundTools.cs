/*
 * Plays a UI sound clip through NGUI only when the saved voice setting is 1.
 */
using UnityEngine;

public class SoundTools
{

    public static void PlaySound(AudioClip clip)
    {
        if (Game.role.saveObj.openVoice == 1){
            NGUITools.PlaySound (clip);
        }
    }
}
