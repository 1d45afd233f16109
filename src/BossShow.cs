/*
 * Plays a boss entrance: a public finish method starts a per-boss sequence of animation, one-shot
 * sounds and, for one boss, a tween, and each sequence ends in ShowFinish, which runs the callback
 * stored by Init and destroys this object half a second later. The sequences play through the
 * object's AudioSource, which Init adds when none is attached.
 */
using UnityEngine;
using System.Collections;

public class BossShow : MonoBehaviour
{
	public delegate void OnFinish();
	public GameObject Model;
	public OnFinish onFinish;

	public AudioClip audio0;
	public AudioClip audio1;
	public void Init (OnFinish of)
	{
		this.onFinish = of;
		if (audio == null) {
			this.gameObject.AddComponent<AudioSource>();
		}
	}

	IEnumerator ShowFinish()
	{
		if (onFinish != null) {
			onFinish();
		}
		yield return new WaitForSeconds (0.5f);
		Destroy (gameObject);
	}

	public void Boss0MoveFinish()
	{
		StartCoroutine (Boss0Show ());
	}
	IEnumerator Boss0Show()
	{
		Model.animation.wrapMode = WrapMode.Once;
		Model.animation.CrossFade (GameConst.ANIM_ENEMY_START);
		// The start clip is split 20/80: the sound plays a fifth of the way in, and idle begins
		// once the whole clip has run.
		yield return new WaitForSeconds (Model.animation.GetClip(GameConst.ANIM_ENEMY_START).length*0.2f);

		audio.PlayOneShot (audio0);

		yield return new WaitForSeconds (Model.animation.GetClip(GameConst.ANIM_ENEMY_START).length*0.8f);

		Model.animation.wrapMode = WrapMode.Loop;
		Model.animation.CrossFade (GameConst.ANIM_ENEMY_IDLE);

		StartCoroutine(ShowFinish ());
	}

	public void Boss1MoveFinish()
	{
		Model.animation.wrapMode = WrapMode.Loop;
		Model.animation.CrossFade (GameConst.ANIM_ENEMY_IDLE);

		audio.Stop ();
		audio.PlayOneShot (audio1);
		StartCoroutine(ShowFinish ());
	}

	public void Boss2MoveFinish()
	{
		Model.animation.CrossFade (GameConst.ANIM_ENEMY_START);

		audio.Stop ();
		audio.PlayOneShot (audio0);

		// The parent, not the model, is tweened from 100 units back to its origin over 0.9 s after
		// a 1 s delay, and its finish leads to Boss2Finish.
		TweenPosition tp = Model.transform.parent.gameObject.AddComponent<TweenPosition>();
		tp.from = new Vector3 (0, 0, -100);
		tp.to = new Vector3 (0, 0, 0);
		tp.duration = 0.9f;
		tp.delay = 1;
		tp.SetOnFinished (new EventDelegate.Callback (this.Boss2JumpFinish));
	}

	public void Boss2JumpFinish()
	{
		StartCoroutine(Boss2Finish ());
	}

	IEnumerator Boss2Finish()
	{
		Model.animation.wrapMode = WrapMode.Loop;
		Model.animation.CrossFade (GameConst.ANIM_ENEMY_IDLE);
		audio.PlayOneShot (audio1);
		yield return new WaitForSeconds (2);

		StartCoroutine(ShowFinish ());
	}

	public void Boss3MoveFinish()
	{
		audio.Stop ();
		audio.PlayOneShot (audio1);
		StartCoroutine(Boss3Show ());
	}
	IEnumerator Boss3Show()
	{
		Model.animation.wrapMode = WrapMode.Once;
		Model.animation.CrossFade (GameConst.ANIM_ENEMY_START);
		yield return new WaitForSeconds (Model.animation.GetClip(GameConst.ANIM_ENEMY_START).length);

		StartCoroutine(ShowFinish ());
	}


}
