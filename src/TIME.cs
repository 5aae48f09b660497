using UnityEngine;
using UnityEngine.SceneManagement;

public class TIME : MonoBehaviour {
	private int timer_i;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Each call registers another repeating invoke of itself, so calls pile up until the count
	/// reaches 2 and CancelInvoke clears them all.
	/// </summary>
	public void timerEnter()
	{
		InvokeRepeating ("timerEnter", 1f, 1f);
		timer_i++;

		if(timer_i==2)
		{
			this.gameObject.SetActive (false);
			CancelInvoke();
		}

	}

	/// <summary>
	/// Stops every pending invoke on this component and resets the count.
	/// </summary>
	public void timerExit()
	{
		CancelInvoke ();
		timer_i = 0;
	}
}
