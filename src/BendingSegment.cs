using UnityEngine;

/// <summary>
/// Serializable so segments can be set in the Inspector. Only the public fields are saved there;
/// the internal ones are not serialized and start at their defaults.
/// </summary>
[System.Serializable]
public class BendingSegment
{
    public Transform firstTransform;
    public Transform lastTransform;

    //The multiplier for bending the segment
    public float bendingMultiplier = 0.6f;
    
    //The maximum angle difference between the parent and child bones
    //If the difference is higher, then bendingMultiplier decreases
    public float maxAngleDifference = 30;

    //If the angle is higher than this, then bendingMultiplier decreases
    public float maxBendingAngle = 80;
    
    //The difference between these 2 angles should be smaller than the maxAngleDifference
    internal float angleH;
    internal float angleV;
    
    //The bending direction
    internal Vector3 dirUp; 
    
    //Reference directions
    internal Vector3 referenceLookDir;
    internal Vector3 referenceUpDir;
    
    //How responsive should the bones blend to the new rotations
    public float responsiveness = 5;
    
    //The difference between the 2 angles
    public float thresholdAngleDifference;
    
    internal int chainLength;
    
    //The original rotations of each bone
    internal Quaternion[] origRotations;
}
