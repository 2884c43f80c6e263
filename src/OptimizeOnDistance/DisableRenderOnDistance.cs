/*
 * Each frame, turns renderers on or off depending on how far the player is from each registered
 * object's stored position. Start copies the entries gathered in RenderOnDistance.list into an
 * array, then clears and nulls the static list. Update then walks that array from its highest
 * index downward. It handles ten entries per pass of an unrolled loop, then finishes the leftover
 * low indices one at a time. A renderer is hidden when its squared distance from the player
 * exceeds its SqrDistance and shown otherwise, and is written to only when its isRenderer flag
 * shows a change.
 */
using UnityEngine;

namespace OptimizeOnDistance
{
    public class DisableRenderOnDistance : MonoBehaviour
    {
        /// <summary>
        /// Snapshot of the registered entries, filled once in Start and never resized; Update
        /// visits every element of it each frame.
        /// </summary>
        RenderData[] objs;
        /// <summary>
        /// Scratch slot reused for whichever entry is being tested.
        /// </summary>
        RenderData currentRod;
        /// <summary>
        /// Number of full ten-entry blocks; used here only to derive remainsObjs.
        /// </summary>
        int countByStep;
        /// <summary>
        /// Entries left over after the ten-entry blocks; they sit at indices 0 to remainsObjs - 1
        /// and are handled by the second loop in Update.
        /// </summary>
        int remainsObjs;
        private void Start()
        {
            // Requires RenderOnDistance.list to be filled and non-null when this runs; entries
            // added to the list after this point never reach the array.
            objs = RenderOnDistance.list.ToArray();
            RenderOnDistance.list.Clear();
            // With the static list nulled, a second instance's Start would call ToArray on null
            // and throw, so only one instance can take the snapshot.
            RenderOnDistance.list = null;
            // Example: 23 entries give countByStep = 2 and remainsObjs = 23 - 20 = 3.
            countByStep = objs.Length / 10;
            // Same value as objs.Length % 10.
            remainsObjs = objs.Length - (countByStep * 10);
        }

        private void Update()
        {
            // Read once per frame and split into floats, so every distance test below reuses the
            // same components.
            Vector3 playerPos = Player.CurrentObjectPlayerControl.position;
            float playerX = playerPos.x;
            float playerY = playerPos.y;
            float playerZ = playerPos.z;
            Vector3 staticPosition;
            // Each pass handles ten entries, i down to i - 9. The number of entries from
            // remainsObjs up to i is always a multiple of ten, so i > remainsObjs means a full
            // block remains. Trace with 23 entries: passes cover 22..13 and 12..3, leaving i = 2,
            // so the loop stops. With 20 entries the passes cover 19..10 and 9..0 and end at i =
            // -1.
            for (int i = objs.Length - 1; i > remainsObjs; )
            {
                // Post-decrement reads index i, then moves i to the next lower entry; every one of
                // the ten copies starts this way.
                currentRod = objs[i--];
                staticPosition = currentRod.StaticPosition;
                // Comparing the squared distance with SqrDistance avoids a square root. A distance
                // exactly equal to the limit counts as in range, so that renderer stays or becomes
                // visible.
                if ((((playerX - staticPosition.x) * (playerX - staticPosition.x)) + ((playerY - staticPosition.y) * (playerY - staticPosition.y)) + ((playerZ - staticPosition.z) * (playerZ - staticPosition.z))) > currentRod.SqrDistance)
                {
                    // The isRenderer flag (1 shown, 0 hidden) means Renderer.enabled is written
                    // only when visibility changes, not every frame.
                    if (currentRod.isRenderer == 1)
                    {
                        currentRod.Renderer.enabled = false;
                        currentRod.isRenderer = 0;
                    }
                }
                else if (currentRod.isRenderer == 0)
                {
                    // Back within range, so a renderer hidden here earlier is enabled again.
                    currentRod.Renderer.enabled = true;
                    currentRod.isRenderer = 1;
                }
                // Second of ten identical tests in this pass; any change to the test must be made
                // in all ten copies and in the tail loop.
                currentRod = objs[i--];
                staticPosition = currentRod.StaticPosition;
                if ((((playerX - staticPosition.x) * (playerX - staticPosition.x)) + ((playerY - staticPosition.y) * (playerY - staticPosition.y)) + ((playerZ - staticPosition.z) * (playerZ - staticPosition.z))) > currentRod.SqrDistance)
                {
                    if (currentRod.isRenderer == 1)
                    {
                        currentRod.Renderer.enabled = false;
                        currentRod.isRenderer = 0;
                    }
                }
                else if (currentRod.isRenderer == 0)
                {
                    currentRod.Renderer.enabled = true;
                    currentRod.isRenderer = 1;
                }
                currentRod = objs[i--];
                staticPosition = currentRod.StaticPosition;
                if ((((playerX - staticPosition.x) * (playerX - staticPosition.x)) + ((playerY - staticPosition.y) * (playerY - staticPosition.y)) + ((playerZ - staticPosition.z) * (playerZ - staticPosition.z))) > currentRod.SqrDistance)
                {
                    if (currentRod.isRenderer == 1)
                    {
                        currentRod.Renderer.enabled = false;
                        currentRod.isRenderer = 0;
                    }
                }
                else if (currentRod.isRenderer == 0)
                {
                    currentRod.Renderer.enabled = true;
                    currentRod.isRenderer = 1;
                }
                currentRod = objs[i--];
                staticPosition = currentRod.StaticPosition;
                if ((((playerX - staticPosition.x) * (playerX - staticPosition.x)) + ((playerY - staticPosition.y) * (playerY - staticPosition.y)) + ((playerZ - staticPosition.z) * (playerZ - staticPosition.z))) > currentRod.SqrDistance)
                {
                    if (currentRod.isRenderer == 1)
                    {
                        currentRod.Renderer.enabled = false;
                        currentRod.isRenderer = 0;
                    }
                }
                else if (currentRod.isRenderer == 0)
                {
                    currentRod.Renderer.enabled = true;
                    currentRod.isRenderer = 1;
                }
                currentRod = objs[i--];
                staticPosition = currentRod.StaticPosition;
                if ((((playerX - staticPosition.x) * (playerX - staticPosition.x)) + ((playerY - staticPosition.y) * (playerY - staticPosition.y)) + ((playerZ - staticPosition.z) * (playerZ - staticPosition.z))) > currentRod.SqrDistance)
                {
                    if (currentRod.isRenderer == 1)
                    {
                        currentRod.Renderer.enabled = false;
                        currentRod.isRenderer = 0;
                    }
                }
                else if (currentRod.isRenderer == 0)
                {
                    currentRod.Renderer.enabled = true;
                    currentRod.isRenderer = 1;
                }
                currentRod = objs[i--];
                staticPosition = currentRod.StaticPosition;
                if ((((playerX - staticPosition.x) * (playerX - staticPosition.x)) + ((playerY - staticPosition.y) * (playerY - staticPosition.y)) + ((playerZ - staticPosition.z) * (playerZ - staticPosition.z))) > currentRod.SqrDistance)
                {
                    if (currentRod.isRenderer == 1)
                    {
                        currentRod.Renderer.enabled = false;
                        currentRod.isRenderer = 0;
                    }
                }
                else if (currentRod.isRenderer == 0)
                {
                    currentRod.Renderer.enabled = true;
                    currentRod.isRenderer = 1;
                }
                currentRod = objs[i--];
                staticPosition = currentRod.StaticPosition;
                if ((((playerX - staticPosition.x) * (playerX - staticPosition.x)) + ((playerY - staticPosition.y) * (playerY - staticPosition.y)) + ((playerZ - staticPosition.z) * (playerZ - staticPosition.z))) > currentRod.SqrDistance)
                {
                    if (currentRod.isRenderer == 1)
                    {
                        currentRod.Renderer.enabled = false;
                        currentRod.isRenderer = 0;
                    }
                }
                else if (currentRod.isRenderer == 0)
                {
                    currentRod.Renderer.enabled = true;
                    currentRod.isRenderer = 1;
                }
                currentRod = objs[i--];
                staticPosition = currentRod.StaticPosition;
                if ((((playerX - staticPosition.x) * (playerX - staticPosition.x)) + ((playerY - staticPosition.y) * (playerY - staticPosition.y)) + ((playerZ - staticPosition.z) * (playerZ - staticPosition.z))) > currentRod.SqrDistance)
                {
                    if (currentRod.isRenderer == 1)
                    {
                        currentRod.Renderer.enabled = false;
                        currentRod.isRenderer = 0;
                    }
                }
                else if (currentRod.isRenderer == 0)
                {
                    currentRod.Renderer.enabled = true;
                    currentRod.isRenderer = 1;
                }
                currentRod = objs[i--];
                staticPosition = currentRod.StaticPosition;
                if ((((playerX - staticPosition.x) * (playerX - staticPosition.x)) + ((playerY - staticPosition.y) * (playerY - staticPosition.y)) + ((playerZ - staticPosition.z) * (playerZ - staticPosition.z))) > currentRod.SqrDistance)
                {
                    if (currentRod.isRenderer == 1)
                    {
                        currentRod.Renderer.enabled = false;
                        currentRod.isRenderer = 0;
                    }
                }
                else if (currentRod.isRenderer == 0)
                {
                    currentRod.Renderer.enabled = true;
                    currentRod.isRenderer = 1;
                }
                // Tenth test; afterwards i is ten below where the pass began, ready for the loop
                // condition.
                currentRod = objs[i--];
                staticPosition = currentRod.StaticPosition;
                if ((((playerX - staticPosition.x) * (playerX - staticPosition.x)) + ((playerY - staticPosition.y) * (playerY - staticPosition.y)) + ((playerZ - staticPosition.z) * (playerZ - staticPosition.z))) > currentRod.SqrDistance)
                {
                    if (currentRod.isRenderer == 1)
                    {
                        currentRod.Renderer.enabled = false;
                        currentRod.isRenderer = 0;
                    }
                }
                else if (currentRod.isRenderer == 0)
                {
                    currentRod.Renderer.enabled = true;
                    currentRod.isRenderer = 1;
                }
            }

            // Tail loop for the leftover low indices; with 23 entries it covers 2, 1 and 0. With
            // fewer than ten entries it covers the whole array, because then remainsObjs equals
            // the length and the first loop never runs. With an empty array neither loop runs.
            for (int i = remainsObjs - 1; i >= 0; )
            {
                currentRod = objs[i--];
                staticPosition = currentRod.StaticPosition;
                // Same range test as the unrolled copies, one entry per iteration.
                if ((((playerX - staticPosition.x) * (playerX - staticPosition.x)) + ((playerY - staticPosition.y) * (playerY - staticPosition.y)) + ((playerZ - staticPosition.z) * (playerZ - staticPosition.z))) > currentRod.SqrDistance)
                {
                    if (currentRod.isRenderer == 1)
                    {
                        // Out of range: hide it once and record the hidden state.
                        currentRod.Renderer.enabled = false;
                        currentRod.isRenderer = 0;
                    }
                }
                else if (currentRod.isRenderer == 0)
                {
                    // In range again: show it once and record the shown state.
                    currentRod.Renderer.enabled = true;
                    currentRod.isRenderer = 1;
                }
            }
        }
    }
}
