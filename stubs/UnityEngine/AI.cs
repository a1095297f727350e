// Stand-in for Unity's NavMeshAgent (UnityEngine.AI): while enabled it walks its transform straight
// toward the destination on the ground plane at its speed, facing where it goes.
namespace UnityEngine.AI
{
    public sealed class NavMeshAgent : Behaviour, Engine.ITicking
    {
        bool hasPath;

        public float speed { get; set; } = 3.5f;
        public float stoppingDistance { get; set; }
        public bool isStopped { get; set; }
        public Vector3 destination { get; private set; }

        public float remainingDistance => hasPath ? Flat(destination - transform.position).magnitude : 0;

        public bool SetDestination(Vector3 target)
        {
            if (!isActiveAndEnabled)
                return false;
            destination = target;
            hasPath = true;
            return true;
        }

        static Vector3 Flat(Vector3 v) => new Vector3(v.x, 0, v.z);

        void Engine.ITicking.Tick()
        {
            if (!hasPath || isStopped)
                return;
            // Goes straight along the ground plane at full speed and turns at once, where Unity's
            // agent follows a navmesh path with acceleration and a turning speed.
            Vector3 to = Flat(destination - transform.position);
            float left = to.magnitude - stoppingDistance;
            if (left <= 1e-4f)
                return;
            float step = Mathf.Min(speed * Time.deltaTime, left);
            transform.position += to / to.magnitude * step;
            transform.rotation = Quaternion.LookRotation(to);
        }

        internal override void Disabled() => hasPath = false;
    }
}
