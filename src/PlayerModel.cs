/*
 * Drives the player character's cast and retrieve animation by setting bool parameters on an
 * Animator, and passes each cast stage on to the BassLure it holds. The state methods switch
 * animation phases, and the AnimatorReceive methods pass timing calls on to the lure and to the
 * parent Player. Every loop walks a two-slot animator array but skips slot 0, so only slot 1,
 * filled in Start from this object's own Animator, is ever driven.
 */
using UnityEngine;
using System.Collections;

public class PlayerModel : MonoBehaviour {
	/// <summary>
	/// Size of the animator array. Start fills only slot 1, so any extra slot would stay null, and
	/// most loops below would then dereference null.
	/// </summary>
	public const int PlayerAnimator = 2;

	[SerializeField]
	private LureInfo.RodType _RodType;

	[SerializeField]
	private int _CastLoop = 3;
	[SerializeField]
	private BassLure _BassLure;

	private Player mPlayer;
	private Animator[] m_Animator = new Animator[PlayerAnimator];
	private bool mAnimationReel;
	/// <summary>
	/// Counts front-to-back swings in AnimationCastingChage; StateCastLoop resets it to zero.
	/// </summary>
	private int mCastLoopCount;

	void Start()
	{
		// Looks up Player on the parent only when it is not already set. A missing parent
		// transform throws on this lookup before the log line is reached.
		if ( mPlayer == null )
		{
			mPlayer = transform.parent.GetComponent< Player >();
			if ( mPlayer == null )
			{
				Debug.LogError( gameObject.name + ": Parent is not found" );
			}
		}

		// Only slot 1 is assigned, and slot 0 stays null, which is why each loop skips index 0.
		m_Animator[ 1 ] = GetComponent< Animator >();

		// Logs and carries on. The state methods later call _BassLure without checking, so a
		// missing lure fails there instead.
		if ( _BassLure == null )
		{
			Debug.LogError( gameObject.name + ": BassLure is not found" );
		}
	}

	public void StateWait( bool isForcePlay )
	{
		// Clears every cast and retrieve flag. With isForcePlay set, the Wait state also starts at
		// once instead of waiting for the animator's own transitions. IsStandRitriave and the
		// direction flags are left as they are.
		for ( int index = 0;  index < PlayerAnimator;  ++ index )
		{
			if ( index == 0 )
			{
				continue;
			}

			m_Animator[ index ].SetBool( "IsCast", false );
			m_Animator[ index ].SetBool( "IsCastLoop", false );
			m_Animator[ index ].SetBool( "IsCastFront", false );
			m_Animator[ index ].SetBool( "IsCastBack", false );
			m_Animator[ index ].SetBool( "IsCastThrow", false );
			m_Animator[ index ].SetBool( "IsRitriave", false );
			if ( isForcePlay )
			{
				m_Animator[ index ].Play( "Wait" );
			}
		}
		// The lure is reset after the flags on every call, whether forced or not.
		_BassLure.Reset();
	}

	public void startAnimation( string animation )
	{
		for ( int index = 0; index < PlayerAnimator;  ++ index )
		{
			// 自分自身の場合
			if ( index == 0 )
			{
				continue;
			}

			// Unlike the other loops, this one checks the slot for null, so a call made before
			// Start does nothing instead of throwing.
			if ( m_Animator[ index ] )
			{
				m_Animator[ index ].Play( animation );
			}
		}
	}

	public void StateCastLoop()
	{
		for ( int index = 0;  index < PlayerAnimator;  ++ index )
		{
			// 自分自身の場合
			if ( index == 0 )
			{
				continue;
			}

			m_Animator[ index ].SetBool( "IsCastLoop", true );
			m_Animator[ index ].SetBool( "IsCastFront", false );
			m_Animator[ index ].SetBool( "IsCastBack", false );
		}

		// Restarts the swing count for the new loop before the lure starts its own loop.
		mCastLoopCount = 0;
		_BassLure.StartCastLoop();
	}

	/// <summary>
	/// After a one-second wait, flips the front and back flags. Coming from front, it switches to
	/// back and counts one swing; otherwise it switches to front. Both branches set the same
	/// one-second timer.
	/// </summary>
	private IEnumerator AnimationCastingChage()
	{
		float timer = 0;

		for ( int index = 0;  index < PlayerAnimator;  ++ index )
		{
			// 自分自身の場合
			if ( index == 0 )
			{
				continue;
			}

			bool isFront = m_Animator[ index ].GetBool( "IsCastFront" );
			if( isFront )
			{
				timer = 1;
			}else{
				timer = 1;
			}
			yield return new WaitForSeconds( timer );

			if ( isFront )
			{
				m_Animator[ index ].SetBool( "IsCastFront", false );
				m_Animator[ index ].SetBool( "IsCastBack", true );
				++mCastLoopCount;
			}
			else
			{
				m_Animator[ index ].SetBool( "IsCastFront", true );
				m_Animator[ index ].SetBool( "IsCastBack", false );
			}
		}
	}

	public void StateCastHold()
	{
		for ( int index = 0;  index < PlayerAnimator;  ++ index )
		{
			// 自分自身の場合
			if ( index == 0 )
			{
				continue;
			}

			// Only IsCast is raised; any flags set earlier are left untouched.
			m_Animator[ index ].SetBool( "IsCast", true );
		}

		_BassLure.StartCastHold();
	}

	public void StateCastThrow()
	{
		for ( int index = 0;  index < PlayerAnimator;  ++ index )
		{
			// 自分自身の場合
			if ( index == 0 )
			{
				continue;
			}

			m_Animator[ index ].SetBool( "IsCastThrow", true );
		}

		_BassLure.StartCastThrow();
	}

	public void AnimatorReceiveLureMove()
	{
		// Forwards straight to the lure's first push, with no check of the current state.
		_BassLure.FirstAddFource();
	}

	/// <summary>
	/// The model's throw flag and the lure's throw start first, and then the parent Player is told.
	/// mPlayer must have been found in Start, or this throws.
	/// </summary>
	public void AnimatorReceiveCastHoldEnd()
	{
		StateCastThrow();
		mPlayer.StartCastThrow();
	}

	public void AnimatorReceiveCastThrowEnd()
	{
	}

	public void StateWaitRitriave()
	{
		for ( int index = 0;  index < PlayerAnimator;  ++ index )
		{
			// 自分自身の場合
			if ( index == 0 )
			{
				continue;
			}
			m_Animator[ index ].SetBool( "IsStandRitriave", true );
		}
	}

	/// <summary>
	/// Clears all six direction flags, then sets only the one that matches direction. A Direction
	/// value outside the six cases leaves every flag false. Speed is reset to 1 in between.
	/// </summary>
	public void WaitRitriaveDirection( Player.Direction direction )
	{
		for ( int index = 0;  index < PlayerAnimator;  ++ index )
		{
			// 自分自身の場合
			if ( index == 0 )
			{
				continue;
			}

			m_Animator[ index ].SetBool( "FlgRitriaveF", false );
			m_Animator[ index ].SetBool( "FlgRitriaveL", false );
			m_Animator[ index ].SetBool( "FlgRitriaveR", false );
			m_Animator[ index ].SetBool( "FlgRitriaveFU", false );
			m_Animator[ index ].SetBool( "FlgRitriaveLU", false );
			m_Animator[ index ].SetBool( "FlgRitriaveRU", false );
		}

		SetMotionSpeed( 1f );

		// StopCoroutine by name only stops coroutines started with the string overload, which
		// matches the call below. The restarted coroutine only waits 0.8 seconds.
		StopCoroutine( "AnimationChangeWait" );
		StartCoroutine ( "AnimationChangeWait" );

		for ( int index = 0;  index < PlayerAnimator;  ++ index )
		{
			// 自分自身の場合
			if ( index == 0 )
			{
				continue;
			}

			switch( direction )
			{
			case Player.Direction.Front: m_Animator[ index ].SetBool( "FlgRitriaveF", true ); break;
			case Player.Direction.Left: 	m_Animator[ index ].SetBool( "FlgRitriaveL", true ); break;
			case Player.Direction.Right: 	m_Animator[ index ].SetBool( "FlgRitriaveR", true ); break;
			case Player.Direction.FrontUp: m_Animator[ index ].SetBool( "FlgRitriaveFU", true ); break;
			case Player.Direction.LeftUp: 	m_Animator[ index ].SetBool( "FlgRitriaveLU", true ); break;
			case Player.Direction.RightUp: m_Animator[ index ].SetBool( "FlgRitriaveRU", true ); break;
			}
		}
	}

	public void StateRitriave()
	{
		for ( int index = 0;  index < PlayerAnimator;  ++ index )
		{
			// 自分自身の場合
			if ( index == 0 )
			{
				continue;
			}
			m_Animator[ index ].SetBool( "IsRitriave", true );
		}
	}
	
	/// <summary>
	/// Same body as WaitRitriaveDirection, so a change to one usually needs the same change in the
	/// other.
	/// </summary>
	public void RitriaveDirection( Player.Direction direction )
	{
		for ( int index = 0;  index < PlayerAnimator;  ++ index )
		{
			// 自分自身の場合
			if ( index == 0 )
			{
				continue;
			}
			m_Animator[ index ].SetBool( "FlgRitriaveF", false );
			m_Animator[ index ].SetBool( "FlgRitriaveL", false );
			m_Animator[ index ].SetBool( "FlgRitriaveR", false );
			m_Animator[ index ].SetBool( "FlgRitriaveFU", false );
			m_Animator[ index ].SetBool( "FlgRitriaveLU", false );
			m_Animator[ index ].SetBool( "FlgRitriaveRU", false );
		}

		SetMotionSpeed( 1f );

		StopCoroutine( "AnimationChangeWait" );
		StartCoroutine ( "AnimationChangeWait" );

		for ( int index = 0;  index < PlayerAnimator;  ++ index )
		{
			// 自分自身の場合
			if ( index == 0 )
			{
				continue;
			}

			switch( direction )
			{
			case Player.Direction.Front: m_Animator[ index ].SetBool( "FlgRitriaveF", true ); break;
			case Player.Direction.Left: 	m_Animator[ index ].SetBool( "FlgRitriaveL", true ); break;
			case Player.Direction.Right: 	m_Animator[ index ].SetBool( "FlgRitriaveR", true ); break;
			case Player.Direction.FrontUp: m_Animator[ index ].SetBool( "FlgRitriaveFU", true ); break;
			case Player.Direction.LeftUp: 	m_Animator[ index ].SetBool( "FlgRitriaveLU", true ); break;
			case Player.Direction.RightUp: m_Animator[ index ].SetBool( "FlgRitriaveRU", true ); break;
			}
		}
	}

	/// <summary>
	/// Applies to slot 1 only. A speed of 1 is normal playback, 0 freezes the animation, and larger
	/// values speed it up.
	/// </summary>
	public void SetMotionSpeed( float speed )
	{
		for ( int index = 0;  index < PlayerAnimator;  ++ index )
		{
			// 自分自身の場合
			if ( index == 0 )
			{
				continue;
			}

			m_Animator[ index ].speed = speed;
		}
	}

	private IEnumerator AnimationChangeWait()
	{
		yield return new WaitForSeconds( 0.8f );
	}

	/// <summary>
	/// Clears the cast, throw, stand-retrieve and front-direction flags and leaves the rest.
	/// </summary>
	public void testMotion()
	{
		for ( int index = 0;  index < PlayerAnimator;  ++ index )
		{
			// 自分自身の場合
			if ( index == 0 )
			{
				continue;
			}
			m_Animator[ index ].SetBool( "IsCast", false );
			m_Animator[ index ].SetBool( "IsCastThrow", false );
			m_Animator[ index ].SetBool( "IsStandRitriave", false );
			m_Animator[ index ].SetBool( "FlgRitriaveF", false );
		}
	}

	public LureInfo.RodType RodType
	{
		get{ return _RodType; }
	}

	public BassLure Lure
	{
		get{ return _BassLure; }
	}

	public bool AnimationReel
	{
		set{ mAnimationReel = value; }
	}
}
