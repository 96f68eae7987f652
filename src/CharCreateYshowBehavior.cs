/*
 * When its animator state exits, it passes the animator's GameObject to
 * CharacterBuilder.instance.onMovecomplete, if an instance exists.
 */
using UnityEngine;

public class CharCreateYshowBehavior : StateMachineBehaviour
{
	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (CharacterBuilder.instance != null)
		{
			CharacterBuilder.instance.onMovecomplete(animator.gameObject);
		}
	}
}
