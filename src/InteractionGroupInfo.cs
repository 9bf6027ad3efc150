/*
 * Holds inspector-set references and button-state colors, namely an audio source, a clip list, a
 * GameMaster, an animation curve, and colors for normal, highlighted, toggled and disabled states.
 * It has no behavior of its own; other code reads these fields.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

public class InteractionGroupInfo : MonoBehaviour
{
	public AudioSource audioSource;


	public List<AudioClip> Sounds = new List<AudioClip>();
	public GameMaster gameMaster;
	
	public AnimationCurve curve;

    public  Color normalButtonColor;
    public  Color normalIconColor;
    public  Color normalButtonGlowColor;
    public  Color highlightedButtonColor;
    public  Color toggledButtonColor;
    public  Color toggledIconColor;
    public  Color disabledIconColor;
    public  Color disabledButtonColor;

}
