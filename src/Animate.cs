/*
 * Makes its game object bob endlessly, moving 0.5 units down and then up, one second each way.
 * Start fills the two ease tables and launches MoveDown; MoveDown and MoveUp then keep handing off
 * to each other until stopper is called.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Animate : MonoBehaviour
{
	public Hashtable hash;
	public Hashtable hash2;
	
	public Animate ()
	{
		this.hash = new Hashtable ();
		this.hash2 = new Hashtable ();
	}

	public virtual void Start ()
	{
		// Down moves ease in with a back-swing, and up moves ease out with one; each table is
		// passed to the matching tween.
		this.hash.Add ("ease", LeanTweenType.easeInBack);
		this.hash2.Add ("ease", LeanTweenType.easeOutBack);
		StartCoroutine (this.MoveDown ());
	}

	public virtual IEnumerator MoveDown ()
	{
		// The target is taken from the current position, so any drift carries into later moves;
		// the one-second wait matches the tween time.
		LeanTween.move (base.gameObject, new Vector3 (base.transform.position.x, base.transform.position.y - 0.5f, base.transform.position.z), 1f, this.hash);
		yield return new WaitForSeconds (1f);
		this.StartMoveUp ();
	}

	public virtual IEnumerator MoveUp ()
	{
		LeanTween.move (base.gameObject, new Vector3 (base.transform.position.x, base.transform.position.y + 0.5f, base.transform.position.z), 1f, this.hash2);
		yield return new WaitForSeconds (1f);
		this.StartMoveDown ();
	}

	public virtual void StartMoveUp ()
	{
		StartCoroutine (this.MoveUp ());
	}

	public virtual void StartMoveDown ()
	{
		StartCoroutine (this.MoveDown ());
	}

	public virtual void stopper ()
	{
		// Destroying the component also ends its running coroutines, so no further moves are
		// queued.
		LeanTween.cancel (base.gameObject);
		Object.Destroy (this);
	}
}
