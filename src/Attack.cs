/*
 * Drives a simple attack loop for a controller: once the delay set in Init has passed, each frame
 * checks that the controller is valid and not already attacking. It then casts a randomly chosen
 * owned skill with no target.
 */
using UnityEngine;

public class Attack : MonoBehaviour {
    private BaseController bc;
    private float timer;
    private int[] OwnedSkills = { 100, 110, 120, 101, 102, 103 };
    public float UpdateTick = 0.2f;

	// Use this for initialization
	public void Init(BaseController controller) {
        bc = controller;
        // Update skips all work until this moment. Init must run before Update, because otherwise
        // timer stays zero and bc is read while still null.
        timer = Time.time + UpdateTick;
	}
	
	// Update is called once per frame
    void Update () 
    {
        if (timer > Time.time)
            return;
        if (bc.IsValid() == true)
            AttackAI();
	}

    void AttackAI()
    {
        if (bc.AnimState == null)
        {
            Debug.LogError("animstate is null");
            return;
        }
        // Both the component holder and its skill manager are needed for the cast below, so a
        // missing one is logged and the tick is skipped.
        if (bc.components == null || bc.components.skillmgr == null)
        {
            Debug.LogError("skillmgr is null");
            return;
        }
        if (bc.AnimState.IsInAttacking())
            return;

        // The int overload of Random.Range excludes its upper bound, so 0..5 picks one of the six
        // entries. Changing the size of OwnedSkills needs this 6 changed too.
        int skillindex = OwnedSkills[Random.Range(0, 6)];
        SkillTemplate skill = SystemManager.database.GetSkill(skillindex);
        bc.components.skillmgr.AttackTarget(null, skill, null, null, null, 0, 0);
    }
}
