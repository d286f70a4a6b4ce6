// Stands in for the A* Pathfinding Project (namespace Pathfinding, a local fork with a_move/ArriveEnd):
// AIPath walks straight (in x/y) toward target.position and reports starting, stopping and arrival.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
    public class NavGraph { }

    public struct Progress
    {
        public readonly float progress;
        public Progress(float progress) { this.progress = progress; }
    }

    public class AIBase : MonoBehaviour
    {
        public event Action<bool> a_move;
        protected void RaiseMove(bool moving) => a_move?.Invoke(moving);
        protected virtual void Start() { }
        protected virtual void Update() { }
    }

    public class AIPath : AIBase
    {
        public Transform target;
        public float maxSpeed = 2f;
        // False until the target is reached; set to false again to report the next arrival.
        public bool ArriveEnd;
        bool moving;

        protected override void Update()
        {
            if (target == null) return;
            Vector3 pos = transform.position, goal = target.position;
            goal.z = pos.z;
            if (pos != goal)
            {
                if (!moving) { moving = true; RaiseMove(true); }
                transform.position = Vector3.MoveTowards(pos, goal, maxSpeed * Time.deltaTime);
                if (transform.position != goal) return;
            }
            if (moving) { moving = false; RaiseMove(false); }
            if (!ArriveEnd) { ArriveEnd = true; OnTargetReached(true); }
        }

        public virtual void OnTargetReached(bool reached) { }
    }
}

// AstarPath lives in the global namespace, as in the SDK.
public class AstarPath : MonoBehaviour
{
    public static AstarPath active;

    // The graphs are not modelled: the scan finishes at once.
    public IEnumerable<Pathfinding.Progress> ScanAsync(Pathfinding.NavGraph[] graphs)
    {
        yield return new Pathfinding.Progress(1f);
    }
}
