// Stand-in for the game engine's navigation agent (the engine is not on these machines): no navigation
// mesh and no pathfinding, the agent moves in a straight line over flat ground toward its destination.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public Vector3 destination;
        public bool pathPending;        // the path to a new destination is ready at the next step
        bool hasPath;

        public bool SetDestination(Vector3 target)
        {
            target = new Vector3(target.x, transform.position.y, target.z);
            pathPending |= !hasPath || Vector3.Distance(target, destination) > 0;
            destination = target;
            hasPath = true;
            return true;
        }

        // No distance is known until the path is ready.
        public float remainingDistance => hasPath && !pathPending ? Vector3.Distance(transform.position, destination) : 0;

        public void Resume() { }        // nothing stops the agent here

        internal void Move(float deltaTime)
        {
            pathPending = false;
            if (hasPath) transform.position = Vector3.MoveTowards(transform.position, destination, speed * deltaTime);
        }
    }
}
