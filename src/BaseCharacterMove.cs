/*
 * Holds a character's configured move speed and the speed in use. RunMoveSpeed copies the
 * configured speed into the current one when moving and zeroes it otherwise. GetMoveSpeedNotInit
 * returns zero when movement is off, else the current speed, or the configured one while the
 * current is not positive.
 */
using System;
using UnityEngine;


[Serializable]
public class BaseCharacterMove : MonoBehaviour
{
    [SerializeField]
    [Tooltip("移動するかどうかの判定です。\nチェックをはずすと移動しません。")]
    protected bool isMove = true;

    [SerializeField]
    [Range(0, 10)]
    [Tooltip("移動速度です。")]
    protected float speed = 0.8f;

    protected float nowSpeed;


    public bool IsMove
    {
        get{ return isMove; }
        set{ isMove = value; }
    }

    public float Speed
    {
        get{ return speed; }
        set{ speed = value; }
    }

    public float NowSpeed
    {
        get{ return nowSpeed; }
        set{ nowSpeed = value; }
    }

	public virtual void RunMoveSpeed(bool _isMove)
		{
        if( _isMove ) NowSpeed = Speed;
        else NowSpeed = 0;
		}

    public virtual float GetMoveSpeedNotInit()
		{
        if( !IsMove ) return 0;

        if( NowSpeed > 0 ) return NowSpeed;
        else return Speed;
		}
}
