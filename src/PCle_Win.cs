using UnityEngine;

public class PCle_Win : MonoBehaviour
{
	public static PCle_Win Instance;
	
	float frameTick;
	float emitTimeLeft;
	
	void Awake()
	{
		Instance = this;
	}
	
	void Start () {
		particleEmitter.emit = false;
	}
	
	/// <summary>
	/// Every 3 s emission turns on and emitTimeLeft turns it off 1 s later, so it emits from 3 to 4
	/// s, 6 to 7 s, and so on.
	/// </summary>
	void Update () {
		
		if (emitTimeLeft > 0) {
			emitTimeLeft -= Time.deltaTime;
			if (emitTimeLeft <= 0)
				EnableAction(false);
		}
		
		frameTick += Time.deltaTime;
		if (frameTick < 3.0f)
			return;
		
		frameTick = 0.0f;
		EnableAction(true);
	}

	public void EnableAction(bool onOff)
	{
		if (onOff)
			emitTimeLeft = 1.0f;
		particleEmitter.emit = onOff;
	}
}
