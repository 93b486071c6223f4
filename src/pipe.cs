using UnityEngine;

/// <summary>The half-pipe; posY is its height, taken from its own place.</summary>
[System.Serializable]
public class pipe : MonoBehaviour
{
	public static float posY;

	public virtual void Awake(){
		posY = transform.position.y;
	}
}
