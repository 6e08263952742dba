using UnityEngine;

public class flying_buttons : StateMachineBehaviour {

	// OnStateExit is called when a transition ends and the state machine finishes evaluating this state
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		// Destroys the whole animated object, not just this behaviour, whenever the state exits.
		Destroy(animator.gameObject);
	}
}
