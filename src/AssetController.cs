using UnityEngine;

/// <summary>
/// Moves a non-rigidbody object by raycasting from its edges and records which sides touch
/// something, and what, in collisions.
/// </summary>
public class AssetController : RaycastController {
    public CollisionInfo collisions;
    [HideInInspector]
    public Vector2 moveInput;

    public override void Start () {
        base.Start();
    }

    /// <summary>
    /// Only the y component of velocity is corrected by collisions. The x step is applied only when
    /// input.x is non-zero, so a caller that wants no horizontal motion passes zero input.
    /// </summary>
    public void Move(Vector3 velocity, Vector2 input) {
        //not going to work if the object changes size (so CalculateRaySpacing() isn't called every frame).
        // there are methods that fix this, but I've opted for not using them, as this project doesn't have
        // anything resizable (except for maybe mindy?).
        UpdateRaycastOrigins ();
        // Clears the side flags but not the collider references. Those stay set until the caller
        // calls ResetObjects.
        collisions.Reset ();
        collisions.velocityOld = velocity;
        moveInput = input;

        HorizontalCollisions (ref velocity);
        // With y exactly zero no vertical rays are cast, so above and below stay false for this
        // call.
        if (velocity.y != 0) { //only do if y != 0
            VerticalCollisions (ref velocity);
        }

        //this is to give whoever is implementing this .cs file, to choose if they want the object
        // to move on the x axis by or to not move with the y axis.
        float myvelocity = 0;
        if (input.x != 0f)
        {
            myvelocity = velocity.x;
        }
        // Translate is in local space, so a rotated or scaled object moves along its own axes.
        transform.Translate (myvelocity, velocity.y, 0);
    }

    //horizontal ray that checks collisions on the left and right of the object
    void HorizontalCollisions(ref Vector3 velocity) {
        float rayLength = 0.2f; // short range from the object, it can check collisions left or right
        for ( int i = 0; i < horizontalRayCount; i++) {
            Vector2 rayOriginLeft = raycastOrigins.bottomLeft;
            rayOriginLeft += Vector2.up * (horizontalRaySpacing * i);
            // Each ray starts 0.1 inside the edge and is 0.2 long, so it reaches about 0.1 past
            // the side and also catches an overlapping collider.
            RaycastHit2D hitLeft = Physics2D.Raycast (rayOriginLeft + new Vector2(0.1f, 0), Vector2.left, rayLength, collisionMask);

            Vector2 rayOriginRight = raycastOrigins.bottomRight;
            rayOriginRight += Vector2.up * (horizontalRaySpacing * i);
            RaycastHit2D hitRight = Physics2D.Raycast (rayOriginRight + new Vector2(-0.1f, 0), Vector2.right, rayLength, collisionMask);

            Debug.DrawRay (rayOriginLeft, Vector2.left * rayLength, Color.red);
            Debug.DrawRay (rayOriginRight, Vector2.right * rayLength, Color.blue);

            if (hitLeft)
            {//some kind of check for when the object hits a wall in x axis
                collisions.left = true;
                if (collisions.left == true)
                {
                    collisions.colliderLeft = hitLeft.transform.gameObject;
                }
            }

            if (hitRight)
            {
                collisions.right = true;
                if (collisions.right == true)
                {
                    collisions.colliderRight = hitRight.transform.gameObject;
                }
            }

        }
    }

    //same as the horizontal check, but instead this checks the collisions from the above and the bottom.
    void VerticalCollisions(ref Vector3 velocity) {
        float rayLength = 0.2f;
        // The downward ray length is the fall distance this step plus skinWidth. A box falling
        // 0.05 with skinWidth 0.015 casts 0.065.
        float bottomRayLength = Mathf.Abs(velocity.y)+skinWidth;
        float dirY = Mathf.Sign (velocity.y);

        for ( int i = 0; i < verticalRayCount; i ++) {
            Vector2 rayOriginUp = raycastOrigins.topLeft;
            rayOriginUp += Vector2.right * (verticalRaySpacing * i);
            // The upward ray has a fixed 0.2 length whatever the velocity sign.
            RaycastHit2D hitUp= Physics2D.Raycast (rayOriginUp, Vector2.up, rayLength, collisionMask);

            Vector2 rayOriginBottom = raycastOrigins.bottomLeft;
            rayOriginBottom+= Vector2.right * (verticalRaySpacing * i);
            // This ray always points down, so its hit only counts while the object moves down.
            RaycastHit2D hitBottom = Physics2D.Raycast (rayOriginBottom, Vector2.down, bottomRayLength, collisionMask);

            Debug.DrawRay (rayOriginUp, Vector2.up * rayLength, Color.red);
            Debug.DrawRay (rayOriginBottom, Vector2.down * rayLength, Color.blue);

            if (hitUp)
            {
                collisions.above = true;
                if (collisions.above == true)
                {
                    collisions.colliderAbove = hitUp.transform.gameObject;
                }
            }

            if (hitBottom && dirY < 0)
            {
                // Snaps the step to the hit distance minus skinWidth. A hit at 0.04 with skinWidth
                // 0.015 gives a step of 0.025 in the sign of the velocity.
                velocity.y = (hitBottom.distance - skinWidth)*dirY;
                // Shortens the later rays so that a farther hit cannot undo a nearer one.
                bottomRayLength = hitBottom.distance;

                collisions.below = true;
                if (collisions.below == true)
                {
                    collisions.colliderBelow = hitBottom.transform.gameObject;

                }
            }


        }

    }


//saved object information, such as the cube colliding left of an object
    public struct CollisionInfo {
        public bool above, below;
        public bool left, right;
        public GameObject colliderAbove;
        public GameObject colliderBelow;
        public GameObject colliderLeft;
        public GameObject colliderRight;
        public Vector3 velocityOld;
        public int faceDir;

        public void Reset() {
            above = below = false;
            left = right = false;
        }

        public void ResetObjects()
        {
            colliderAbove = colliderBelow = null;
            colliderLeft = colliderRight = null;
        }
    }

}
