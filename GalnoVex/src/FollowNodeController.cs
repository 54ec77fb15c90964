/*
 * Moves a target object through a chain of node positions at a fixed speed, one fixed step at a
 * time, after an optional start delay. The path is fixed in Start: the target's own starting
 * position comes first, followed by each node's position at that moment. On reaching the end, the
 * target either stops, walks back to the start, or jumps to the start, depending on two flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GalnoVex
{
    public class FollowNodeController : MonoBehaviour
    {
        [SerializeField]
        private GameObject target;
        [SerializeField]
        private List<Transform> nodes;
        [SerializeField]
        private float movespeed;

        [SerializeField]
        private bool loop;
        [SerializeField]
        private bool skipToStart;

        [SerializeField]
        private float startDelay;

        private int currentIndex;
        private bool isMoving;

        private List<Vector3> positions = new List<Vector3>();

        void Start()
        {
            // Entry 0 is the starting point, so the first target is where the target already
            // stands and is reached at once.
            positions.Add(target.transform.position);
            foreach (Transform node in nodes)
            {
                positions.Add(node.position);
            }

            currentIndex = 0;

            // Only an exact zero skips the coroutine.
            if(startDelay == 0)
            {
                isMoving = true;
            }
            else
            {
                StartCoroutine(StartDelayCo());
            }
        }

        IEnumerator StartDelayCo()
        {
            yield return new WaitForSeconds(startDelay);
            isMoving = true;
        }

        void FixedUpdate()
        {
            if (isMoving)
            {
                target.transform.position = Vector3.MoveTowards(target.transform.position, positions[currentIndex], Time.fixedDeltaTime * movespeed);

                // Arrival is tested with Approximately rather than equality, since MoveTowards may
                // stop a hair short of the point.
                if (Vector3Extensions.Approximately(target.transform.position, positions[currentIndex]))
                {
                    currentIndex++;
                    // Example with two nodes: positions has 3 entries. After index 2 is reached,
                    // currentIndex becomes 3, which equals Count, so the end-of-path branch runs.
                    if(currentIndex >= positions.Count)
                    {
                        if(loop)
                        {
                            if(skipToStart)
                            {
                                // Jumping back to the start makes index 0 already reached, so
                                // movement resumes toward index 1.
                                target.transform.position = positions[0];
                                currentIndex = 1;
                            }
                            else
                            {
                                currentIndex = 0;
                            }
                        }
                        else
                        {
                            // Stopping here leaves currentIndex out of range, but it is not read
                            // again because isMoving is false.
                            isMoving = false;
                        }
                    }
                }
            }
        }

        
    }
}
