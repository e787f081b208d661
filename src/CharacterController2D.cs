/*
 * Moves a box-shaped body through the level by casting rays from its edges and clipping each move
 * against hits on collisionMask. Move refreshes the ray origins from the base class and clears the
 * last call's contact flags. It then clips horizontal movement, then vertical movement, and
 * finally translates the transform. Results land in collisions, which callers read afterwards for
 * ground, wall and ceiling contact and for the object touched. StandUp is separate: it casts
 * upward from the current top edge to decide whether a crouched body has room to reach standing
 * height.
 */
using UnityEngine;

public class CharacterController2D : RaycastController
{

    public CollisionInfo collisions;
    [HideInInspector]
    public Vector2 moveInput;
    /// <summary>
    /// One slot per upward ray in StandUp; it holds four, and StandUp's clearing check reads
    /// exactly these four.
    /// </summary>
    bool[] hitlist;

    public override void Start()
    {
        base.Start();
        collisions.faceDir = 1;
        hitlist = new bool[4];
    }

    public void Move(Vector3 velocity, Vector2 input)
    {
        //Update the RaycastOrgins
        //And reset the collision data

        UpdateRaycastOrigins();
        // Reset clears the contact flags and hit objects but leaves cannotStand and faceDir, so
        // those carry over between Move calls.
        collisions.Reset();
        collisions.velocityOld = velocity;
        moveInput = input;

        //Set the faceing direction
        if (velocity.x != 0)
        {
            // Zero x keeps the previous direction, so horizontal rays still point the way last
            // faced.
            collisions.faceDir = (int)Mathf.Sign(velocity.x);
        }

        //Collision handling and translation
        HorizontalCollisions(ref velocity);
        if (velocity.y != 0)
        {
            VerticalCollisions(ref velocity);
        }

        transform.Translate(velocity);
    }

    //A standup, notifies if the character cannot stand
    public void StandUp(Vector2 standingbox, Vector2 crouchbox)
    {
        //calculates rectangle needed to grow, when standingup
        // The rays only need to cover the height gained by standing. For example, 2 minus 1.2
        // gives 0.8 units.
        float rayLength = standingbox.y - crouchbox.y;

        for (int i = 0; i < verticalRayCount; i++)
        {
            // Origins come from the last UpdateRaycastOrigins, so they describe the box as it was
            // at the last Move.
            Vector2 rayOrigin = raycastOrigins.topLeft;
            rayOrigin += Vector2.right * (verticalRaySpacing * i);
            RaycastHit2D hit = Physics2D.Raycast(rayOrigin, Vector2.up, rayLength, collisionMask);
            Debug.DrawRay(rayOrigin, Vector2.up * rayLength, Color.red);
            if (hit)
            {
                collisions.cannotStand = true;
                hitlist[i] = true;
            }
            else hitlist[i] = false;
        }

        // Any hit sets cannotStand, but it is cleared only when rays 0 to 3 all miss.
        if (!hitlist[0] && !hitlist[1] && !hitlist[2] && !hitlist[3])
        {
            collisions.cannotStand = false;
        }
    }

    //checks for collisions horizontaly
    void HorizontalCollisions(ref Vector3 velocity)
    {
        float directionX = collisions.faceDir;
        float rayLength = Mathf.Abs(velocity.x) + skinWidth;

        if (Mathf.Abs(velocity.x) < skinWidth)
        {
            // When barely moving, a fixed short ray still probes for walls, so left or right stays
            // set while the body rests against one.
            rayLength = 0.03f;
        }

        for (int i = 0; i < horizontalRayCount; i++)
        {
            Vector2 rayOrigin = (directionX == -1) ? raycastOrigins.bottomLeft : raycastOrigins.bottomRight;
            rayOrigin += Vector2.up * (horizontalRaySpacing * i);
            RaycastHit2D hit = Physics2D.Raycast(rayOrigin, Vector2.right * directionX, rayLength, collisionMask);
            Debug.DrawRay(rayOrigin, Vector2.right * directionX * rayLength, Color.red);
            if (hit)
            {
                // Clip to the hit minus skinWidth so the body stops just short; e.g. a hit at 0.3
                // while facing left gives x = -(0.3 - skinWidth).
                velocity.x = (hit.distance - skinWidth) * directionX;
                // Later rays are shortened to this hit, so only a closer obstacle can clip further
                // and the nearest one wins.
                rayLength = hit.distance;

                collisions.left = directionX == -1;
                collisions.right = directionX == 1;

                //Collisionhitbox, for later specifiction
                collisions.HorizontalCollision = hit.transform.gameObject;
            }
        }
    }

    //Checks for collisions verticaliy
    void VerticalCollisions(ref Vector3 velocity)
    {
        float directionY = Mathf.Sign(velocity.y);
        float rayLenght = Mathf.Abs(velocity.y) + skinWidth;

        for (int i = 0; i < verticalRayCount; i++)
        {
            Vector2 rayOrigin = (directionY == -1) ? raycastOrigins.bottomLeft : raycastOrigins.topLeft;
            rayOrigin += Vector2.right * (verticalRaySpacing * i + velocity.x);
            RaycastHit2D hit = Physics2D.Raycast(rayOrigin, Vector2.up * directionY, rayLenght, collisionMask);
            Debug.DrawRay(rayOrigin, Vector2.up * directionY * rayLenght, Color.red);
            if (hit)
            {
                // Same clipping as horizontally: the move ends skinWidth short of the nearest hit,
                // and later rays only look closer.
                velocity.y = (hit.distance - skinWidth) * directionY;
                rayLenght = hit.distance;

                // below is set only by a downward hit and above only by an upward one.
                collisions.below = (directionY == -1);
                collisions.above = (directionY == 1);

                //Collisionhitbox, for later specifiction
                collisions.VerticalCollision = hit.transform.gameObject;
            }
        }
    }
    public struct CollisionInfo
    {
        public bool above, below;
        public bool left, right;

        public bool cannotStand;

        public GameObject VerticalCollision;
        public GameObject HorizontalCollision;

        public Vector3 velocityOld;

        public int faceDir;

        public void Reset()
        {
            above = below = false;
            left = right = false;
            VerticalCollision = null;
            HorizontalCollision = null;
        }
    }
}
