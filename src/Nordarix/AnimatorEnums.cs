/*
 * Declares enums for animation states, for how a skill move treats other entities, and for a
 * status type. Transition states sit between the states they connect.
 */
namespace Nordarix
{
    public enum eAnimatorState
    {
        Idle = 0,
        RunForward = 1,
        TranslateFromIdleToRunForward = 2,
        TranslateFromRunforwardToIdle = 3,
        Attack = 4,
        TranslateFromAttackToRunForward = 5,
        TranslateFromAttackToIdle = 6,
        TranslateFromRunForwardToAttack = 7,
        TranslateFromIdleToAttack = 8,
        UnderAttack = 9,
        TranslateFromUnderAttackToIdle = 10,
        TranslateFromIdleToUnderAttack = 11,
        TranslateFromAttackToAttack = 12,
        Born = 13,
        TranslateFromIdleToBirth = 14,
        TranslateFromBirthToIdle = 15,
        Death = 16,
        TranslateFromIdleToDeath = 17,
        KnockDown = 18,
        /// <summary>
        /// Idle1 through Push come after Death's transitions, so states are not grouped by kind in
        /// numeric order.
        /// </summary>
        Idle1 = 19,
        Stun = 20,
        Push = 21,
    }

    public enum eSkillMoveType
    {
        BlockByEntity = 0,
        DragAlongWithEntity = 1,
        IgnoreEntity = 2,
    }

    /// <summary>
    /// Numbering starts at 1, so default(eStatusType), which is 0, matches no named member.
    /// </summary>
    public enum eStatusType
    {
        status1 = 1,
        status2 = 2,
        status3 = 3,
    }
}
