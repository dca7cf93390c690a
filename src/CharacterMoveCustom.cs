/*
 * Replaces the base speed rule with a curve-driven one. While moving, each RunMoveSpeed call
 * scales the current speed by SpeedCurve, sampled at the elapsed fraction of SpeedCurveLength,
 * then clamps it to SpeedMin..SpeedMax. Stopping zeroes the speed and resets the curve clock.
 */
using System;
using UnityEngine;


[Serializable]
public class CharacterMoveCustom : BaseCharacterMove
{
    public CharacterMoveCustom()
    {
    }


    [SerializeField]
    [Range(0, 10)]
    [Tooltip("移動速度の最大値です。")]
    private float speedMax = 0.8f;

    [SerializeField]
    [Range(0, 10)]
    [Tooltip("移動速度の最小値です。")]
    private float speedMin = 0.8f;

    [SerializeField]
    [Tooltip("移動速度の加速・減速管理カーブです。")]
    private AnimationCurve speedCurve = new AnimationCurve();

    [SerializeField]
    [Range(0, 10)]
    [Tooltip("SpeedCurveの長さです（s）。")]
    private float speedCurveLength = 1;

    /// <summary>
    /// Time.time at which the current run began; -1 means no run is in progress, so the next moving
    /// call restarts from Speed.
    /// </summary>
    private float SpeedCurveTime { get; set; } = -1;

    public float SpeedMax
    {
        get { return speedMax; }
        set { speedMax = value; }
    }

    public float SpeedMin
    {
        get { return speedMin; }
        set { speedMin = value; }
    }

    public AnimationCurve SpeedCurve
    {
        get { return speedCurve; }
        set { speedCurve = value; }
    }

    public float SpeedCurveLength
    {
        get { return speedCurveLength; }
        set { speedCurveLength = value; }
    }

    public override void RunMoveSpeed(bool _isMove)
    {
        if (_isMove)
        {
            if (SpeedCurveTime < 0) 
            {
                NowSpeed = Speed;
                SpeedCurveTime = Time.time;
            }
            // The factor compounds across calls because NowSpeed already holds the previous
            // result; with the default min and max of 0.8, the clamp below pins every result at
            // 0.8.
            NowSpeed *= SpeedCurve.Evaluate((Time.time - SpeedCurveTime) / SpeedCurveLength);
            NowSpeed = Mathf.Clamp(NowSpeed, SpeedMin, SpeedMax);
        }
        else
        {
            NowSpeed = 0;
            SpeedCurveTime = -1;
        }
    }

    public override float GetMoveSpeedNotInit()
    {
        if (!IsMove) return 0;

        // Before the first moving call NowSpeed is 0, so the lower bound is reported instead of
        // Speed.
        if (NowSpeed > 0) return NowSpeed;
        else return SpeedMin;
    }
}
