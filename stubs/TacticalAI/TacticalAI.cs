// Stand-in for the tactical AI plug-in (not on these machines): its scripts with only the fields and
// enums that the game sets, and no AI of their own.
using UnityEngine;

namespace TacticalAI
{
    public class BaseScript : MonoBehaviour
    {
        public enum AIType { Berserker, Tactical }
        public enum IdleBehaviour { Patrol, Wander, Search }

        public Transform[] patrolNodes;
        public AIType myAIType;
        public IdleBehaviour myIdleBehaviour;
    }

    public class CoverFinderScript : MonoBehaviour
    {
        public enum CoverSeekMethods { AdvanceTowardsTarget }

        public CoverSeekMethods currentCoverSeekMethod;
        public float minDistBetweenLastCover;
        public float minCoverDistFromEnemy;
        public float maxCoverDistFromEnemy;
        public float maxDistToCover;
        public float minDistToAdvance;
    }

    public class GunScript : MonoBehaviour
    {
        public int Bullettypevalue;
        public AIproperties _AIpropertiesref;
    }

    public class HealthScript : MonoBehaviour
    {
        public float health;
    }

    public class RotateToAimGunScript : MonoBehaviour { }

    public class SoundScript : MonoBehaviour { }

    public class AnimationScript : MonoBehaviour { }

    public class TargetScript : MonoBehaviour { }
}
