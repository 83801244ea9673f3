/*
 * Animates this object's local scale with iTween while a collider tagged "Player" is inside its
 * trigger. On entry it shrinks to zero or grows by a factor, and on exit it tweens back to the
 * scale captured in Start. The file also declares several serializable enums.
 */
using System;
using UnityEngine;

[Serializable]
public class SizeOnTrigger : MonoBehaviour
{
    public bool smaller;
    public float multiplicator;
    public float time;
    /// <summary>
    /// Captured once in Start; both the grow target and the exit tween use it, so later scale
    /// changes made elsewhere are overwritten on exit.
    /// </summary>
    private Vector3 startScale;

    public SizeOnTrigger()
    {
        smaller = true;
        multiplicator = 2.0F;
        time = 0.5F;
    }

    public virtual void Start()
    {
        startScale = transform.localScale;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player") {
            if (smaller) {
                // Only x and y go to zero; z keeps its current value.
                iTween.ScaleTo(gameObject, iTween.Hash(
                        "y", 0,
                        "x", 0,
                        "easeType", iTween.EaseType.linear,
                        "time", time,
                        "islocal", true
           ));
            }
            else {
                // Growth is relative to the start scale, not the current scale. With multiplicator
                // 2 and a start scale of (1,1,1), the target is (2,2,1).
                iTween.ScaleTo(gameObject, iTween.Hash(
                    "y", (startScale.y * multiplicator),
                    "x", (startScale.x * multiplicator),
                    "easeType", iTween.EaseType.linear,
                    "time", time,
                    "islocal", true
                ));
            }
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player") {
            // Restores all three axes, undoing either branch of OnTriggerEnter over the same
            // duration.
            iTween.ScaleTo(gameObject, iTween.Hash(
                "scale", startScale,
                "easeType", iTween.EaseType.linear,
                "time", time,
                "islocal", true
            ));
        }
    }

    public virtual void Main()
    {
    }
}

[Serializable]
public enum AudioTyp
{
    /// <summary>
    /// Numbering starts at 1, so default(AudioTyp) is 0 and matches no named member.
    /// </summary>
    MusicOnly = 1,
    MusicAndEffects = 2,
    EffectsOnly = 3,
    Silence = 4,
}

[Serializable]
public enum BackgroundType
{
    SpinningLeft = 0,
    SpinningRight = 1,
}

[Serializable]
public enum CustomTargetDevice
{
    DeviceIphone = 0,
    DeviceIpad = 1,
    DeviceDesktop = 2,
    DeviceAndroidSmartphone = 3,
    DeviceAndroidTablet = 4,
    DeviceOuya = 5,
    DeviceWindowsPhone = 6,
    DeviceBlackberry = 7,
    DeviceWeb = 8,
    DeviceWindowsStore = 9,
    DeviceGoogleChrome = 10,
    DeviceUnchecked = 11,
}

[Serializable]
public enum InputType
{
    Keyboard = 0,
    Controller = 1,
    Mobile = 2,
}

[Serializable]
public enum LaserStatus
{
    Inactive = 0,
    Loading = 1,
    Fire = 2,
}

[Serializable]
public enum LastArrow
{
    left = 0,
    right = 1,
    up = 2,
    no = 3,
}

[Serializable]
public enum SoundEffect
{
    NoSound = 0,
    JumpSound = 1,
    LandSound = 2,
    FinishSound = 3,
    DeathSound = 4,
    StopSound = 5,
}

[Serializable]
public enum StatisticType
{
    timeStat = 1,
    deathStat = 2,
}
