using System.Linq;
using SeltaVel.Core.Enumerations;
using SeltaVel.Core.Help;
using SeltaVel.Modding;
using UnityEngine;


public static class BlockDragModels
{
    /// <summary>
    /// Computes the drag to apply to the vehicle from the drag caused by one of its block.
    /// </summary>
    /// <param name="dragInPositiveDirections">the drag three values: x, y and z to apply in all drag models computations if the component velocity is in the direction of its transform up/forward/right vectors.</param>
    /// <param name="dragInNegativeDirections">the drag three values: x, y and z to apply in all drag models computations if the component velocity is in the opposite direction of its transform up/forward/right vectors.</param>
    /// <param name="blockRotationInVehicle">the rotation of the block, in the local space of the vehicle</param>
    /// <param name="directionOfInterest">the parameter direction of the drag, in the local space of the vehicle</param>
    public static float CalcDrag(Vector3 dragInPositiveDirections, Vector3 dragInNegativeDirections, Quaternion blockRotationInVehicle,
                                      enumDirections directionOfInterest)
    {
        // Rotating the drag into vehicle axes lets each case read one vehicle axis. For example, a
        // 90° turn about y maps drag (a, b, c) to (c, b, -a).
        var localDirectionInPositiveDrag = blockRotationInVehicle * dragInPositiveDirections;
        var localDirectionInNegativeDrag = blockRotationInVehicle * dragInNegativeDirections;
        // This value is returned only for a direction outside the six cases.
        float drag = 1f;
        switch (directionOfInterest)
        {
            // Vehicle z is forward, x starboard and y up. The opposite sides read the
            // negative-direction drag.
            case enumDirections.Forwards:
                drag = localDirectionInPositiveDrag.z;
                break;
            case enumDirections.Aftwards:
                drag = localDirectionInNegativeDrag.z;
                break;
            case enumDirections.Port:
                drag = localDirectionInNegativeDrag.x;
                break;
            case enumDirections.Starboard:
                drag = localDirectionInPositiveDrag.x;
                break;
            case enumDirections.Up:
                drag = localDirectionInPositiveDrag.y;
                break;
            case enumDirections.Down:
                drag = localDirectionInNegativeDrag.y;
                break;
        }
        return drag;
    }

    public static float CalcDrag(Vector3 dragInPositiveDirections, Vector3 dragInNegativeDirections, Quaternion blockRotationInVehicle,
                                  Vector3 dirOfInterest)
    {
        // Taking the direction into the block's frame pairs each axis with the block's own drag
        // values.
        Vector3 localDirOfInterest = Transforms.GlobalDirectionToLocalDirection(dirOfInterest, blockRotationInVehicle);
        float drag = 0f;
        // Each block-local component adds its magnitude times the drag for its sign, and a zero
        // component adds nothing. For example, local (0.6, 0, -0.8) with positive x drag 2 and
        // negative z drag 5 gives 1.2 + 4 = 5.2. The result grows with the direction's length.
        drag += localDirOfInterest.x>0f? localDirOfInterest.x * dragInPositiveDirections.x:- localDirOfInterest.x * dragInNegativeDirections.x;
        drag += localDirOfInterest.y > 0f ? localDirOfInterest.y * dragInPositiveDirections.y :- localDirOfInterest.y * dragInNegativeDirections.y;
        drag += localDirOfInterest.z > 0f ? localDirOfInterest.z * dragInPositiveDirections.z :- localDirOfInterest.z * dragInNegativeDirections.z;
        return drag;
    }
}
