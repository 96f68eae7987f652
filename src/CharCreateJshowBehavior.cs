/*
 * When its animator state exits, it calls OnJshowComplate2 on CharacterBuilder.instance, if one
 * exists.
 */
using UnityEngine;

public class CharCreateJshowBehavior : StateMachineBehaviour
{
	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (CharacterBuilder.instance != null)
		{
			CharacterBuilder.instance.OnJshowComplate2();
		}
	}
}
