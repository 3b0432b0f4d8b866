/*
 * Plays a random footstep clip at a random pitch every audioStepLength seconds while the character
 * controller is grounded and moving faster than 0.3 units per second.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class WalkSound : MonoBehaviour
{
	
	public float audioStepLength;
	
	public AudioClip[] walkSounds;

	public WalkSound()
	{
		audioStepLength = 0.3f;
	}
	
	public virtual IEnumerator Start()
	{
		var characterController = (CharacterController)GetComponent(typeof(CharacterController));
		while(true)
		{
			if(characterController.isGrounded && characterController.velocity.magnitude > 0.3f)
			{
				audio.clip = walkSounds[Random.Range(0,walkSounds.Length)];
				audio.pitch = Random.Range(0.8f,1.3f);
				audio.Play();
				
				yield return new WaitForSeconds(audioStepLength);
			}
			else
			{
				// Otherwise it checks again next frame, so steps start as soon as walking resumes.
				yield return null;
			}
		}
	}
}
